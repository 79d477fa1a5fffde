using System;

namespace LORRIRIA.N2
{
    /// <summary>
    /// Implements the <c>Binary Output Status</c> data field.
    /// </summary>
    public class BinaryOutputStatus
    {
        private byte m_value = 0;
        
        /// <summary>
        /// Binary output status field bits.
        /// </summary>
        private static class Bits
        {
            public const byte ReliableStart = 0;
            public const byte ReliableLength = 1;
            
            public const byte OverrideActiveStart = 1;
            public const byte OverrideActiveLength = 1;
            
            /// <summary>
            /// Bits 2, 3 and 7 are not defined and are cleared by ValueMask.
            /// </summary>
            public const byte AlarmStart = 4;
            public const byte AlarmLength = 1;
            
            public const byte TroubleStart = 5;
            public const byte TroubleLength = 1;
            
            public const byte CurrentStateStart = 6;
            public const byte CurrentStateLength = 1;
            
            /// <summary>
            /// 0x73 = 0b0111_0011, i.e. bits 0, 1, 4, 5 and 6. Trouble (bit 5) is in the mask, so
            /// setting Trouble through its property is kept by SetValue.
            /// </summary>
            public const byte ValueMask = 0x73;
        }

        #region Constructors
        
        /// <summary>
        /// Initializes a new <see cref="BinaryOutputStatus"/> instance.
        /// </summary>
        public BinaryOutputStatus()
        {
        }

        /// <summary>
        /// Initializes a new <see cref="BinaryOutputStatus"/> instance with the specified value.
        /// </summary>
        /// <param name="value">
        /// A <see cref="System.Byte"/> value.
        /// </param>
        public BinaryOutputStatus(byte value)
        {
            // The raw value is stored unmasked here, unlike the property setters, so a status read
            // from the wire keeps all its bits.
            m_value = value;
        }
        
        #endregion
        
        #region Internal Utility Methods
        
        /// <summary>
        /// Sets the raw status value.
        /// </summary>
        /// <param name="value">
        /// A <see cref="System.Byte"/> value.
        /// </param>
        /// <remarks>
        /// <para>
        /// Any bits that are not defined in the status, as specified in the <see cref="Bits"/> coonstants, are masked
        /// out.
        /// </para>
        /// </remarks>
        private void SetValue(byte value)
        {
            m_value = (byte)(value & Bits.ValueMask);
        }

        #endregion
        
        #region Public Utility Methods
        
        /// <summary>
        /// Dumps the state of the object to the specified <see cref="DumpBuilder"/> instance.
        /// </summary>
        /// <param name="db">
        /// A <see cref="DumpBuilder"/> instance.
        /// </param>
        public void Dump(DumpBuilder db)
        {
            db.AppendLine("Status: {0}", N2DataBits.ToString(m_value));
            db.Indent();
            db.AppendLine("Reliable: {0}", Reliable);
            db.AppendLine("Override Active: {0}", OverrideActive);
            db.AppendLine("Alarm: {0}", Alarm);
            db.AppendLine("Trouble: {0}", Trouble);
            db.AppendLine("Current State: {0}", CurrentState);
            db.Unindent();
        }
        
        #endregion

        #region Public Properties
        
        /// <summary>
        /// Gets/sets whether the output is in an alarm state.
        /// </summary>
        /// <remarks>
        /// It is implementation specific whether alarm is supported for a given output object.  If the output object
        /// does not support alarms, then this property is unused.  If an alarm is active because the output is
        /// commanded to its alarm state for some longer period of time, the alarm is cleared if the output is
        /// subsequently commanded out of alarm.
        /// </remarks>
        public bool Alarm
        {
            get
            {
                return (N2DataBits.GetBits(m_value, Bits.AlarmStart, Bits.AlarmLength) == 1);
            }
            
            set
            {
                SetValue((byte)N2DataBits.SetBits(m_value, Convert.ToByte(value), Bits.AlarmStart,
                    Bits.AlarmLength));
            }
        }
        
        /// <summary>
        /// Gets/sets the current value of the binary output state.
        /// </summary>
        public bool CurrentState
        {
            get
            {
                return (N2DataBits.GetBits(m_value, Bits.CurrentStateStart, Bits.CurrentStateLength) == 1);
            }
            
            set
            {
                SetValue((byte)N2DataBits.SetBits(m_value, Convert.ToByte(value), Bits.CurrentStateStart,
                    Bits.CurrentStateLength));
            }
        }
        
        /// <summary>
        /// Gets/sets whether the output is in the override state.
        /// </summary>
        public bool OverrideActive
        {
            get
            {
                return (N2DataBits.GetBits(m_value, Bits.OverrideActiveStart, Bits.OverrideActiveLength) == 1);
            }
            
            set
            {
                SetValue((byte)N2DataBits.SetBits(m_value, Convert.ToByte(value), Bits.OverrideActiveStart,
                    Bits.OverrideActiveLength));
            }
        }
        
        /// <summary>
        /// Gets/sets whether the output is reliable.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The functionality represented by the <see cref="Reliable"/> status bit is not supported by all N2 output
        /// object implementations.  In implementations where reliability is not modeled this bit must be zero.  If this
        /// bit is one, the output state is considered unreliable, and should not be used.
        /// </para>
        /// </remarks>
        public bool Reliable
        {
            get
            {
                // Bit 0 is inverted: a zero bit means reliable, so a new status with value 0 reads
                // as Reliable = true.
                return (N2DataBits.GetBits(m_value, Bits.ReliableStart, Bits.ReliableLength) == 0);
            }
            
            set
            {
                // The value is negated before writing to keep the inverted sense of bit 0.
                SetValue((byte)N2DataBits.SetBits(m_value, Convert.ToByte(!value), Bits.ReliableStart,
                    Bits.ReliableLength));
            }
        }

        /// <summary>
        /// Gets/sets whether the output is in a trouble state.
        /// </summary>
        public bool Trouble
        {
            get
            {
                return (N2DataBits.GetBits(m_value, Bits.TroubleStart, Bits.TroubleLength) == 1);
            }
            
            set
            {
                SetValue((byte)N2DataBits.SetBits(m_value, Convert.ToByte(value), Bits.TroubleStart,
                    Bits.TroubleLength));
            }
        }
        
        /// <summary>
        /// Gets the raw value of the status.
        /// </summary>
        public byte Value
        {
            get => m_value;
        }

        #endregion
        
        #region Overridden Methods

        /// <summary>
        /// Returns the text representation of this object.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> containing the text representation of this object.
        /// </returns>
        public override string ToString()
        {
            return String.Format("Alarm={0}, Current State={1}, Override ACtive={2}, Reliable={3}",
                                                        Alarm, CurrentState, OverrideActive, Reliable);
        }
        
        #endregion
    }
}
