/*
 * Wraps a serial port for Modbus use: the constructor fixes 8 data bits, 19200 baud, 500 ms
 * timeouts and 512-byte buffers, and Open applies the chosen parity before opening and starts a
 * background receive thread. The port's own DataReceived event only wakes that thread, which
 * drains every waiting byte into RxQueue and then raises this class's DataReceived, so subscribers
 * run on the receive thread and take bytes from RxQueue rather than from the port. Error and
 * pin-change events are passed on to subscribers. While a debug window is set, each received batch
 * and each Write(bytes, count) is logged as comma-separated hex.
 */
using LORRIRIA.SerialPort;
using LORRIRIA.Modbus.Packets;

using System;
using System.Text;
using System.Threading;

namespace LORRIRIA.Modbus
{
    // Class ModbusSerialPort - describes the ModbusSerialPort providing public access to basic API.
    // 
    public class ModbusSerialPort
    {
        #region locked private members

        private MSSerialPort m_serialport;  // The CustomSerialPort Instance
        #endregion
        #region unlocked protected members

        /// <summary>
        /// Stored here and turned into port parity and stop bits only by the constructor and Open,
        /// so a change made while the port is open takes effect after Close and a new Open.
        /// </summary>
        private ModbusParity m_parity = ModbusParity.Even;      // Should be "as used" a parity property
        /// <summary>
        /// Only the receive thread adds to this queue; consumers reach it through RxQueue.
        /// </summary>
        private ByteQueue m_rxQueue = new ByteQueue(512);
        //
        private IModbusDebugWindow m_idebugwindow = null;
        #endregion
        #region delegates

        // DataReceived Events and Handlers
        public event SerialDataReceivedEventHandler DataReceived;
        public event SerialErrorReceivedEventHandler ErrorReceived;
        public event SerialPinChangedEventHandler PinChanged;

        #endregion
        #region Constructor

        // Constructor
        public ModbusSerialPort()
        {
            // The default Even parity maps to port parity Even with one stop bit.
            m_serialport = new MSSerialPort();
            m_serialport.DataBits = DataBits.Eight;
            m_serialport.BaudRate = LORRIRIA.SerialPort.BaudRate.Baud_19200;
            m_serialport.Parity = GetSerialPortParity(m_parity);
            m_serialport.StopBits = GetSerialPortStopBits(m_parity);
            m_serialport.ReadTimeout = 500;
            m_serialport.WriteTimeout = 500;
            m_serialport.ReadBufferSize = 512;
            m_serialport.WriteBufferSize = 512;
            // A threshold of 1 asks for DataReceived as soon as one byte waits; the handler only
            // sets m_rxEvent, so frequent events cost little.
            m_serialport.ReceivedBytesThreshold = 1;
            m_serialport.Handshake = Handshake.None;
            // Handlers are attached once here and stay attached for the object's life, across any
            // number of Open and Close calls.
            m_serialport.DataReceived += new SerialDataReceivedEventHandler(OnSerialPort_DataReceived);
            m_serialport.ErrorReceived += new SerialErrorReceivedEventHandler(OnSerialPort_ErrorReceived);
            m_serialport.PinChanged += new SerialPinChangedEventHandler(OnSerialPort_PinChanged);
        }
        #endregion
        #region Rx Thread Methods

