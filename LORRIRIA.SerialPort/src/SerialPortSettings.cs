using System;
using System.Xml;

namespace LORRIRIA.SerialPort
{
  #region SerialPortSettings Class

  /// <summary>
  /// Container object for the settings for serial port communications.
  /// </summary>
  public class SerialPortSettings
  {
    #region Internal Variables

    /// <summary>
    /// Name of the Serial Port to open.
    /// This includes the protocol portion (i.e. COM1).
    /// </summary>
    private string m_portName = "COM1";

    /// <summary>
    /// Rate to communicate at.
    /// </summary>
    private BaudRate m_baudRate = BaudRate.Baud_19200;

    /// <summary>
    /// Data communication bits.
    /// </summary>
    private DataBits m_dataBits = DataBits.Eight;

    /// <summary>
    /// Data validation scheme.
    /// </summary>
    private Parity m_parity = Parity.Even;

    /// <summary>
    /// Bits at the end of a byte send to signal end of transmission.
    /// </summary>
    private StopBits m_stopBits = StopBits.One;

    /// <summary>
    /// Attache Is any external hardware handshaking controlling data transfer.
    /// </summary>
    private Handshake m_handshake = Handshake.None;

    /// <summary>
    /// This is the lower bound applied by the ReadBufferSizeSize setter and the default size.
    /// </summary>
    private int MIN_RX_BUFFER = 100;  //minimum allowed buffer size

    /// <summary>
    /// Amount of data to accumulate before the
    /// <see cref="SerialPort.SerialDataReceived"/> event is fired.
    /// </summary>
    private int m_readBufferSizeSize = 100;

    /// <summary>
    /// This is the lower bound applied by the WriteBufferSize setter and the default size.
    /// </summary>
    private int MIN_TX_BUFFER = 100;  //minimum allowed buffer size

    /// <summary>
    /// Buffer for writing data.
    /// </summary>
    private int m_writeBufferSize = 100;

    /// <summary>
    /// Controls if <see cref="SerialPort"/> automatically closes the port when a
    /// error is generated.
    /// </summary>
    private bool m_abortOnError = false;

    #endregion Internal Variables

    #region Construction

    /// <summary>
    /// Constructs a new <see cref="SerialPortSettings"/> with the default settings.
    /// </summary>
    public SerialPortSettings()
    {
      // The field initializers already hold these values; Initialize is the single place shared
      // with the copy constructor.
      Initialize();
    }

    /// <summary>
    /// Converts a node to the string name.
    /// </summary>
    /// <param name="node">Node to convert.</param>
    /// <returns>Name of the node.</returns>
    private string NodeName(Node node)
    {
      // Enum ToString() yields the member name, so Node.PortName becomes the element "PortName".
      return node.ToString();
    }

    /// <summary>
    /// Serializes the settings from the given object.
    /// </summary>
    /// <param name="settings">Settings to serialize from.</param>
    public SerialPortSettings(SerialPortSettings settings)
    {
      // Defaults are applied first so the object is fully set even before Load overwrites every
      // field.
      Initialize();
      // The source must not be null, because Load reads its fields directly.
      Load(settings);
    }

    /// <summary>
    /// Creates a new version of this settings object.
    /// </summary>
    /// <returns></returns>
    public SerialPortSettings Copy()
    {
      // The copy is independent. Every field is a value type or an immutable string, so later
      // changes to either object do not affect the other.
      return new SerialPortSettings(this);
    }

    /// <summary>
    /// Initializes the object to default settings.
    /// </summary>
    private void Initialize()
    {
      m_portName = "COM1";
      m_baudRate = BaudRate.Baud_19200;
      m_dataBits = DataBits.Eight;
      m_parity = Parity.Even;
      m_stopBits = StopBits.One;
      m_handshake = Handshake.None;
      // The buffer defaults take their values from the minimums, so raising MIN_RX_BUFFER also
      // raises the default.
      m_readBufferSizeSize = MIN_RX_BUFFER;
      m_writeBufferSize = MIN_TX_BUFFER;
      m_abortOnError = false;
    }

