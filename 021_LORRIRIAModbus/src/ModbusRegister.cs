/*
 * Holds one cached register value for a channel. The channel creates it, fills it through
 * SetReadValue when a read response arrives, and blanks it through ClearValue when reads fail or
 * the port closes. A value counts as valid only while its last-read time differs from the
 * DateTime.MinValue sentinel. Setting Value on a holding register stores the number locally and
 * sends a write request through the owning channel. Refresh invalidates the value and queues a
 * one-register read.
 */
using System;
using System.Diagnostics;

namespace LORRIRIA.Modbus
{
    #region ModbusRegister
    //////////////////////////////////////////////////////////////////////////
    public class ModbusRegister
    {
        // PRIVATE DATA MEMBERS
        //////////////////////////////////////////////////////////////////////////
        private ModbusRegisterChannel   m_channel       = null;
        private ushort                  m_address       = 0;
        private ushort                  m_value         = 0;
        /// <summary>
        /// Stays at InvalidTimeStamp until a read response arrives; IsValid depends only on this
        /// field, never on m_lastWrite.
        /// </summary>
        private DateTime                m_lastRead;
        private DateTime                m_lastWrite;

        // CONSTRUCTORS
        //////////////////////////////////////////////////////////////////////////
        internal ModbusRegister(ModbusRegisterChannel channel, ushort address)
        {
            m_channel       = channel;
            m_address       = address;
            m_value         = 0;
            m_lastRead      = InvalidTimeStamp;
            m_lastWrite     = InvalidTimeStamp;
        }

        // PUBLIC PROPERTIES
        //////////////////////////////////////////////////////////////////////////
        public ushort   Address
        {
            get { return m_address; }
        }

        /// <summary>
        /// DateTime.MinValue serves as the "never" marker for register times, and the channel also
        /// starts its ranges' response times from it.
        /// </summary>
        public static DateTime InvalidTimeStamp
        {
            get { return DateTime.MinValue; }
        }

        // INTERNAL
        //////////////////////////////////////////////////////////////////////////
        internal void SetReadValue( ushort value )
        {
            m_value = value;
            m_lastRead = DateTime.Now;
        }
        internal void ClearValue()
        {
            m_value = 0;
            m_lastRead = InvalidTimeStamp;
        }

        // PUBLIC FUNCTIONS AND PROPERTIES
        //////////////////////////////////////////////////////////////////////////
        public void Refresh()
        {
            // Invalidates first, so IsValid stays false until the queued read's response calls
            // SetReadValue.
            m_lastRead = InvalidTimeStamp;
            m_channel.ReadRegister( m_address );
        }

        public ModbusRegisterType RegisterType
        {
            get { return ModbusTool.GetPlcRegisterType( m_address ); }
        }
  
        public ushort Value
        {
            get { return m_value; }
            set
            {
                if( IsReadOnly ) return;
                // Writing the value already held (as confirmed by a read) sends nothing, so repeated
                // sets do not flood the port.
                if( IsValid && m_value == value ) return;

                // The new value is kept locally at once, without touching LastRead. A register
                // that was valid therefore stays valid and shows the written number until the next
                // read overwrites it.
                m_value = value;
                m_lastWrite = DateTime.Now;
                m_channel.WriteRegister( m_address, m_value );
            }
        }

        public override string ToString()
        {
            return ( IsValid ? m_value.ToString() : "" );
        }

        public bool IsValid
        {
            get { return ( m_lastRead != InvalidTimeStamp ); }
        }

        public bool IsReadOnly
        {
            // Only holding registers accept writes through Value; every other type, including
            // Unknown, is read-only.
            get { return ( RegisterType != ModbusRegisterType.HoldingRegister ); }
        }

        public DateTime LastRead
        {
            get { return m_lastRead; }
        }

        public DateTime LastWritten
        {
            get { return m_lastWrite;}
        }

        public void Dump()
        {
            string text = String.Format( "ModbusRegister: {0}", Address );
            Debug.WriteLine( text );
        }
    }
    #endregion
}