        /// <summary>
        /// Auto-reset, so a Set that arrives while the thread is draining stays signalled and the
        /// next wait returns at once.
        /// </summary>
        AutoResetEvent m_rxEvent = new AutoResetEvent(false);
        Thread m_rxThread = null;
        /// <summary>
        /// Replaced with a fresh source on every StartRxThread, so a cancelled token is never
        /// reused.
        /// </summary>
        System.Threading.CancellationTokenSource m_rxThreadCancel = new System.Threading.CancellationTokenSource();
        //
        private void RxThread(System.Threading.CancellationToken token)
        {
            // Only cancellation or a thread abort sets this; any other exception is swallowed and
            // the loop carries on.
            bool exitThread = false;
            while (!exitThread)
            {
                try
                {
                    // Checked at the top of every pass, so a Cancel from StopRxThread is seen
                    // after at most one 250 ms wait plus any drain in progress.
                    token.ThrowIfCancellationRequested();
                        // Wait up to 250ms; Mono never raises DataReceived, so a timed-out wait also
                        // looks at BytesToRead.
                    if (m_rxEvent.WaitOne(TimeSpan.FromSeconds(.25)) || m_serialport.BytesToRead > 0)
                    {
                        // Check if data is available
                        if (m_serialport.BytesToRead > 0)
                        {
                            int count = 0;
                            StringBuilder sb = new StringBuilder(256);
                            if (m_idebugwindow != null) sb.Append("RX: ");
                            // Bytes that arrive during the drain join the same batch, so
                            // subscribers get one DataReceived per batch rather than per byte.
                            while (m_serialport.BytesToRead > 0)
                            {
                                byte dataByte = m_serialport.ReadByte();
                                m_rxQueue.Enqueue(dataByte);
                                if (m_idebugwindow != null)
                                {
                                    // A comma goes only before the second and later bytes, so
                                    // bytes 01, 03, 02 are logged as "RX: 01,03,02".
                                    if (count > 0)
                                    {
                                        sb.AppendFormat(",{0:X2}", dataByte);
                                    }
                                    else
                                    {
                                        sb.AppendFormat("{0:X2}", dataByte);
                                    }
                                    count++;
                                }
                            }
                            if (m_idebugwindow != null)
                            {
                                m_idebugwindow.AddMessage(sb.ToString());
                            }
                            // Trigger the DataReceived Event
                            if (DataReceived != null) DataReceived(this, new SerialDataReceivedEventArgs());
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    exitThread = true;
                }
                catch (ThreadAbortException)
                {
                    // Consume the abort exception so the thread 
                    // dosen't cause an application Exception
                    //
                    Thread.ResetAbort();
                    exitThread = true;          // No need to go back to the start loop so we just return
                }
                catch
                {
                }
            }
        }
        private void StartRxThread()
        {
            // Does nothing while a thread reference is held, so repeated Open calls never start a
            // second receive thread.
            if (m_rxThread != null) return;
            //
            m_rxThreadCancel = new CancellationTokenSource();
            m_rxThread = new Thread(() => RxThread(m_rxThreadCancel.Token));
            m_rxThread.Priority = System.Threading.ThreadPriority.Highest;
            // A background thread does not keep the process alive if Close is never called.
            m_rxThread.IsBackground = true;
            m_rxThread.Name = $"{this.GetType().FullName}.RxThread";
            m_rxThread.Start();
        }
        private void StopRxThread()
        {
            if (m_rxThread == null) return;
            //
            if (m_rxThread.IsAlive)
            {
                m_rxThreadCancel.Cancel();
                // Waits at most one second; the reference is cleared either way, and the next
                // StartRxThread creates a new thread.
                m_rxThread.Join(1000);
            }
            m_rxThread = null;
        }
        #endregion
        #region Event Handlers

        //  Triggered when data has been recieved from the port (the serial port)
        //
        private void OnSerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Only signals the receive thread; all reading is done there.
            m_rxEvent.Set();
        }

        // Provide basic Ciustom Port error handling
        //
        private void OnSerialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            // Clear the Serioal Port Buffer
            byte[] buffer = new byte[(uint)m_serialport.BytesToRead];
            // Bytes pending when the error is raised are read into a buffer sized from BytesToRead
            // and then dropped, so they never reach RxQueue.
            if (m_serialport.BytesToRead > 0)
            {
                m_serialport.Read(buffer, buffer.Length);
            }

            // Call the event handler
            if (ErrorReceived != null) ErrorReceived(this, e);

            if (m_idebugwindow != null)
            {
                m_idebugwindow.AddMessage(string.Format("Error: {0}", e.Error.ToString()));
            }
        }

        // Hanlder called when a change occur on a phyiscal port pin.  We can use this to recover.
        //
        private void OnSerialPort_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            if (PinChanged != null) PinChanged(this, e);

            if (m_idebugwindow != null)
            {
                m_idebugwindow.AddMessage(string.Format("Pin Changed: {0}", e.PinChange.ToString()));
            }
        }
        #endregion

        #region private methods
        // Translates ModbusParity into SerialPort Parity and stop bits.  
        //
        private Parity GetSerialPortParity(ModbusParity parity)
        {
            // Odd maps to Odd, None and Modem both map to None, and any other value, Even
            // included, falls through to Even.
            switch (parity)
            {
                case ModbusParity.Odd:
                    return LORRIRIA.SerialPort.Parity.Odd;
                case ModbusParity.None:
                    return LORRIRIA.SerialPort.Parity.None;
                case ModbusParity.Modem:
                    return LORRIRIA.SerialPort.Parity.None;
            }
            return LORRIRIA.SerialPort.Parity.Even;
        }
        private StopBits GetSerialPortStopBits(ModbusParity parity)
        {
            switch (parity)
            {
                case ModbusParity.None:
                    // Only None gets two stop bits; Modem, though it also has no parity, gets one.
                    return LORRIRIA.SerialPort.StopBits.Two;
            }
            return LORRIRIA.SerialPort.StopBits.One;
        }
        private void SetPortName(string portname)
        {
            // A null or empty name falls back to "COM1" instead of being passed to the port.
            if (string.IsNullOrEmpty(portname))
                portname = "COM1";
            m_serialport.PortName = portname;
        }
        #endregion
        #region SerialPort Wrappers for PinChange Control

        //  Protected - Serial Port Wrappers used for custom apps
        //
        //  DCD Pin
        protected bool GetDCD()
        {
            return m_serialport.DCD;
        }

