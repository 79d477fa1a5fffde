using System;
using System.Text;

namespace LORRIRIA
{
	/// <summary>
	/// Represents a logical collection of bits.
	/// </summary>
	public class Bits
	{
		/// <summary>
		/// Matches the width of the UInt64 store, so valid bit indices are 0 to 63.
		/// </summary>
		private const byte BITS = 64;
		private UInt64 m_value = 0;

		/// <summary>
		/// Initializes an instance of the <see cref="Bits"/> class.
		/// </summary>
		public Bits() : this( 0 ) {}

		/// <summary>
		/// Initializes an instance of the <see cref="Bits"/> class
		/// using the supplied bit values.
		/// </summary>
		public Bits( UInt64 bits )
		{
			m_value = bits;
		}

		#region - Methods -
		/// <summary>
		/// determines whether the specifed instance of Bits is equal to the current instance of Bits.
		/// </summary>
		/// <param name="bits">The second instance of Bits to compare.</param>
		public bool Equals( Bits bits )
		{
			// A null argument counts as unequal rather than as an error. Equals(object) relies on
			// this for objects that are not Bits.
			if( bits == null ) return false;
			return m_value == bits.m_value;
		}

		/// <summary>
		/// Determines whether the specified instance of Bits is equal to the current instance of Bits.
		/// </summary>
		/// <param name="obj">The second instance of Object to compare.</param>
		public override bool Equals( object obj )
		{
			return Equals( obj as Bits );
		}

		/// <summary>
		/// Returns the boolean value of a the supplied bit.
		/// </summary>
		/// <param name="bit">
		/// The bit to get.
		/// </param>
		/// <returns>
		/// The boolean value of the bit.
		/// </returns>
		public bool GetBoolean( byte bit )
		{
			// This check is required because a ulong shift uses only the low six bits of the
			// count, so bit 64 would silently address bit 0.
			if( bit >= BITS ) throw new IndexOutOfRangeException();

			UInt64 onBits = 1;
			// Bit 0 is the least significant, so bit 3 gives the mask 0x8.
			onBits <<= bit;
			return ((m_value & onBits) == onBits) ;
		}

		/// <summary>
		/// Returns the boolean value of a the supplied bit.
		/// </summary>
		/// <param name="bit">
		/// The bit to get.
		/// </param>
		/// <returns>
		/// The boolean value of the bit.
		/// </returns>
		public bool GetBoolean( System.Enum bit )
		{
			// Uses the enum's underlying numeric value as the index. Values below 0 or above 255
			// throw OverflowException, and values from 64 to 255 throw IndexOutOfRangeException.
			return GetBoolean( Convert.ToByte( bit ) );
		}

		/// <summary>
		/// Returns the integer value of a the supplied bit.
		/// </summary>
		/// <param name="bit">
		/// The bit to get.
		/// </param>
		/// <returns>
		/// The integer value of the supplied bit:
		/// <para><list type="">
		/// <item>
		/// <description>
		/// 0  if the bit is false
		/// </description>
		/// </item>
		/// <item>
		/// <description>
		/// 1  if the bit it true
		/// </description>
		/// </item>
		/// </list></para>
		/// </returns>
		public int GetInteger( byte bit )
		{
			return GetBoolean( bit ) ? 1 : 0;
		}

		/// <summary>
		/// Returns the integer value of a the supplied bit.
		/// </summary>
		/// <param name="bit">
		/// The bit to get.
		/// </param>
		/// <returns>
		/// The integer value of the supplied bit:
		/// <para><list type="">
		/// <item>
		/// <description>
		/// 0  if the bit is false
		/// </description>
		/// </item>
		/// <item>
		/// <description>
		/// 1  if the bit it true
		/// </description>
		/// </item>
		/// </list></para>
		/// </returns>
		public int GetInteger( System.Enum bit )
		{
			return GetInteger( Convert.ToByte( bit ) );
		}

