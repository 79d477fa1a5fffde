using System;

namespace LORRIRIA.Modbus
{
    /// <summary>
    /// Description of ModbusRegister.
    /// </summary>
    public class ModbusRegister
    {
        #region write fields

        private ModbusRegisterChannel m_channel;		// The register channel
        private ushort m_address;		                // The register address
        private ushort m_value;		                // The register value
        private DateTime m_lastRead;	                // Time when the value was read
        private DateTime m_lastWrite;	                // Time when the value was writetn
        #endregion

        #region constructor

        // Constructor
        internal ModbusRegister(ModbusRegisterChannel channel, ushort address)
        {
            // Save the values
            m_channel = channel;
            m_address = address;

            // Initialze the values
            m_value = 0;
            // The MinValue sentinel marks "never read", so IsValid is false until a read
            // completes.
            m_lastRead = InvalidTimeStamp;
            m_lastWrite = InvalidTimeStamp;
        }
        #endregion

        #region static methods and properties
        // Static Properties
        public static DateTime InvalidTimeStamp     // A Date that indicates that the time stamp i invalid
        {
            get
            {
                return DateTime.MinValue;
            }
        }

        #endregion

        #region internal methods

        // Internal Methods
        internal void SetReadValue(ushort value)        // Called internally to set the register value after a read
        {
            m_value = value;
            m_lastRead = DateTime.Now;
        }
        internal void ClearValue()                      // Called internally when communication failure occurs
        {
            m_value = 0;
            // Only the read stamp is reset; LastWritten keeps the time of the last write.
            m_lastRead = InvalidTimeStamp;
        }
        #endregion
        #region public methods

        // Force the register to be read.  IsValid will return false until the refresh completes.
        //
        public void Refresh()
        {
            // Invalidates before the read is issued, so IsValid stays false until the channel
            // calls SetReadValue.
            m_lastRead = InvalidTimeStamp;
            m_channel.ReadRegister(m_address);
        }
        #endregion
        #region properties

        // ReadOnly
        public ushort Address
        {
            get
            {
                return m_address;
            }
        }

        // ReadOnly
        public ModbusRegisterType RegisterType
        {
            get
            {
                // The type is derived from the address on every access, so IsReadOnly depends only
                // on the address.
                return ModbusTool.GetPlcRegisterType(m_address);
            }
        }

        // ReadWrite
        public ushort Value
        {
            get
            {
                return m_value;
            }
            // Writes to read-only registers, and writes of an unchanged value once the register has
            // been read, are silently ignored.
            // The cached value changes before the channel write and is not rolled back if that
            // write fails.
            set
            {
                // Don't bother if the register is read only
                if (IsReadOnly) return;

                // Don't bother if the value is unchanges
                if (IsValid && m_value == value) return;

                // Save the new value and time stamp the write
                m_value = value;
                m_lastWrite = DateTime.Now;

                // Call the virtual function to perform the write operation
                m_channel.WriteRegister(m_address, m_value);
            }
        }
        // ReadOnly
        public override string ToString()
        {
            // An unread register prints as an empty string instead of its 0 placeholder.
            return IsValid ? m_value.ToString() : "";
        }
        // ReadOnly
        public Boolean IsValid
        {
            get
            {
                return m_lastRead != InvalidTimeStamp;
            }
        }

        // ReadOnly
        public Boolean IsReadOnly
        {
            get
            {
                if (RegisterType == ModbusRegisterType.HoldingRegister)
                    return false;
                return true;
            }
        }

        // ReadOnly
        public DateTime LastRead
        {
            get
            {
                return m_lastRead;
            }
        }

        // ReadOnly
        public DateTime LastWritten
        {
            get
            {
                return m_lastWrite;
            }
        }
        #endregion

        #region debugging methods
        // Debugging - writes the item to the debug output
        public void Dump()
        {
            string s = string.Format("ModbusRegister: {0}", Address);
            System.Diagnostics.Debug.WriteLine(s);
        }
        #endregion
        //
    }   // class ModbusRegister
    //
}   // namespace LORRIRIA.Modbus