        //  CTS PIN
        protected bool GetCTS()
        {
            return m_serialport.CTS;
        }
        protected bool GetDSR()
        {
            return m_serialport.DSR;
        }
        protected bool GetDTR()
        {
            return m_serialport.DTR;
        }
        protected void SetDTR(bool enable)
        {
            m_serialport.DTR = enable;
        }
        protected bool GetRTS()
        {
            return m_serialport.RTS;
        }
        protected void SetRTS(bool enable)
        {
            m_serialport.RTS = enable;
        }
        #endregion
        #region virtual methods
        // Virtual method to do extend operation on open
        //
        protected virtual bool OnExtendedOpen()
        {
            return true;
        }

        // Virtual method to handle extended  opeartions
        //
        protected virtual void OnAfterOpen()
        {
        }
        #endregion        
        #region public properties

        // ReadOnly
        public bool IsOpen
        {
            get
            {
                return m_serialport.IsOpen;
            }
        }

        // ReadWrite
        public ModbusBaudRate BaudRate
        {
            get
            {
                // Both casts rely on ModbusBaudRate and the port's BaudRate enum sharing numeric
                // values.
                return (ModbusBaudRate)m_serialport.BaudRate;
            }
            set
            {
                m_serialport.BaudRate = (LORRIRIA.SerialPort.BaudRate)value;
            }
        }
        // ReadWrite
        public ModbusParity Parity
        {
            get
            {
                return m_parity;
            }
            set
            {
                m_parity = value;
            }
        }
        // ReadWrite
        public LORRIRIA.SerialPort.Handshake Handshake
        {
            get
            {
                return m_serialport.Handshake;
            }
            set
            {
                m_serialport.Handshake = value;
            }
        }
        // ReadWrite
        public string PortName
        {
            get
            {
                return m_serialport.PortName;
            }
            set
            {
                SetPortName(value);
            }
        }

        //ReadOnly
        public ByteQueue RxQueue
        {
            get
            {
                return m_rxQueue;
            }
        }

        //
        public ModbusStopBits StopBits
        {
            get
            {
                return (ModbusStopBits)m_serialport.StopBits;
            }
        }
        #endregion
        #region public methods

        // Open
        //
        public bool Open()
        {
            // When the port is already open nothing below runs, and settings changed since the
            // last open are not applied.
            if (!m_serialport.IsOpen)

            {
                // Parity and stop bits are set from m_parity just before opening, so the Parity
                // property set while closed takes effect here.
                m_serialport.Parity = GetSerialPortParity(m_parity);
                m_serialport.StopBits = GetSerialPortStopBits(m_parity);
                m_serialport.Open();
                StartRxThread();
                
                // Call validation and Open handling if required
                //
                if (m_serialport.IsOpen)
                {
                    // A derived class can refuse the open by returning false from OnExtendedOpen,
                    // and the port is then closed again.
                    if (!OnExtendedOpen()) m_serialport.Close();
                }
                // OnAfterOpen runs only when the port is still open after the OnExtendedOpen
                // check.
                if (m_serialport.IsOpen) OnAfterOpen();
            }
            return m_serialport.IsOpen;
        }

        // Close
        //
        public virtual void Close()
        {
            // The receive thread is cancelled before the port it reads from is closed.
            StopRxThread();
            m_serialport.Close();
        }

        // Write - Provide three Forms of Write to support special cases
        //
        public void Write(byte[] bytes, int count)
        {
            // The count is capped at the array length, e.g. a count of 10 with an 8-byte array
            // sends 8 bytes.
            if (count > bytes.Length) count = bytes.Length;
            //
            if (m_idebugwindow != null)
            {
                // Each byte takes at most three characters, two hex digits and a comma, with room
                // left for the prefix.
                StringBuilder sb = new StringBuilder(count * 3 + 50);
                sb.AppendFormat("TX: ");
                for (int jj = 0; jj < count; jj++)
                {
                    if (jj > 0) sb.Append(",");
                    sb.AppendFormat("{0:X2}", bytes[jj]);
                }
                m_idebugwindow.AddMessage(sb.ToString());
            }
            //
            m_serialport.Write(bytes, count);
        }
        /// <summary>
        /// Unlike Write(bytes, count), this overload and the string one send without writing to the
        /// debug window.
        /// </summary>
        public void Write(byte[] bytes)
        {
            m_serialport.Write(bytes, bytes.Length);
        }
        public void Write(string text)
        {
            // ASCII encoding turns each character outside the ASCII range into '?'.
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            m_serialport.Write(bytes, bytes.Length);
        }
        #endregion

        #region Debug Window Support
        
        public IModbusDebugWindow DebugWindow
        {
            get
            {
                return m_idebugwindow;
            }
            set
            {
                // Set to null to stop logging; every logging step checks this field each time it
                // runs.
                m_idebugwindow = value;
            }
        }
        #endregion
    
    }   // Class ModbusSerialPort

}   // Namespace LORRIRIA.Modbus
