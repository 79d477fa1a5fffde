using System;
using System.Xml;

using LORRIRIA.SerialPort;

namespace LORRIRIA.Modbus
{
    /// <summary>
    /// XML Serialize Modbus Master Port Settings
    /// </summary>
    /// <remarks>
    /// XML format:
    /// <code>
    /// lt;LORRIRIA.Modbus.ModbusPortSettingsgt;  &lt;!-- Always write this child element of the parent node  --&gt;
    ///   <para/>   lt;PortName&gt;COM1&lt;/PortName&gt;   &lt;!-- Name of the serial port e.g. 'COM1'  --&gt;
    ///   <para/>   lt;BaudRate&gt;19200&lt;/BaudRate&gt;  &lt;!-- Baud rate for Modbus communications  --&gt;
    ///   <para/>   lt;Parity&gt;Even&lt;/Parity&gt;       &lt;!-- 'None', 'Odd', or 'Even' for Modbus communications  --&gt;
    ///   <para/>   lt;DataBits&gt; ... Not an Option (DataBits = 8)  --&gt;
    ///   <para/>   lt;StopBits&gt; ... Not an Option (No parity: StopBits = 2, Odd/Even parity: StopBits = 1)  --&gt;
    ///   <para/>   lt;Address&gt;1&lt;/Address&gt;       &lt;!-- Modbus Slave node address --&gt;
    ///   <para/>   lt;ResponseTimeout&gt;500&lt;/ResponseTimeout&gt; &lt;!-- Slave device response timeout in MSecs, range = 0 - 5 s --&gt;
    /// lt;/LORRIRIA.Modbus.ModbusPortSettingsgt;
    /// </code>
    /// </remarks>
    public class ModbusPortSettings
    {
        #region Constructors

        public ModbusPortSettings()
        {
            Initialize();
        }

        public ModbusPortSettings(ModbusPortSettings settings)
        {
            Initialize();
            Load( settings );
        }

        #endregion // Constructors

        #region Non-Public Methods

        /// <summary>
        /// Frame length stays 11 bits either way. With no parity it is 1 start + 8 data + 2 stop,
        /// and with Odd or Even it is 1 start + 8 data + 1 parity + 1 stop. Any parity value other
        /// than None gets one stop bit.
        /// </summary>
        StopBits GetStopBits()
        {
            switch ( m_parity )
            {
                case ModbusParity.None: return StopBits.Two;
            }

            return StopBits.One;
        }
        void Initialize()
        {
            m_portName = "COM1";
            m_baudRate = ModbusBaudRate.Baud_19200;
            m_parity = ModbusParity.Even;
            m_address = 1;
            m_responseTimeout = RESPONSETIMEOUT_DEFAULT;
        }
        /// <summary>
        /// Fields are assigned directly here, so the Address setter's validation and the 5000 ms
        /// clamp in ResponseTimeout are not applied to values read from XML.
        /// </summary>
        protected virtual void LoadXml(XmlNode parent)
        {
            XmlNode node = parent[ XmlTool.NodeName( typeof(ModbusPortSettings) ) ];
            // If the element is absent, every field keeps its current value rather than being
            // reset to defaults.
            if ( node != null )
            {
                // Each fallback value matches the default set in Initialize, so the same defaults
                // apply whether settings come from XML or a new instance.
                m_portName = XmlTool.ReadNode( node, XML.PortName, "COM1" );
                m_baudRate = (ModbusBaudRate)XmlTool.ReadNode( node, XML.BaudRate, typeof(ModbusBaudRate), ModbusBaudRate.Baud_19200 );
                m_parity = (ModbusParity)XmlTool.ReadNode( node, XML.Parity, typeof(ModbusParity), ModbusParity.Even );
                m_address = XmlTool.ReadNode( node, XML.Address, (byte)1 );
                m_responseTimeout = XmlTool.ReadNode( node, XML.ResponseTimeout, (ushort)RESPONSETIMEOUT_DEFAULT );
            }
        }
        protected virtual void SaveXml(XmlNode parent)
        {
            // StopBits and DataBits are derived rather than stored, so they are never written.
            // Parity alone decides stop bits on reload.
            XmlNode node = XmlTool.WriteNode( parent, XmlTool.NodeName( typeof(ModbusPortSettings) ), (object)null );
            if ( node != null )
            {
                XmlTool.WriteNode( node, XML.PortName, (object)m_portName );
                XmlTool.WriteNode( node, XML.BaudRate, m_baudRate );
                XmlTool.WriteNode( node, XML.Parity, m_parity );
                XmlTool.WriteNode( node, XML.Address, m_address );
                XmlTool.WriteNode( node, XML.ResponseTimeout, m_responseTimeout );
            }
        }

