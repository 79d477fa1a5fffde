/*
 * Holds one serial port's settings, starting from defaults (COM1, BaudRate.Baud_19200, eight data
 * bits, even parity, one stop bit, no handshake, 100-byte buffers), and copies them between
 * instances. SaveXml and LoadXml store the settings under a container element named by the class's
 * full type name, with one child element per Node member holding the value's text. Enum values are
 * written by name and parsed back case-insensitively. The buffer-size setters raise any value
 * below 100 to 100.
 */
using System;
using System.Xml;
using System.IO.Ports;

namespace LORRIRIA.SerialPort
{
	public class SerialPortSettings
	{
		#region Fields and Constants

		/// <summary>
		/// Member names are used as child element names, so renaming one makes previously saved
		/// files fall back to that setting's default.
		/// </summary>
		enum Node
		{
			PortName, BaudRate, DataBits, Parity, StopBits,
			Handshake, ReadBufferSize, WriteBufferSize, AbortOnError
		}

		private string m_portName = null;
		private BaudRate m_baudRate;
		private DataBits m_dataBits;
		private System.IO.Ports.Parity m_parity;
		private System.IO.Ports.StopBits m_stopBits;
		private System.IO.Ports.Handshake m_handshake;
		private int m_readBufferSizeSize;
		private int m_writeBufferSize;
		private bool m_abortOnError;

		/// <summary>
		/// Lower bounds for the buffer sizes, used both as the initial sizes and as the floor in
		/// the size setters.
		/// </summary>
		private int MIN_RX_BUFFER = 100;
		private int MIN_TX_BUFFER = 100;

		#endregion
		#region Constructors

		public SerialPortSettings()
		{
			Initialize();
		}
		private string NodeName(Node node)
		{
			return node.ToString();
		}

		/// <summary>
		/// Defaults are set first, then every field is overwritten from settings; a null settings
		/// throws inside Load.
		/// </summary>
		public SerialPortSettings(SerialPortSettings settings)
		{
			Initialize();
			Load(settings);
		}
		public SerialPortSettings Copy()
		{
			return new SerialPortSettings(this);
		}

		private void Initialize()
		{
			m_portName = "COM1";
			m_baudRate = BaudRate.Baud_19200;
			m_dataBits = DataBits.Eight;
			m_parity = Parity.Even;
			m_stopBits = StopBits.One;
			m_handshake = Handshake.None;
			m_readBufferSizeSize = MIN_RX_BUFFER;
			m_writeBufferSize = MIN_TX_BUFFER;
			m_abortOnError = false;
		}
		/// <summary>
		/// Reads the other instance's private fields directly and copies all nine settings.
		/// </summary>
		public void Load(SerialPortSettings settings)
		{
			m_portName = settings.m_portName;
			m_baudRate = settings.m_baudRate;
			m_dataBits = settings.m_dataBits;
			m_parity = settings.m_parity;
			m_stopBits = settings.m_stopBits;
			m_handshake = settings.m_handshake;
			m_readBufferSizeSize = settings.m_readBufferSizeSize;
			m_writeBufferSize = settings.m_writeBufferSize;
			m_abortOnError = settings.m_abortOnError;
		}

		#endregion

		#region Xml Functions

