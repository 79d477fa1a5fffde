using System;

namespace LORRIRIA.N2
{
    /// <summary>
    /// Implements the <c>Analog Output Status</c> data field.
    /// </summary>
    public class AnalogOutputStatus
    {
        private byte m_value = 0;

        /// <summary>
        /// Analog output status field bits.
        /// </summary>
        private static class Bits
        {
            public const byte ReliableStart = 0;
            public const byte ReliableLength = 1;

            public const byte OverrideActiveStart = 1;
            public const byte OverrideActiveLength = 1;
        }

        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="AnalogOutputStatus"/> instance with the specified value.
        /// </summary>
        public AnalogOutputStatus(byte value)
        {
            m_value = value;
        }

        #endregion

        #region Public Utility Methods

        /// <summary>
        /// Dumps the state of the object to the specified <see cref="DumpBuilder"/> instance.
        /// </summary>
        public void Dump(DumpBuilder db)
        {
            db.AppendLine("Status: {0}", N2DataBits.ToString(m_value));
            db.Indent();
            db.AppendLine("Reliable: {0}", Reliable);
            db.AppendLine("Override Active: {0}", OverrideActive);
            db.Unindent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets whether the output is in the override state.
        /// </summary>
        public bool OverrideActive
        {
            get
            {
                return (N2DataBits.GetBits(m_value, Bits.OverrideActiveStart, Bits.OverrideActiveLength) == 1);
            }
        }

        /// <summary>
        /// Gets whether the output is reliable; as for the binary output, a zero bit 0 means reliable.
        /// </summary>
        public bool Reliable
        {
            get
            {
                return (N2DataBits.GetBits(m_value, Bits.ReliableStart, Bits.ReliableLength) == 0);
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

        public override string ToString()
        {
            return String.Format("Override Active={0}, Reliable={1}", OverrideActive, Reliable);
        }

        #endregion
    }
}
