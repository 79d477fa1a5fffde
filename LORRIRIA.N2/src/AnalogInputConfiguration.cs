/*
 * Holds one analog input configuration byte in which three single-bit flags (COS, alarm and
 * warning enabled) sit at bits 0, 3 and 4. Each boolean property reads or rewrites its bit through
 * N2DataBits. Every write, whether through a flag, Value or the byte constructor, goes through
 * SetValue, which clears all other bits. Dump and ToString render the same three flags as text.
 */
using System;

using LORRIRIA;

namespace LORRIRIA.N2
{
	public class AnalogInputConfiguration
	{
		#region "Private types and constants"

		private static class Bits
		{
			public const byte CosEnabledStart = 0;
			public const byte CosEnabledLength = 1;
			public const byte AlarmEnabledStart = 3;
			public const byte AlarmEnabledLength = 1;
			public const byte WarningEnabledStart = 4;
			public const byte WarningEnabledLength = 1;

			/// <summary>
			/// Bits 0, 3 and 4 give 1 + 8 + 16 = 25 (0x19), and any bit outside these is discarded
			/// on every write.
			/// </summary>
			public const byte ValueMask = (1 << Bits.CosEnabledStart) |
										  (1 << Bits.AlarmEnabledStart) |
										  (1 << Bits.WarningEnabledStart);
		}

		#endregion

		#region "Attributes and properties"

		private byte m_value = 0;

		public bool AlarmEnabled
		{
			get
			{
				return (N2DataBits.GetBits(m_value,
										   Bits.AlarmEnabledStart,
										   Bits.AlarmEnabledLength) == 1);
			}
			set
			{
				// Convert.ToByte turns true into 1 and false into 0, and SetValue masks the result
				// from SetBits again before it is stored.
				SetValue((byte)N2DataBits.SetBits(m_value,
												  Convert.ToByte(value),
												  Bits.AlarmEnabledStart,
												  Bits.AlarmEnabledLength));
			}
		}

		public bool CosEnabled
		{
			get
			{
				return (N2DataBits.GetBits(m_value,
										   Bits.CosEnabledStart,
										   Bits.CosEnabledLength) == 1);
			}
			set
			{
				SetValue((byte)N2DataBits.SetBits(m_value,
												  Convert.ToByte(value),
												  Bits.CosEnabledStart,
												  Bits.CosEnabledLength));
			}
		}

		public bool WarningEnabled
		{
			get
			{
				return (N2DataBits.GetBits(m_value,
										   Bits.WarningEnabledStart,
										   Bits.WarningEnabledLength) == 1);
			}
			set
			{
				SetValue((byte)N2DataBits.SetBits(m_value,
												  Convert.ToByte(value),
												  Bits.WarningEnabledStart,
												  Bits.WarningEnabledLength));
			}
		}

		public byte Value
		{
            get { return m_value; }
			// Setting 0xFF stores 0x19, so Value can read back different from what was assigned.
			set { SetValue(value); }
		}

		#endregion

		#region "Construction and destruction"
		public AnalogInputConfiguration() { }

		public AnalogInputConfiguration(byte value)
		{
			SetValue(value);
		}
		#endregion

		#region "Private methods"

		private void SetValue(byte value)
		{
			// This is the only place m_value changes after its initial 0, so every stored value
			// stays within the mask.
			m_value = (byte)(value & Bits.ValueMask);
		}

		#endregion
        
		#region "Public methods"

		public void Dump(DumpBuilder db)
		{
			db.AppendLine("Configuration: {0}", N2DataBits.ToString(m_value));
			db.Indent();
			db.AppendLine("COS Enabled: {0}", this.CosEnabled);
			db.AppendLine("Alarm Enabled: {0}", this.AlarmEnabled);
			db.AppendLine("Warning Enabled: {0}", this.WarningEnabled);
			db.Unindent();
		}

		public override string ToString()
		{
			return string.Format(
				"Alarm Enabled={0}, COS Enabled={1}, Warning Enabled={2}",
				this.AlarmEnabled, this.CosEnabled, this.WarningEnabled);
		}

		#endregion
	}
}
