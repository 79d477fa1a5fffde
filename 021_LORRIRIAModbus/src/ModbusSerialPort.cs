/*
 * Wraps a System.IO.Ports.SerialPort that is set up for 8 data bits, no handshake and 500 ms read
 * and write timeouts. Every received byte is buffered into a ByteQueue, and callers read that
 * queue through RxQueue. The wrapper handles the SerialPort's DataReceived, ErrorReceived and
 * PinChanged events and re-raises them with itself as sender. Incoming bytes are queued first, or
 * on error discarded, before the event is raised. Parity lives in a separate ModbusParity field
 * and is turned into SerialPort parity and stop bits only when Open runs, so set it before
 * opening. Derived classes get protected access to the modem lines and two hooks that run during
 * Open.
 */
using LORRIRIA.Classes;
using System.IO.Ports;

namespace LORRIRIA.Modbus {
  // Serial port wrapper using .NET's SerialPort interface
  public class ModbusSerialPort {
    private SerialPort m_serialport = null;

    public event SerialDataReceivedEventHandler DataReceived;
    public event SerialErrorReceivedEventHandler ErrorReceived;
    public event SerialPinChangedEventHandler PinChanged;

    /// <summary>
    /// Kept apart from the SerialPort because ModbusParity has a Modem value with no direct
    /// SerialPort equivalent. It is applied to the port by the constructor and by Open.
    /// </summary>
    private ModbusParity m_parity = ModbusParity.Even; // use custom field
    /// <summary>
    /// Receive buffer filled by OnSerialPort_DataReceived and read by the owner through RxQueue.
    /// </summary>
    private ByteQueue m_rxQueue = new ByteQueue(512);

    public ModbusSerialPort() {
      m_serialport = new SerialPort();
      m_serialport.DataBits = 8;
      m_serialport.BaudRate = (int) ModbusBaudRate.Baud_19200;
      m_serialport.Parity = GetSerialPortParity(m_parity);
      m_serialport.StopBits = GetSerialPortStopBits(m_parity);
      m_serialport.ReadTimeout = 500;
      m_serialport.WriteTimeout = 500;
      m_serialport.ReadBufferSize = 512;
      m_serialport.WriteBufferSize = 512;
      // A threshold of 1 raises DataReceived as soon as a single byte arrives, so the queue is
      // filled with little delay.
      m_serialport.ReceivedBytesThreshold = 1;
      m_serialport.Handshake = Handshake.None;
      // The handlers are attached once here; the wrapper's public events only fire through them.
      m_serialport.DataReceived += new SerialDataReceivedEventHandler(OnSerialPort_DataReceived);
      m_serialport.ErrorReceived += new SerialErrorReceivedEventHandler(OnSerialPort_ErrorReceived);
      m_serialport.PinChanged += new SerialPinChangedEventHandler(OnSerialPort_PinChanged);
    }
    //
    private void OnSerialPort_DataReceived (object sender, SerialDataReceivedEventArgs e) {
      try {
        // Moves every byte the driver holds into m_rxQueue before subscribers are told, so a
        // handler sees the bytes already queued. Any read exception is swallowed, and subscribers
        // are still notified.
        while (m_serialport.BytesToRead > 0)
          m_rxQueue.Enqueue((byte) m_serialport.ReadByte());
      }
      catch { }
      if (DataReceived != null)
        DataReceived (this, e);
    }
    /// <summary>
    /// Reads out and drops whatever bytes the driver has pending at the time of the error. Bytes
    /// already in m_rxQueue are left as they are.
    /// </summary>
    private void OnSerialPort_ErrorReceived (object sender, SerialErrorReceivedEventArgs e) {
      // clear out pending data
      byte[] b = new byte[m_serialport.BytesToRead];
      if (m_serialport.BytesToRead > 0)
        m_serialport.Read(b, 0, b.Length);

      if (ErrorReceived != null)
        ErrorReceived (this, e);
    }
    private void OnSerialPort_PinChanged (object sender, SerialPinChangedEventArgs e) {
      if (PinChanged != null)
        PinChanged (this, e);
    }
    //
    private Parity GetSerialPortParity (ModbusParity parity) {
      switch (parity) {
        // Modem and None both map to no parity. Anything unrecognised falls back to Even, matching
        // the field's initial value.
        case ModbusParity.Odd: return System.IO.Ports.Parity.Odd;
        case ModbusParity.None: return System.IO.Ports.Parity.None;
        case ModbusParity.Modem: return System.IO.Ports.Parity.None;
        default: return System.IO.Ports.Parity.Even;
      }
    }
    private StopBits GetSerialPortStopBits (ModbusParity parity) {
      // None gives two stop bits, which keeps the character at 11 bits. Modem, Odd, Even and
      // unknown values give one.
      switch (parity) {
        case ModbusParity.None: return System.IO.Ports.StopBits.Two;
        case ModbusParity.Odd:
        case ModbusParity.Even:
        default: return System.IO.Ports.StopBits.One;
        case ModbusParity.Modem: return System.IO.Ports.StopBits.One;
      }
    }
    private void SetPortName (string portname) {
      // A null or empty name is replaced with COM1 rather than passed to SerialPort.
      if (string.IsNullOrEmpty (portname)) portname = "COM1";
      m_serialport.PortName = portname;
    }