        #endregion // Non-Public Methods

        #region Public Methods

        /// <summary>
        /// Loads the settings.
        /// </summary>
        /// <param name="settings">The settings.</param>
        public void Load(ModbusPortSettings settings)
        {
            // A null argument throws here. All five stored fields are copied, so the result fully
            // replaces what Initialize set.
            m_portName = settings.m_portName;
            m_baudRate = settings.m_baudRate;
            m_parity = settings.m_parity;
            m_address = settings.m_address;
            m_responseTimeout = settings.m_responseTimeout;
        }

        /// <summary>
        /// Gets or sets the slave address of the Modbus device being communicated with.
        /// </summary>
        /// <value>The address.</value>
        /// <remarks>This is the destination device address, <b>Slave Address</b>.</remarks>
        public byte Address
        {
            get { return m_address; }
            set { m_address = ModbusTool.MakeValidModbusAddress( value ); }
        }
        /// <summary>
        /// Gets or sets the Modbus baud rate.
        /// </summary>
        /// <value>The baud rate.</value>
        public ModbusBaudRate BaudRate
        {
            get { return m_baudRate; }
            set { m_baudRate = value; }
        }

        /// <summary>
        /// Gets the number of data bits per byte, which is a constant 8.
        /// </summary>
        public int DataBits
        {
            get { return 8; }
        }
        /// <summary>
        /// Gets or sets the serial communications parity on the Modbus network.
        /// </summary>
        /// <value>The parity.</value>
        public ModbusParity Parity
        {
            get { return m_parity; }
            set { m_parity = value; }
        }
        /// <summary>
        /// Gets or sets the local computer's named serial port for the Modbus network.
        /// </summary>
        /// <value>The name of the port.</value>
        public string PortName
        {
            get { return m_portName; }
            set { m_portName = value; }
        }
        /// <summary>
        /// The time (in MSecs) to wait for a Modbus device to respond to a message, range = 0 to 5 s.
        /// </summary>
        public ushort ResponseTimeout
        {
            get { return m_responseTimeout; }
            // Values above the maximum are clamped rather than rejected, so 8000 becomes 5000.
            // Zero is accepted.
            set { m_responseTimeout = Math.Min( value, RESPONSETIMEOUT_MAX ); }
        }

        /// <summary>
        /// Gets the number of stop bits per byte.
        /// </summary>
        /// <value>The stop bits.</value>
        /// <remarks>No parity uses two stop bits, other two uses one stop bit.</remarks>
        public StopBits StopBits
        {
            get { return GetStopBits(); }
        }

        #endregion // Public Methods

        #region Non-Public Fields

        const ushort RESPONSETIMEOUT_DEFAULT = 500;
        const ushort RESPONSETIMEOUT_MAX = 5000;

        string m_portName;
        ModbusBaudRate m_baudRate;
        ModbusParity m_parity;
        byte m_address;
        ushort m_responseTimeout;

        #endregion // Non-Public Fields

        #region Class XML Values

        /// <summary>
        /// These strings are the element names in saved files. Renaming one means existing files
        /// fall back to the default for that setting on load.
        /// </summary>
        static class XML
        {
            public const string PortName = "PortName";
            public const string BaudRate = "BaudRate";
            public const string Parity = "Parity";
            public const string Address = "Address";
            public const string ResponseTimeout = "ResponseTimeout";
        };

        #endregion
    }
}
