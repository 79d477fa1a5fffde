using System;
using System.Text;

namespace LORRIRIA
{
	/// <summary>
	/// Bits allow you access to set and get the bits of the supplied value.
	/// If no value is supplied, then 0 is used.
	/// </summary>
	public class Bits
	{
		/// <summary>
		/// The width of m_value. Bit numbers run from 0, the least significant, to 63.
		/// </summary>
		private const byte	BITS = 64;
		private ulong		m_value;

		/// <summary>
		/// Construct a Bits instance
		/// </summary>
		public Bits() : this(0)
		{}

		/// <summary>
		/// Construct a Bits instance with a value
		/// </summary>
		/// <param name="bits">optional value to start off with</param>
		public Bits(ulong bits)
		{
			m_value = bits;
		}

		/// <summary>
		/// Equality and the hash code both follow the current value, so a Bits used as a dictionary
		/// key must not change while it is stored.
		/// </summary>
		public bool Equals(Bits bits)
		{
			if(bits == null)
				return false;
			return m_value == bits.m_value;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as Bits);
		}

		/// <summary>
		/// Gets the value of a bit
		/// </summary>
		/// <param name="bit">bit number</param>
		/// <returns>value of bit</returns>
		public bool GetBoolean(byte bit)
		{
			// Bit 5 builds the mask 0x20. Numbers of 64 or more throw, because C# masks a ulong
			// shift count and the shift would wrap around.
			if(bit >= BITS)
				throw new IndexOutOfRangeException();

			ulong temp = 0x01;
			temp <<= bit;
			return ((m_value & temp) == temp);
		}
		public bool GetBoolean(System.Enum bit)
		{
			// Convert.ToByte throws OverflowException for enum members below 0 or above 255, so
			// enums used for bits need values from 0 to 63.
			return GetBoolean(Convert.ToByte(bit));
		}

		/// <summary>
		/// Gets the value of a bit
		/// </summary>
		/// <param name="bit">bit number</param>
		/// <returns>1 or 0 depending a the bit is set or not</returns>
		public int GetInteger(byte bit)
		{
			return ((GetBoolean(bit))?1:0);
		}
		public int GetInteger(System.Enum bit)
		{
			return GetInteger(Convert.ToByte(bit));
		}

		public override int GetHashCode() 
		{
			return m_value.GetHashCode();
		}

		/// <summary>
		/// Sets the value of a bit
		/// </summary>
		/// <param name="bit">bit number</param>
		/// <param name="value">bit value</param>
		public void SetBoolean(byte bit, bool value)
		{
			if(bit >= BITS)
				throw new IndexOutOfRangeException();

			ulong temp = 0x01;
			temp <<= bit;
			m_value = (value)? (m_value|temp):(m_value&~temp);
		}
		public void SetBoolean(System.Enum bit, bool value)
		{
			SetBoolean(Convert.ToByte(bit), value);
		}

		/// <summary>
		/// Sets the value of a bit
		/// </summary>
		/// <param name="bit">bit number</param>
		/// <param name="value">0 turns the bit off anything else is considered on</param>
		public void SetInteger(byte bit, int value)
		{
			// Any nonzero value sets the bit, including negatives such as -1.
			SetBoolean(bit, ((value == 0)?false:true));
		}
		public void SetInteger(System.Enum bit, int value)
		{
			SetInteger(Convert.ToByte(bit), value);
		}

		/// <summary>
		/// Converts a ulong to a string of 1s and 0s
		/// </summary>
		/// <param name="value">ulong that will be broken down into bits</param>
		/// <returns></returns>
		public static string ToString(ulong value)
		{
			StringBuilder builder = new StringBuilder(64);
			ulong temp = 0x8000000000000000; // bit 63 is high
			
			// The most significant bit comes first, so value 5 gives 61 zeros followed by "101".
			// The value is shifted left so that the fixed mask tests the next bit each time.
			for (byte index = 0; index < 64; index++)
			{
				builder.Append((((value & temp) == 0)?0:1).ToString("0"));
				value <<= 1;
			}
			return builder.ToString();
		}

		public override string ToString()
		{
			return Bits.ToString(m_value);
		}

		/// <summary>
		/// Gets/sets the value of the Bits object.
		/// </summary>
		public ulong Value
		{
			get { return m_value; }
			set { m_value = value; }
		}

		/// <summary>
		/// Gets a bit with the supplied bit number.
		/// </summary>
		public bool this[byte bit]
		{
			get { return GetBoolean(bit); }
			set { SetBoolean(bit, value); }
		}
		public bool this[System.Enum bit]
		{
			get { return GetBoolean(bit); }
			set { SetBoolean(bit, value); }
		}
	}
}