    //---------------------------- Derived port interface methods
    protected bool GetCdHolding () { 
      // These accessors let derived classes read modem status lines and drive DTR and RTS without
      // reaching the private SerialPort.
      return m_serialport.CDHolding; 
    }
    protected bool GetCtsHolding () { 
      return m_serialport.CtsHolding; 
    }
    protected bool GetDsrHolding () {
      return m_serialport.DsrHolding;
    }
    protected bool GetDtrEnable () { 
      return m_serialport.DtrEnable; 
    }
    protected bool GetRtsEnable () { 
      return m_serialport.RtsEnable; 
    }
    protected void SetDtrEnable (bool enable) { 
      m_serialport.DtrEnable = enable; 
    }
    protected void SetRtsEnable(bool enable) { 
      m_serialport.RtsEnable = enable; 
    }
    //

    // Override for extended setups after modbus port is opened
    protected virtual bool OnExtendedOpen () {
      // Return false to make Open close the port again and report failure.
      return true;
    }
    // Override for derived classes when the port has finished opening
    protected virtual void OnAfterOpen () {
    }

    //------------------------------ public properties and methods
    public bool IsOpen {
      get { return m_serialport.IsOpen; }
    }
    public ModbusBaudRate BaudRate {
      get { return (ModbusBaudRate) m_serialport.BaudRate; }
      set { m_serialport.BaudRate = (int) value; }
    }
    public ModbusParity Parity {
      get { return m_parity; }
      // Only stores the value. An already open port keeps its old parity and stop bits until it is
      // closed and reopened.
      set { m_parity = value; }
    }
    public Handshake Handshake {
      get { return m_serialport.Handshake; }
      set { m_serialport.Handshake = value; }
    }
    public string PortName {
      get { return m_serialport.PortName; }
      set { SetPortName (value); }
    }
    public ByteQueue RxQueue {
      get { return m_rxQueue; }
    }
    public ModbusStopBits StopBits {
      // The cast works because ModbusStopBits One and Two have the same numeric values as
      // SerialPort's StopBits.One and StopBits.Two.
      get { return (ModbusStopBits) m_serialport.StopBits; }
    }

    /// <summary>
    /// Does nothing if the port is already open. Otherwise it applies parity and stop bits, opens
    /// the port (SerialPort.Open throws if the port cannot be opened), and then runs
    /// OnExtendedOpen. If that hook returns false, the port is closed. OnAfterOpen runs only when
    /// the port is still open.
    /// </summary>
    public bool Open () {
      if (!m_serialport.IsOpen) {
        m_serialport.Parity = GetSerialPortParity (m_parity);
        m_serialport.StopBits = GetSerialPortStopBits (m_parity);
        m_serialport.Open ();
        if (m_serialport.IsOpen) {
          if (!OnExtendedOpen ())
            m_serialport.Close ();
        }
        if (m_serialport.IsOpen)
          OnAfterOpen ();
      }
      // The return value reflects the port's actual state, so it is true if the port was already
      // open before the call.
      return m_serialport.IsOpen;
    }
    public virtual void Close () {
      m_serialport.Close ();
    }
    public void Write (byte[] bytes) {
      m_serialport.Write (bytes, 0, bytes.Length);
    }
    public void Write (byte[] bytes, int offset, int count) {
      m_serialport.Write (bytes, offset, count);
    }
    public void Write (string text) {
      m_serialport.Write (text);
    }
  }
}// LORRIRIA.Modbus
