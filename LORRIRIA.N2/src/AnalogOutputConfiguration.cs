using System;

namespace LORRIRIA.N2
{
    /// <summary>
    /// Implements the <c>Analog Output Configuration</c> data field.
    /// </summary>
    public class AnalogOutputConfiguration
    {
        private byte m_value = 0;

        /// <summary>
        /// Analog output configuration field bits.
        /// </summary>
        private static class Bits
        {
            public const byte CosEnabledStart = 0;
            public const byte CosEnabledLength = 1;

            public const byte ValueMask = 0x01;
        }

        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="AnalogOutputConfiguration"/> with the specified <paramref name="value"/>.
        /// </summary>
        public AnalogOutputConfiguration(byte value)
        {
            SetValue(value);
        }

        #endregion

        #region Internal Utility Methods

        private void SetValue(byte value)
        {
            m_value = (byte)(value & Bits.ValueMask);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets/sets whether COS is enabled.
        /// </summary>
        public bool CosEnabled
        {
            get
            {
                return (N2DataBits.GetBits(m_value, Bits.CosEnabledStart, Bits.CosEnabledLength) == 1);
            }

            set
            {
                SetValue((byte)N2DataBits.SetBits(m_value, Convert.ToByte(value), Bits.CosEnabledStart, Bits.CosEnabledLength));
            }
        }

        /// <summary>
        /// Gets the raw value of the field.
        /// </summary>
        public byte Value
        {
            get
            {
                return m_value;
            }
        }

        #endregion
    }
}
