/*
 * Holds the settings for one Modbus serial link: port name, baud rate, parity, slave address and
 * response timeout. Defaults are COM1, 19200 baud, even parity, address 1 and 500 ms. They can be
 * copied from another instance or read from and written to an XML child node named after this
 * type. Data bits are fixed at 8, and stop bits are worked out from parity rather than stored.
 */
using LORRIRIA.Classes;
using System;
using System.IO.Ports;
using System.Xml;

namespace LORRIRIA.Modbus {
  public class ModbusPortSettings {
    /// <summary>
    /// Timeout used when nothing else is configured, in milliseconds.
    /// </summary>
    private const ushort RESPONSETIMEOUT_DEFAULT = 500; // milliseconds
    /// <summary>
    /// Upper limit that the ResponseTimeout setter clamps to.
    /// </summary>
    private const ushort RESPONSETIMEOUT_MAX = 5000;
    private string m_portName;
    private ModbusBaudRate m_baudRate;
    private ModbusParity m_parity;
    private byte m_address;
    private ushort m_responseTimeout;
    //
    public ModbusPortSettings()  {
      Initialize();
    }

    public ModbusPortSettings(ModbusPortSettings settings) {
      Initialize();
      Load(settings);
    }

    //---------------------------------------------------------------------------------------
    private StopBits GetStopBits() {
      // Without a parity bit, a second stop bit keeps each character the same length: 1 start + 8
      // data + 2 stop = 11 bits, the same as 1 start + 8 data + 1 parity + 1 stop.
      switch (m_parity) {
        case ModbusParity.None:
          return StopBits.Two;
        case ModbusParity.Odd:
        case ModbusParity.Even:
        // Odd, Even and any other value, including Modem, get one stop bit.
        default:
          return StopBits.One;
      }
    }
    private void Initialize() {
      m_portName = "COM1";
      m_baudRate = ModbusBaudRate.Baud_19200;
      m_parity = ModbusParity.Even;
      m_address = 1;
      m_responseTimeout = RESPONSETIMEOUT_DEFAULT; 
    }
    protected virtual void LoadXml(XmlNode parent) {
      // If the child node is absent, every field keeps its current value. Each ReadNode call
      // supplies the same default that Initialize uses.
      XmlNode node = parent[XmlTool.NodeName(typeof(ModbusPortSettings))];
      if (node != null) { 
        m_portName = XmlTool.ReadNode(node, XML.PortName, "COM1");
        m_baudRate = (ModbusBaudRate)XmlTool.ReadNode(node, XML.BaudRate, typeof(ModbusBaudRate), ModbusBaudRate.Baud_19200);
        m_parity = (ModbusParity)XmlTool.ReadNode(node, XML.Parity, typeof(ModbusParity), ModbusParity.Even);
        m_address = XmlTool.ReadNode(node, XML.Address, (byte)1);
        m_responseTimeout = XmlTool.ReadNode(node, XML.ResponseTimeout, RESPONSETIMEOUT_DEFAULT);
      }
    }
    protected virtual void SaveXml(XmlNode parent) {
      // Writes a container node with no value of its own; the five settings become its children
      // under the names in the XML class.
      XmlNode node = XmlTool.WriteNode(parent, XmlTool.NodeName(typeof(ModbusPortSettings)), (object)null);
      if (node != null) {
        XmlTool.WriteNode(node, XML.PortName, m_portName);
        XmlTool.WriteNode(node, XML.BaudRate, m_baudRate);
        XmlTool.WriteNode(node, XML.Parity, m_parity);
        XmlTool.WriteNode(node, XML.Address, m_address);
        XmlTool.WriteNode(node, XML.ResponseTimeout, m_responseTimeout);
      }
    }
    // 
    public void Load(ModbusPortSettings settings) {
      // Copies all five fields directly and skips the property setters, so values come across
      // without clamping. A null settings argument throws NullReferenceException.
      m_portName = settings.m_portName;
      m_baudRate = settings.m_baudRate;
      m_parity = settings.m_parity;
      m_address = settings.m_address;
      m_responseTimeout = settings.m_responseTimeout;
    }
    //---------------------------------------------------------------------------------------
    //
    public byte Address {
      get { return m_address; }
      // The incoming value is passed through ModbusTool.MakeValidModbusAddress before it is
      // stored.
      set { m_address = ModbusTool.MakeValidModbusAddress(value); }
    }
    public ModbusBaudRate BaudRate {
      get { return m_baudRate; }
      set { m_baudRate = value; }
    }
    public int DataBits {
      // Fixed at 8; no setter or field exists.
      get { return 8; }
    }
    public ModbusParity Parity {
      get { return m_parity; }
      set { m_parity = value; }
    }
    public string PortName {
      get { return m_portName; }
      set { m_portName = value; }
    }
    public ushort ResponseTimeout {
      get { return m_responseTimeout; }
      // Values above the limit are cut down. For example, 8000 is stored as 5000, while 300 is
      // stored unchanged.
      set { m_responseTimeout = Math.Min(value, RESPONSETIMEOUT_MAX); }
    }
    public StopBits StopBits {
      // Recomputed from the current Parity on every read, so changing Parity also changes this
      // value.
      get { return GetStopBits(); }
    }
    //-----------------------------------------------------------------------------------
    private static class XML {
      public const string PortName = "PortName";
      public const string BaudRate = "BaudRate";
      public const string Parity = "Parity";
      public const string Address = "Address";
      public const string ResponseTimeout = "ResponseTimeout";
    }
  }
}// LORRIRIA.Modbus