		/// <summary>
		/// Gets the hash code for the instance of the Bits class.
		/// </summary>
		/// <remarks>
		/// Bits passes the GetHashCode() method through to its UInt64 value.
		/// </remarks>
		/// <returns>
		/// An int value that is the hash code for a Bits object.
		/// </returns>
		public override int GetHashCode()
		{
			return m_value.GetHashCode();
		}

		/// <summary>
		/// Sets the boolean vlaue of the supplied bit.
		/// </summary>
		/// <param name="bit">
		/// The bit to set.
		/// </param>
		/// <param name="value">
		/// The boolean value to assign to the supplied bit.
		/// </param>
		public void SetBoolean( byte bit, bool value )
		{
			if( bit >= BITS ) throw new IndexOutOfRangeException();

			UInt64 onBits = 1;
			onBits <<= bit;
			
			// Clearing ANDs with the inverted mask, so value 0xF with bit 1 cleared becomes 0xD.
			m_value = value ? 
				m_value | onBits :
				m_value & ~onBits;
		}

		/// <summary>
		/// Sets the boolean vlaue of the supplied bit.
		/// </summary>
		/// <param name="bit">
		/// The bit to set.
		/// </param>
		/// <param name="value">
		/// The boolean value to assign to the supplied bit.
		/// </param>
		public void SetBoolean( System.Enum bit, bool value )
		{
			SetBoolean( Convert.ToByte( bit ), value );
		}

		/// <summary>
		/// Sets the boolean vlaue of the supplied bit.
		/// </summary>
		/// <param name="bit">
		/// The bit to set.
		/// </param>
		/// <param name="value">
		/// The integer value to assign to the supplied bit.
		/// </param>
		public void SetInteger( byte bit, int value )
		{
			// Any nonzero value, including a negative one, sets the bit.
			SetBoolean( bit, ( value == 0 ? false : true ) );
		}

		/// <summary>
		/// Sets the boolean vlaue of the supplied bit.
		/// </summary>
		/// <param name="bit">
		/// The bit to set.
		/// </param>
		/// <param name="value">
		/// The integer value to assign to the supplied bit.
		/// </param>
		public void SetInteger( System.Enum bit, int value )
		{
			SetInteger( Convert.ToByte( bit ), value );
		}
		/// <summary>
		/// Returns a string representation of the supplied bits.
		/// </summary>
		/// <returns>
		/// A string representation of the supplied bits.
		/// </returns>
		public static string ToString( ulong value )
		{
			StringBuilder sb = new StringBuilder( Bits.BITS );
			// Starts at bit 63 and shifts value left, so the text puts the most significant bit
			// first and is always 64 characters long. For example, 5 gives 61 zeros followed by
			// "101".
			UInt64 mask = 0x8000000000000000;
			for( byte index = 0; index < BITS; ++index )
			{
				int v = 0 == ( value & mask ) ? 0 : 1;
				sb.Append( v.ToString( "0" ) );
				value <<= 1;
			}
			return sb.ToString();
		}

		/// <summary>
		/// Returns a string representation of Bits.
		/// </summary>
		/// <returns>
		/// A string representation of Bits.
		/// </returns>
		public override string ToString()
		{
			return Bits.ToString( m_value );
		}

		#endregion

		#region - Properties -

		/// <summary>
		/// Gets or sets the bits as a UInt64.
		/// </summary>
		public UInt64 Value
		{
			get { return m_value; }
			set { m_value = value; }
		}

		/// <summary>
		/// Gets or sets the bit with the specified index.
		/// </summary>
		public bool this[byte bit]
		{
			get { return GetBoolean( bit ); }
			set { SetBoolean( bit, value ); }
		}

		/// <summary>
		/// Gets or sets the bit with the specified index.
		/// </summary>
		public bool this[System.Enum bit]
		{
			get { return GetBoolean( bit ); }
			set { SetBoolean( bit, value ); }
		}
		#endregion
	}

}
