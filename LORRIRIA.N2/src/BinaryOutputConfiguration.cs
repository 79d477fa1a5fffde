using System;

namespace LORRIRIA.N2
{
    /// <summary>
    /// Implements the <c>Binary Output Configuration</c> data field.
    /// </summary>
    public class BinaryOutputConfiguration
    {
        /// <summary>
        /// Only the low two bits are ever stored; SetValue masks everything else.
        /// </summary>
        private byte m_value = 0;

        /// <summary>
        /// Binary output configuration field bits.
        /// </summary>
        private static class Bits
        {
            public const byte CosEnabledStart = 0;
            public const byte CosEnabledLength = 1;
            
            public const byte NormalStateStart = 1;
            public const byte NormalStateLength = 1;
            
            /// <summary>
            /// Covers bit 0 (COS enabled) and bit 1 (normal state); 0x03 = 0b0000_0011.
            /// </summary>
            public const byte ValueMask = 0x03;
        }
        
        #region Constructors
        
        /// <summary>
        /// Initializes a new <see cref="BinaryOutputConfiguration"/> instance.
        /// </summary>
        public BinaryOutputConfiguration()
        {
        }
        
        /// <summary>
        /// Initializes a new <see cref="BinaryOutputConfiguration"/> with the specified <paramref name="value"/>.
        /// </summary>
        /// <param name="value">
        /// A <see cref="System.Byte"/> value.
        /// </param>
        public BinaryOutputConfiguration(byte value)
        {
            SetValue(value);
        }
        
        #endregion
        
        #region Internal Utility Methods
        
        /// <summary>
        /// Sets the configuration to the specified value.
        /// </summary>
        /// <param name="value">
        /// A <see cref="System.Byte"/> value.
        /// </param>
        private void SetValue(byte value)
        {
            // Masking here means a raw byte such as 0xFF is kept as 0x03.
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
            db.AppendLine("Configuration: {0}", N2DataBits.ToString(m_value));
            db.Indent();
            db.AppendLine("COS Enabled: {0}", CosEnabled);
            db.AppendLine("Normal State: {0}", NormalState);
            db.Unindent();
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
                // Every setter goes through SetValue so the mask stays applied after bit changes.
                SetValue((byte)N2DataBits.SetBits(m_value, Convert.ToByte(value), Bits.CosEnabledStart, Bits.CosEnabledLength));
            }
        }
        
        /// <summary>
        /// Gets/sets the normal state.
        /// </summary>
        public bool NormalState
        {
            get
            {
                return (N2DataBits.GetBits(m_value, Bits.NormalStateStart, Bits.NormalStateLength) == 1);
            }
            
            set
            {
                SetValue((byte)N2DataBits.SetBits(m_value, Convert.ToByte(value), Bits.NormalStateStart, Bits.NormalStateLength));
            }
        }
        
        /// <summary>
        /// Gets/sets the raw value of the field.
        /// </summary>
        public byte Value
        {
            get
            {
                return m_value;
            }
            
            set
            {
                SetValue(value);
            }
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
            return String.Format("COS Enabled={0}, Normal State={1}", CosEnabled, NormalState);
        }
        
        #endregion
    }
}
