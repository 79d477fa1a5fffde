/*
 * Decodes a binary input's status byte into five one-bit flags: reliable at bit 0, override active
 * at bit 1, alarm at bit 4, trouble at bit 5 and current state at bit 6. Flag setters rewrite one
 * bit and pass the result through SetValue, which masks with 0x73. The byte constructor stores its
 * argument as given. Value has no setter, so after construction the byte changes only through the
 * flag properties. Reliable is stored inverted: its bit is clear when the input is reliable.
 */
using System;
using LORRIRIA;
using LORRIRIA.N2;

namespace LORRIRIA.N2
{
    // Nembrotha Binary Input Status
    //
    public class BinaryInputStatus
    {
        //---------------------------------------------------------------------
        // Private members

        private byte m_value = 0;

        //---------------------------------------------------------------------
        // Private members

        private static class Bits
        {
            public const byte ReliableStart = 0;
            public const byte ReliableLength = 1;

            public const byte OverrideActiveStart = 1;
            public const byte OverrideActiveLength = 1;

            public const byte AlarmStart = 4;
            public const byte AlarmLength = 1;

            public const byte TroubleStart = 5;
            public const byte TroubleLength = 1;

            public const byte CurrentStateStart = 6;
            public const byte CurrentStateLength = 1;

            /// <summary>
            /// 0x73 is binary 0111 0011, covering bits 0, 1, 4, 5 and 6. SetValue drops bits 2, 3
            /// and 7.
            /// </summary>
            public const byte ValueMask = 0x73;
        }

        //---------------------------------------------------------------------
        // Construction / destruction

        public BinaryInputStatus()
        { }

        /// <summary>
        /// No mask is applied here, so bits outside 0x73 stay in the stored byte until a flag
        /// setter runs SetValue.
        /// </summary>
        public BinaryInputStatus(byte value)
        {
            m_value = value;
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
            db.AppendLine(@"Status: {0}", N2DataBits.ToString(m_value));
            db.Indent();
            db.AppendLine(@"Reliable: {0}", Reliable);
            db.AppendLine(@"Override Active: {0}", OverrideActive);
            db.AppendLine(@"Alarm: {0}", Alarm);
            db.AppendLine(@"Trouble: {0}", Trouble);
            db.AppendLine(@"Current State: {0}", CurrentState);
            db.Unindent();
        }

        //---------------------------------------------------------------------
        // Public properties

        public bool Alarm
        {
            get { return N2DataBits.GetBits(m_value, Bits.AlarmStart, Bits.AlarmLength) == 1; }
            set { SetValue((byte)N2DataBits.SetBits(m_value, Convert.ToByte(value), Bits.AlarmStart, Bits.AlarmLength)); }
        }

        public bool CurrentState
        {
            get { return N2DataBits.GetBits(m_value, Bits.CurrentStateStart, Bits.CurrentStateLength) == 1; }
            set { SetValue((byte)N2DataBits.SetBits(m_value, Convert.ToByte(value), Bits.CurrentStateStart, Bits.CurrentStateLength)); }
        }

        public bool OverrideActive
        {
            get { return N2DataBits.GetBits(m_value, Bits.OverrideActiveStart, Bits.OverrideActiveLength) == 1; }
            set { SetValue((byte)N2DataBits.SetBits(m_value, Convert.ToByte(value), Bits.OverrideActiveStart, Bits.OverrideActiveLength)); }
        }

        public bool Reliable
        {
            // The getter compares with 0 and the setter writes !value. For example, a status of
            // 0x50 (bits 4 and 6) gives Reliable true, Alarm true and CurrentState true, while
            // 0x01 gives Reliable false.
            get { return N2DataBits.GetBits(m_value, Bits.ReliableStart, Bits.ReliableLength) == 0; }
            set { SetValue((byte)N2DataBits.SetBits(m_value, Convert.ToByte(!value), Bits.ReliableStart, Bits.ReliableLength)); }
        }

        public bool Trouble
        {
            get { return N2DataBits.GetBits(m_value, Bits.TroubleStart, Bits.TroubleLength) == 1; }
            set { SetValue((byte)N2DataBits.SetBits(m_value, Convert.ToByte(value), Bits.TroubleStart, Bits.TroubleLength)); }
        }

        //---------

        public byte Value
        {
            get { return m_value; }
        }

        public override string ToString()
        {
            return String.Format(@"Alarm={0}, Current State={1}, Override Active={2}, Reliable={3}", Alarm, CurrentState, OverrideActive, Reliable);
        }
    }
}
