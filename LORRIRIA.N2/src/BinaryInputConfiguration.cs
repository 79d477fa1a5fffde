/*
 * Holds a binary input's configuration as one byte and exposes three of its bits as booleans: bit
 * 0 for COS enabled, bit 1 for normal state and bit 3 for alarm enabled. Each write goes through
 * SetValue: the byte constructor, the Value setter and every flag setter. SetValue masks with
 * 0x0B, so bit 2 and bits 4 to 7 always read back as zero. Dump and ToString only read the flags.
 */
using System;
using LORRIRIA;
using LORRIRIA.N2;

namespace LORRIRIA.N2
{
    // Nembrotha Binary Input Configuration
    //
    public class BinaryInputConfiguration
    {
        //---------------------------------------------------------------------
        // Private members

        private byte m_value = 0;

        //---------------------------------------------------------------------
        // Private members

        private static class Bits
        {
            public const byte CosEnabledStart = 0;
            public const byte CosEnabledLength = 1;

            public const byte NormalStateStart = 1;
            public const byte NormalStateLength = 1;

            public const byte AlarmEnabledStart = 3;
            public const byte AlarmEnabledLength = 1;

            /// <summary>
            /// 0x0B is binary 0000 1011, the union of the three one-bit fields above. For example,
            /// a Value of 0xFF is stored as 0x0B, with all three flags true.
            /// </summary>
            public const byte ValueMask = 0x0B;
        }

        //---------------------------------------------------------------------
        // Construction / destruction

        public BinaryInputConfiguration()
        { }

        public BinaryInputConfiguration(byte value)
        {
            SetValue(value);
        }

        //---------------------------------------------------------------------
        // Private methods

        private void SetValue(byte value)
        {
            m_value = (byte)(value & Bits.ValueMask);
        }

        //---------------------------------------------------------------------
        // Public methods

        public void Dump(DumpBuilder db)
        {
            // The first line shows the raw bits, and the decoded flags are indented beneath it.
            // Unindent restores the level for whatever the caller appends next.
            db.AppendLine(@"Configuration: {0}", N2DataBits.ToString(m_value));
            db.Indent();
            db.AppendLine(@"COS Enabled: {0}", CosEnabled);
            db.AppendLine(@"Normal State: {0}", NormalState);
            db.AppendLine(@"Alarm Enabled: {0}", AlarmEnabled);
            db.Unindent();
        }

        //---------------------------------------------------------------------
        // Public properties

        public bool AlarmEnabled
        {
            get { return N2DataBits.GetBits(m_value, Bits.AlarmEnabledStart, Bits.AlarmEnabledLength) == 1; }
            // SetBits returns the byte with this one field replaced, and SetValue masks the result
            // again. Convert.ToByte maps true to 1 and false to 0.
            set { SetValue((byte)N2DataBits.SetBits(m_value, Convert.ToByte(value), Bits.AlarmEnabledStart, Bits.AlarmEnabledLength)); }
        }

        public bool CosEnabled
        {
            get { return N2DataBits.GetBits(m_value, Bits.CosEnabledStart, Bits.CosEnabledLength) == 1; }
            set { SetValue((byte)N2DataBits.SetBits(m_value, Convert.ToByte(value), Bits.CosEnabledStart, Bits.CosEnabledLength)); }
        }

        public bool NormalState
        {
            get { return N2DataBits.GetBits(m_value, Bits.NormalStateStart, Bits.NormalStateLength) == 1; }
            set { SetValue((byte)N2DataBits.SetBits(m_value, Convert.ToByte(value), Bits.NormalStateStart, Bits.NormalStateLength)); }
        }
                
        //---------

        public byte Value
        {
            get { return m_value; }
            set { SetValue(value); }
        }

        public override string ToString()
        {
            return String.Format(@"Alarm Enabled={0}, COS Enabled={1}, Normal State={2}", AlarmEnabled, CosEnabled, NormalState);
        }
    }
}
