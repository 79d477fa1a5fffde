/*
 * Holds one analog input status byte with four single-bit flags at bits 0 to 3 and a three-bit COS
 * status at bits 4 to 6. Properties read and rewrite their fields through N2DataBits, and every
 * write goes through SetValue, which masks off bit 7. Reliable is stored inverted, so a clear bit
 * 0 means reliable. Dump and ToString list all five fields as text.
 */
using System;

using LORRIRIA;

namespace LORRIRIA.N2
{
	public class AnalogInputStatus
	{
		#region "Private types and constants"

		private static class Bits
		{
			public const byte ReliableStart = 0;
			public const byte ReliableLength = 1;
			public const byte OverrideStart = 1;
			public const byte OverrideLength = 1;
			public const byte HighOutOfRangeStart = 2;
			public const byte HighOutOfRangeLength = 1;
			public const byte LowOutOfRangeStart = 3;
			public const byte LowOutOfRangeLength = 1;
			public const byte CosStatusStart = 4;
			public const byte CosStatusLength = 3;

			/// <summary>
			/// 1 + 2 + 4 + 8 + (7 &lt;&lt; 4 = 112) gives 127 (0x7F), so only bit 7 is dropped on
			/// write.
			/// </summary>
			public const byte ValueMask = (1 << Bits.ReliableStart) |
										  (1 << Bits.OverrideStart) |
										  (1 << Bits.HighOutOfRangeStart) |
										  (1 << Bits.LowOutOfRangeStart) |
										  (7 << Bits.CosStatusStart);
		}

		#endregion

		#region "Attributes and properties"

		private byte m_value = 0;

		public AnalogInputCosStatus CosStatus
		{
			get
			{
				// The three bits yield a number from 0 to 7, which is cast straight to the enum
				// with no check that it names a member.
				return (AnalogInputCosStatus)N2DataBits.GetBits(m_value,
											Bits.CosStatusStart,
											Bits.CosStatusLength);
			}
			set
			{
				// The enum is cast to a byte before SetBits places it at bits 4 to 6, and SetValue
				// then strips bit 7 from whatever SetBits returns.
				SetValue((byte)N2DataBits.SetBits(m_value,
												  (byte)value,
												  Bits.CosStatusStart,
												  Bits.CosStatusLength));
			}
		}

		public bool HighOutOfRange
		{
			get
			{
				return (N2DataBits.GetBits(m_value,
										   Bits.HighOutOfRangeStart,
										   Bits.HighOutOfRangeLength) == 1);
			}
			set
			{
				SetValue((byte)N2DataBits.SetBits(m_value,
												  Convert.ToByte(value),
												  Bits.HighOutOfRangeStart,
												  Bits.HighOutOfRangeLength));
			}
		}

		public bool LowOutOfRange
		{
			get
			{
				return (N2DataBits.GetBits(m_value,
										   Bits.LowOutOfRangeStart,
										   Bits.LowOutOfRangeLength) == 1);
			}
			set
			{
				SetValue((byte)N2DataBits.SetBits(m_value,
												  Convert.ToByte(value),
												  Bits.LowOutOfRangeStart,
												  Bits.LowOutOfRangeLength));
			}
		}

		public bool OverrideActive
		{
			get
			{
				return (N2DataBits.GetBits(m_value,
										   Bits.OverrideStart,
										   Bits.OverrideLength) == 1);
			}
			set
			{
				SetValue((byte)N2DataBits.SetBits(m_value,
												  Convert.ToByte(value),
												  Bits.OverrideStart,
												  Bits.OverrideLength));
			}
		}

		public bool Reliable
		{
			get
			{
				// The comparison is with 0, not 1, because a set bit marks the input as not
				// reliable, so a Value of 0 reads as reliable.
				return (N2DataBits.GetBits(m_value,
										   Bits.ReliableStart,
										   Bits.ReliableLength) == 0);
			}
			set
			{
				// The flag is negated before it is stored, so setting Reliable to true clears bit
				// 0 and setting it to false sets bit 0.
				SetValue((byte)N2DataBits.SetBits(m_value,
												  Convert.ToByte(!value),
												  Bits.ReliableStart,
												  Bits.ReliableLength));
			}
		}

		public byte Value
		{
            get { return m_value; }
			// Assigning 0xFF stores 0x7F, so the override and both out-of-range flags read true,
			// Reliable reads false and CosStatus reads 7.
			set { SetValue(value); }
		}

		#endregion

		#region "Construction and destruction"
		public AnalogInputStatus() { }

		public AnalogInputStatus(byte value)
		{
			SetValue(value);
		}
		#endregion

		#region "Private methods"

		private void SetValue(byte value)
		{
			m_value = (byte)(value & Bits.ValueMask);
		}

		#endregion
        
		#region "Public methods"

		public void Dump(DumpBuilder db)
		{
			db.AppendLine("Status: {0}", N2DataBits.ToString(m_value));
			db.Indent();
			db.AppendLine("Reliable: {0}", this.Reliable);
			db.AppendLine("Override Active: {0}", this.OverrideActive);
			db.AppendLine("Out of Range (High): {0}", this.HighOutOfRange);
			db.AppendLine("Out of Range (Low): {0}", this.LowOutOfRange);
			db.AppendLine("COS Status: {0}", this.CosStatus.ToString());
			db.Unindent();
		}

		public override string ToString()
		{
			return string.Format(
				"COS Status={0}, Out of Range (High)={1}, Out of Range (Low)={2}, Override Active={3}, Reliable={4}",
				this.CosStatus.ToString(), this.HighOutOfRange, this.LowOutOfRange,
				this.OverrideActive, this.Reliable);
		}

		#endregion
	}
}