    /// <summary>
    /// Serializes the settings from the given object.
    /// </summary>
    /// <param name="settings">Settings to serialize from.</param>
    public void Load(SerialPortSettings settings)
    {
      // Copies fields directly rather than through properties, so values below the buffer minimums
      // are kept as they are.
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

    /// <summary>
    /// Loads a serial port object from an XML source.
    /// </summary>
    /// <param name="parent">Node to load from.</param>
    protected virtual void LoadXml(XmlNode parent)
    {
      // A null parent leaves the settings unchanged instead of throwing.
      if (parent == null)
        return;
      // Settings live in a child element named after this type. If it is absent, every field keeps
      // its current value instead of being reset.
      XmlNode node = parent[XmlTool.NodeName(typeof(SerialPortSettings))];
      if (node != null)
      {
        m_portName = XmlTool.ReadNode(node, NodeName(Node.PortName), "COM1");
        m_baudRate = (BaudRate)XmlTool.ReadNode(node, NodeName(Node.BaudRate), typeof(BaudRate), BaudRate.Baud_19200);
        m_dataBits = (DataBits)XmlTool.ReadNode(node, NodeName(Node.DataBits), typeof(DataBits), DataBits.Eight);
        m_parity = (Parity)XmlTool.ReadNode(node, NodeName(Node.Parity), typeof(Parity), Parity.Even);
        m_stopBits = (StopBits)XmlTool.ReadNode(node, NodeName(Node.StopBits), typeof(StopBits), StopBits.One);
        m_handshake = (Handshake)XmlTool.ReadNode(node, NodeName(Node.Handshake), typeof(Handshake), Handshake.None);
        // A stored value is taken as written, even if it is below MIN_RX_BUFFER, because it goes
        // to the field and skips the property clamp. The minimum is only the fallback when the
        // node is absent.
        m_readBufferSizeSize = XmlTool.ReadNode(node, NodeName(Node.ReadBufferSize), MIN_RX_BUFFER);
        m_writeBufferSize = XmlTool.ReadNode(node, NodeName(Node.WriteBufferSize), MIN_TX_BUFFER);
        m_abortOnError = XmlTool.ReadNode(node, NodeName(Node.AbortOnError), false);
      }
    }

    /// <summary>
    /// Saves the serial port object to an XML source.
    /// </summary>
    /// <param name="parent">Node to save into.</param>
    protected virtual void SaveXml(XmlNode parent)
    {
      // A null parent writes nothing.
      if (parent == null)
        return;
      // Creates the type-named child element that LoadXml looks for, so each setting is nested one
      // level below the parent.
      XmlNode node = XmlTool.WriteNode(parent, XmlTool.NodeName(typeof(SerialPortSettings)), null);
      if (node != null)
      {
        XmlTool.WriteNode(node, NodeName(Node.PortName), m_portName);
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

    #endregion Construction

    #region Internal Node Enumerator

    /// <summary>
    /// Ordered set of XML keywords to locate settings to load.
    /// </summary>
    private enum Node
    {
      /// <summary>
      /// Each member's ToString() text is the XML element name, so renaming a member changes the
      /// saved format and older files no longer load that setting.
      /// </summary>
      PortName,
      BaudRate,
      DataBits,
      Parity,
      StopBits,
      Handshake,
      ReadBufferSize,
      WriteBufferSize,
      AbortOnError
    }

    #endregion Internal Nodes

    #region Properties

    /// <summary>
    /// <see langword="true"/> if an error should abort communication,
    /// <see langword="false"/> if not.
    /// </summary>
    public bool AbortOnError
    {
      get { return m_abortOnError; }
      set { m_abortOnError = value; }
    }

    /// <summary>
    /// Communication settings for the <see cref="SerialPort"/> object.
    /// </summary>
    public BaudRate BaudRate
    {
      get { return m_baudRate; }
      set { m_baudRate = value; }
    }

    /// <summary>
    /// Data bits used in <see cref="SerialPort"/> communication.
    /// </summary>
    public DataBits DataBits
    {
      get { return m_dataBits; }
      set { m_dataBits = value; }
    }

    /// <summary>
    /// The handshake setting used in communication.
    /// </summary>
    public Handshake Handshake
    {
      get { return m_handshake; }
      set { m_handshake = value; }
    }

    /// <summary>
    /// Data integrity scheme used in <see cref="SerialPort"/> communication.
    /// </summary>
    public Parity Parity
    {
      get { return m_parity; }
      set { m_parity = value; }
    }

    /// <summary>
    /// Byte terminators.
    /// </summary>
    public StopBits StopBits
    {
      get { return m_stopBits; }
      set { m_stopBits = value; }
    }

    /// <summary>
    /// The name of the serial port, including its protocol (i.e. COM1).
    /// </summary>
    public string PortName
    {
      get { return m_portName; }
      set { m_portName = value; }
    }

    /// <summary>
    /// Amount of bytes to accumulate before <see cref="SerialPort.SerialDataReceived"/> event is fired.
    /// </summary>
    public int ReadBufferSizeSize
    {
      get { return m_readBufferSizeSize; }
      // The setter raises any value below MIN_RX_BUFFER to that minimum, so assigning 0 or -5
      // stores 100 while 250 stays 250. Fields set directly or loaded from XML bypass this clamp.
      set { m_readBufferSizeSize = Math.Max(MIN_RX_BUFFER, value); }
    }

    /// <summary>
    /// Number of bytes allocated for transmission.
    /// </summary>
    public int WriteBufferSize
    {
      get { return m_writeBufferSize; }
      // Clamps the same way as the read buffer: a request for 10 bytes becomes 100, and larger
      // values pass through unchanged.
      set { m_writeBufferSize = Math.Max(MIN_TX_BUFFER, value); }
    }

    #endregion Properties
  }

  #endregion SerialPortSettings Class
}