		/// <summary>
		/// Missing elements keep the defaults passed here, the same as Initialize sets.
		/// </summary>
		protected virtual void LoadXml(XmlNode parent)
		{
			if (parent == null) return;

			// The container is looked up as LORRIRIA.SerialPort.SerialPortSettings; when it is
			// absent, every field keeps its current value rather than being reset.
			XmlNode node = parent[XmlTool.NodeName(typeof(SerialPortSettings))];

			if (node != null)
			{
				m_portName = XmlTool.ReadNode(node, NodeName(Node.PortName), "COM1");
				// Each enum read falls back to the given default when the child is missing or its
				// text names no member.
				m_baudRate = (BaudRate)XmlTool.ReadNode(node, NodeName(Node.BaudRate), typeof(BaudRate), BaudRate.Baud_19200);
				m_dataBits = (DataBits)XmlTool.ReadNode(node, NodeName(Node.DataBits), typeof(DataBits), DataBits.Eight);
				m_parity = (System.IO.Ports.Parity)XmlTool.ReadNode(node, NodeName(Node.Parity), typeof(System.IO.Ports.Parity), System.IO.Ports.Parity.Even);
				m_stopBits = (System.IO.Ports.StopBits)XmlTool.ReadNode(node, NodeName(Node.StopBits), typeof(System.IO.Ports.StopBits), System.IO.Ports.StopBits.One);
				m_handshake = (Handshake)XmlTool.ReadNode(node, NodeName(Node.Handshake), typeof(Handshake), Handshake.None);
				// The ushort overload is chosen here, so a stored size up to 65535 loads, and a
				// missing or unparsable size becomes 100.
				m_readBufferSizeSize = XmlTool.ReadNode(node, NodeName(Node.ReadBufferSize), (ushort)100);
				m_writeBufferSize = XmlTool.ReadNode(node, NodeName(Node.WriteBufferSize), (ushort)100);
				// Convert.ToBoolean accepts True or False in any case, which matches the text
				// WriteNode produces from a bool.
				m_abortOnError = XmlTool.ReadNode(node, NodeName(Node.AbortOnError), false);
			}
		}
		protected virtual void SaveXml(XmlNode parent)
		{
			if (parent == null) return;

			// With a null value, WriteNode returns the existing container or a new one, placed as
			// the last child of parent.
			XmlNode node = XmlTool.WriteNode(parent, XmlTool.NodeName(typeof(SerialPortSettings)), null);

			if (node != null)
			{
				XmlTool.WriteNode(node, NodeName(Node.PortName), m_portName);
				// Enum values are stored by their ToString name, which LoadXml parses back.
				XmlTool.WriteNode(node, NodeName(Node.BaudRate), m_baudRate);
				XmlTool.WriteNode(node, NodeName(Node.DataBits), m_dataBits);
				XmlTool.WriteNode(node, NodeName(Node.Parity), m_parity);
				XmlTool.WriteNode(node, NodeName(Node.StopBits), m_stopBits);
				XmlTool.WriteNode(node, NodeName(Node.Handshake), m_handshake);
				XmlTool.WriteNode(node, NodeName(Node.ReadBufferSize), m_readBufferSizeSize);
				XmlTool.WriteNode(node, NodeName(Node.WriteBufferSize), m_writeBufferSize);
				XmlTool.WriteNode(node, NodeName(Node.AbortOnError), m_abortOnError);
			}
		}
		#endregion

		#region Properties
		#region bool AbortOnError

		public bool AbortOnError
		{
			get { return m_abortOnError; }
			set { m_abortOnError = value; }
		}

		#endregion
		#region BaudRate BaudRate

		public BaudRate BaudRate
		{
			get { return m_baudRate; }
			set { m_baudRate = value; }
		}

		#endregion
		#region DataBits DataBits

		public DataBits DataBits
		{
			get { return m_dataBits; }
			set { m_dataBits = value; }
		}

		#endregion
		#region Handshake Handshake

		public Handshake Handshake
		{
			get { return m_handshake; }
			set { m_handshake = value; }
		}

		#endregion
		#region Parity Parity

		public Parity Parity
		{
			get { return m_parity; }
			set { m_parity = value; }
		}

		#endregion
		#region StopBits StopBits

		public StopBits StopBits
		{
			get { return m_stopBits; }
			set { m_stopBits = value; }
		}

		#endregion
		#region string PortName

		public string PortName
		{
			get { return m_portName; }
			set { m_portName = value; }
		}

		#endregion
		#region int ReadBufferSize

		public int ReadBufferSizeSize
		{
			get { return m_readBufferSizeSize; }
			// Values below 100 become 100; for example, 40 is stored as 100 and 4096 as 4096.
			set { m_readBufferSizeSize = Math.Max(MIN_RX_BUFFER, value); }
		}

		#endregion
		#region int WriteBufferSize

		public int WriteBufferSize
		{
			get { return m_writeBufferSize; }
			set { m_writeBufferSize = Math.Max(MIN_TX_BUFFER, value); }
		}

		#endregion
		#endregion
	}
}
