using FTD2XX_NET;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace FirmwareUpdate
{
    public sealed class FTDIPort : CustomPort
    {
        const byte FT_LINE_STATUS_ERROR = (byte)(FTDI.FT_LINE_STATUS.FT_FE | FTDI.FT_LINE_STATUS.FT_OE | FTDI.FT_LINE_STATUS.FT_PE);

        private OpenMode m_defaultOpenMode;
        private uint m_locationID;
        private byte m_parity;
        private byte m_stopbits;
        private ushort m_flowControl;
        private Thread m_rxThread;
        private bool m_rts;
        private bool m_dtr;
        private FTDI m_ftdi = new FTDI();
        private string m_serialNumber = string.Empty;
        private string m_description = string.Empty;
        private uint m_baudRate = 19200;
        private byte m_databits = 8;
        private int m_readTimeout = 500;
        private int m_writeTimeout = 500;
        private int m_rxBytesThreshold = 1;
        private int m_readBufferSize = 4096;
        private int m_writeBufferSize = 2048;
        private object m_lock = new object();
        private EventWaitHandle m_event = new EventWaitHandle(false, EventResetMode.ManualReset);
        private CancellationTokenSource m_rxThreadCancel = new CancellationTokenSource();
        private byte[] m_txBuffer = new byte[1];
        private ConcurrentQueue<byte> m_rxQueue = new ConcurrentQueue<byte>();

        public enum OpenMode
        {
            LocationID,
            SerialNumber,
            Description,
        }

        public FTDIPort(OpenMode defaultOpenMode = OpenMode.LocationID)
        {
            if (!Enum.IsDefined(typeof(OpenMode), (int)defaultOpenMode))
            {
                throw new ArgumentException();
            }

            m_defaultOpenMode = defaultOpenMode;
        }

        private bool GetCTS()
        {
            return (GetModemStatus() & FTDI.FT_MODEM_STATUS.FT_CTS) == FTDI.FT_MODEM_STATUS.FT_CTS;
        }

        private DataBits GetDataBits()
        {
            lock (m_lock)
            {
                switch (m_databits)
                {
                    case FTDI.FT_DATA_BITS.FT_BITS_7:
                        return DataBits.Seven;
                    case FTDI.FT_DATA_BITS.FT_BITS_8:
                        return DataBits.Eight;
                    default:
                        // invalid value
                        m_databits = FTDI.FT_DATA_BITS.FT_BITS_8;
                        return DataBits.Eight;
                }
            }
        }

        private bool GetDCD()
        {
            return (GetModemStatus() & FTDI.FT_MODEM_STATUS.FT_DCD) == FTDI.FT_MODEM_STATUS.FT_DCD;
        }

        private bool GetDSR()
        {
            return (GetModemStatus() & FTDI.FT_MODEM_STATUS.FT_DSR) == FTDI.FT_MODEM_STATUS.FT_DSR;
        }

        private Handshake GetHandshake()
        {
            lock (m_lock)
            {
                switch (m_flowControl)
                {
                    case FTDI.FT_FLOW_CONTROL.FT_FLOW_NONE:
                        return Handshake.None;
                    case FTDI.FT_FLOW_CONTROL.FT_FLOW_XON_XOFF:
                        return Handshake.XOnXOff;
                    case FTDI.FT_FLOW_CONTROL.FT_FLOW_RTS_CTS:
                        return Handshake.RTS;
                    default:
                        m_flowControl = FTDI.FT_FLOW_CONTROL.FT_FLOW_NONE;
                        return Handshake.None;
                }
            }
        }

        private byte GetLineStatus()
        {
            FTDI.FT_STATUS status;
            byte lineStatus;

            lock (m_lock)
            {
                lineStatus = 0;
                status = m_ftdi.GetLineStatus(ref lineStatus);
                if (status != FTDI.FT_STATUS.FT_OK)
                {
                    throw new IOException(GetFTStatusMessage(status));
                }
                return lineStatus;
            }
        }

        private byte GetModemStatus()
        {
            FTDI.FT_STATUS status;
            byte modemStatus;

            lock (m_lock)
            {
                modemStatus = 0;
                status = m_ftdi.GetModemStatus(ref modemStatus);

                if (status != FTDI.FT_STATUS.FT_OK)
                {
                    throw new IOException(GetFTStatusMessage(status));
                }

                return modemStatus;
            }
        }

        private Parity GetParity()
        {
            lock (m_lock)
            {
                switch (m_parity)
                {
                    case (byte)FTDI.FT_PARITY.FT_PARITY_NONE:
                        return Parity.None;
                    case (byte)FTDI.FT_PARITY.FT_PARITY_EVEN:
                        return Parity.Even;
                    case (byte)FTDI.FT_PARITY.FT_PARITY_ODD:
                        return Parity.Odd;
                    case (byte)FTDI.FT_PARITY.FT_PARITY_MARK:
                        return Parity.Mark;
                    case (byte)FTDI.FT_PARITY.FT_PARITY_SPACE:
                        return Parity.Space;
                    default:
                        m_parity = (byte)FTDI.FT_PARITY.FT_PARITY_NONE;
                        return Parity.None;
                }
            }
        }

        private StopBits GetStopBits()
        {
            lock (m_lock)
            {
                switch (m_stopbits)
                {
                    case (byte)FTDI.FT_STOP_BITS.FT_STOP_BITS_1:
                        return StopBits.One;
                    case (byte)FTDI.FT_STOP_BITS.FT_STOP_BITS_2:
                        return StopBits.Two;
                    default:
                        // invalid value
                        m_stopbits = (byte)FTDI.FT_STOP_BITS.FT_STOP_BITS_1;
                        return StopBits.One;
                }
            }
        }

        private void SetDataBits(DataBits value)
        {
            CheckClosed();
            lock (m_lock)
            {
                switch (value)
                {
                    case DataBits.Seven:
                        m_databits = (byte)FTDI.FT_DATA_BITS.FT_BITS_7;
                        break;
                    case DataBits.Eight:
                        m_databits = (byte)FTDI.FT_DATA_BITS.FT_BITS_8;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        private FTDI.FT_STATUS SetDTR(bool value, bool throwException)
        {
            lock (m_lock)
            {
                FTDI.FT_STATUS status;

                status = m_ftdi.SetDTR(value);
                if (status == FTDI.FT_STATUS.FT_OK)
                {
                    m_dtr = value;
                }
                else if (throwException)
                {
                    throw new IOException(GetFTStatusMessage(status));
                }

                return status;
            }
        }

        private void SetHandshake(Handshake value)
        {
            lock (m_lock)
            {
                switch (value)
                {
                    case Handshake.None:
                        m_flowControl = FTDI.FT_FLOW_CONTROL.FT_FLOW_NONE;
                        break;
                    case Handshake.XOnXOff:
                        m_flowControl = FTDI.FT_FLOW_CONTROL.FT_FLOW_XON_XOFF;
                        break;
                    case Handshake.RTS:
                        m_flowControl = FTDI.FT_FLOW_CONTROL.FT_FLOW_RTS_CTS;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        private void SetLocationID(uint value)
        {
            CheckClosed();
            m_locationID = value;
        }

        private void SetParity(Parity value)
        {
            CheckClosed();
            lock (m_lock)
            {
                switch (value)
                {
                    case Parity.None:
                        m_parity = (byte)FTDI.FT_PARITY.FT_PARITY_NONE;
                        break;
                    case Parity.Even:
                        m_parity = (byte)FTDI.FT_PARITY.FT_PARITY_EVEN;
                        break;
                    case Parity.Odd:
                        m_parity = (byte)FTDI.FT_PARITY.FT_PARITY_ODD;
                        break;
                    case Parity.Mark:
                        m_parity = (byte)FTDI.FT_PARITY.FT_PARITY_MARK;
                        break;
                    case Parity.Space:
                        m_parity = (byte)FTDI.FT_PARITY.FT_PARITY_SPACE;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        private FTDI.FT_STATUS SetRTS(bool value, bool throwException)
        {
            lock (m_lock)
            {
                FTDI.FT_STATUS status;

                status = m_ftdi.SetRTS(value);
                if (status == FTDI.FT_STATUS.FT_OK)
                {
                    m_rts = value;
                }
                else if (throwException)
                {
                    throw new IOException(GetFTStatusMessage(status));
                }

                return status;
            }
        }

        private void SetStopBits(StopBits value)
        {
            CheckClosed();

            lock (m_lock)
            {
                switch (value)
                {
                    case StopBits.One:
                        m_stopbits = (byte)FTDI.FT_STOP_BITS.FT_STOP_BITS_1;
                        break;
                    case StopBits.Two:
                        m_stopbits = (byte)FTDI.FT_STOP_BITS.FT_STOP_BITS_2;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        private string GetFTStatusMessage(FTDI.FT_STATUS status)
        {
            switch (status)
            {
                case FTDI.FT_STATUS.FT_OK:
                    return "OK";
                case FTDI.FT_STATUS.FT_INVALID_HANDLE:
                    return "Invalid handle.";
                case FTDI.FT_STATUS.FT_DEVICE_NOT_FOUND:
                    return "Device not found.";
                case FTDI.FT_STATUS.FT_DEVICE_NOT_OPENED:
                    return "Device not opened.";
                case FTDI.FT_STATUS.FT_IO_ERROR:
                    return "IO Error.";
                case FTDI.FT_STATUS.FT_INSUFFICIENT_RESOURCES:
                    return "Insufficient resources.";
                case FTDI.FT_STATUS.FT_INVALID_PARAMETER:
                    return "Invalid parameter.";
                case FTDI.FT_STATUS.FT_INVALID_BAUD_RATE:
                    return "Invalid Baud Rate.";
                case FTDI.FT_STATUS.FT_DEVICE_NOT_OPENED_FOR_ERASE:
                    return "Device not opened for erase.";
                case FTDI.FT_STATUS.FT_DEVICE_NOT_OPENED_FOR_WRITE:
                    return "Device not opened for write.";
                case FTDI.FT_STATUS.FT_FAILED_TO_WRITE_DEVICE:
                    return "Failed to write device.";
                case FTDI.FT_STATUS.FT_EEPROM_READ_FAILED:
                    return "EEPROM read failed.";
                case FTDI.FT_STATUS.FT_EEPROM_WRITE_FAILED:
                    return "EEPROM write failed.";
                case FTDI.FT_STATUS.FT_EEPROM_ERASE_FAILED:
                    return "EEPROM erase failed.";
                case FTDI.FT_STATUS.FT_EEPROM_NOT_PRESENT:
                    return "EEPROM not present.";
                case FTDI.FT_STATUS.FT_EEPROM_NOT_PROGRAMMED:
                    return "EEPROM not programmed.";
                case FTDI.FT_STATUS.FT_INVALID_ARGS:
                    return "Invalid args.";
                default:
                    return "Uknown Error";
            }
        }

        private void StartRxThread()
        {
            StopRxThread();

            m_rxThreadCancel = new CancellationTokenSource();
            m_rxThread = new Thread(() => { RxThread(m_rxThreadCancel.Token); });
            m_rxThread.Priority = ThreadPriority.Highest;
            m_rxThread.IsBackground = true;
            m_rxThread.Start();
        }

        private void StopRxThread()
        {
            if (m_rxThread == null)
            {
                return;
            }

            if (m_rxThread.IsAlive)
            {
                m_rxThreadCancel.Cancel();
                m_rxThread.Join(1000);
            }

            m_rxThread = null;
        }

        private void RxThread(CancellationToken token)
        {
            byte[] rxBuffer = new byte[1];

            m_event.Reset();

            while (true)
            {
                try
                {
                    if (m_ftdi == null)
                    {
                        // FTDI no longer valid
                        break;
                    }

                    token.ThrowIfCancellationRequested();

                    // Wait for event or timeout
                    m_event.WaitOne(100, true);
                    m_event.Reset();

                    lock (m_lock)
                    {
                        // Read event type
                        uint flags = 0;
                        if (m_ftdi.GetEventType(ref flags) != FTDI.FT_STATUS.FT_OK)
                        {
                            flags = 0;
                        }

                        foreach (uint flag in new uint[] { flags & FTDI.FT_EVENTS.FT_EVENT_LINE_STATUS, flags & FTDI.FT_EVENTS.FT_EVENT_MODEM_STATUS, flags & FTDI.FT_EVENTS.FT_EVENT_RXCHAR })
                        switch (flag)
                        {
                            // Line status changed event
                            case FTDI.FT_EVENTS.FT_EVENT_LINE_STATUS:
                                byte lineStatus = 0;
                                if (m_ftdi.GetLineStatus(ref lineStatus) == FTDI.FT_STATUS.FT_OK)
                                {
                                    if ((lineStatus & FT_LINE_STATUS_ERROR) != 0)
                                    {
                                        SerialError error = 0;
                                        if ((lineStatus & FTDI.FT_LINE_STATUS.FT_FE) != 0)
                                        {
                                            error |= SerialError.Frame;
                                        }
                                        if ((lineStatus & FTDI.FT_LINE_STATUS.FT_OE) != 0)
                                        {
                                            error |= SerialError.Overrun;
                                        }
                                        if ((lineStatus & FTDI.FT_LINE_STATUS.FT_PE) != 0)
                                        {
                                            error |= SerialError.RxParity;
                                        }

                                        OnSerialErrorReceived(
                                            new SerialErrorReceivedEventArgs(error));
                                    }

                                    if ((lineStatus & FTDI.FT_LINE_STATUS.FT_BI) != 0)
                                    {
                                        // Breakinterrupt received
                                        OnSerialPinChanged(
                                            new SerialPinChangedEventArgs(
                                                SerialPinChange.Break));
                                    }
                                }
                                break;

                            // Modem status changed event
                            case FTDI.FT_EVENTS.FT_EVENT_MODEM_STATUS:
                                byte modemStatus = 0;
                                if (m_ftdi.GetModemStatus(ref modemStatus) == FTDI.FT_STATUS.FT_OK)
                                {
                                    SerialPinChange change = 0;
                                    if ((modemStatus & FTDI.FT_MODEM_STATUS.FT_CTS) != 0)
                                    {
                                        change |= SerialPinChange.CTS;
                                    }
                                    if ((modemStatus & FTDI.FT_MODEM_STATUS.FT_DCD) != 0)
                                    {
                                        change |= SerialPinChange.CD;
                                    }
                                    if ((modemStatus & FTDI.FT_MODEM_STATUS.FT_DSR) != 0)
                                    {
                                        change |= SerialPinChange.DSR;
                                    }
                                    if ((modemStatus & FTDI.FT_MODEM_STATUS.FT_RI) != 0)
                                    {
                                        change |= SerialPinChange.Ring;
                                    }

                                    OnSerialPinChanged(
                                        new SerialPinChangedEventArgs(change));
                                }
                                break;

                            case FTDI.FT_EVENTS.FT_EVENT_RXCHAR:
                                uint bytesAvailable;
                                uint bytesRead;

                                uint totalAdded = 0;
                                uint totalDropped = 0;

                                do
                                {
                                    bytesAvailable = 0;
                                    if (m_ftdi.GetRxBytesAvailable(ref bytesAvailable) == FTDI.FT_STATUS.FT_OK && bytesAvailable > 0)
                                    {
                                        bytesRead = 0;
                                        if (m_ftdi.Read(rxBuffer, 1, ref bytesRead) == FTDI.FT_STATUS.FT_OK && bytesRead == 1)
                                        {
                                            if (m_rxQueue.Count == ReadBufferSize)
                                            {
                                                totalDropped += 1;
                                            }
                                            else
                                            {
                                                m_rxQueue.Enqueue(rxBuffer[0]);
                                                totalAdded += 1;
                                            }
                                        }
                                    }
                                } while (bytesAvailable > 0);

                                if (totalAdded > 0)
                                {
                                    if (m_rxQueue.Count >= m_rxBytesThreshold)
                                    {
                                        OnSerialDataReceived(new SerialDataReceivedEventArgs());
                                    }
                                }

                                if (totalDropped > 0)
                                {
                                    OnSerialErrorReceived(
                                        new SerialErrorReceivedEventArgs(SerialError.RxOverflow));
                                }
                                break;
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                catch (ThreadAbortException)
                {
                    Thread.ResetAbort();
                    break;
                }
#if DEBUG
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
#else
                catch
                {
                    // ignore other exceptions
                }
#endif
            }
        }

        private void ClearRxQueue()
        {
            while (m_rxQueue.Count > 0)
            {
                byte value;
                m_rxQueue.TryDequeue(out value);
            }
        }

        private FTDI.FT_STATUS OpenPort(OpenMode mode)
        {
            lock (m_lock)
            {
                FTDI.FT_STATUS status = FTDI.FT_STATUS.FT_OK;

                switch (mode)
                {
                    case OpenMode.LocationID:
                        status = m_ftdi.OpenByLocation(m_locationID);
                        break;
                    case OpenMode.SerialNumber:
                        status = m_ftdi.OpenBySerialNumber(m_serialNumber);
                        break;
                    case OpenMode.Description:
                        status = m_ftdi.OpenByDescription(m_description);
                        break;
                    default:
                        throw new ArgumentException();
                }

                if (status == FTDI.FT_STATUS.FT_OK)
                {
                    status = m_ftdi.SetBaudRate(m_baudRate);
                }

                if (status == FTDI.FT_STATUS.FT_OK)
                {
                    status = m_ftdi.SetDataCharacteristics(m_databits, m_stopbits, m_parity);
                }

                if (status == FTDI.FT_STATUS.FT_OK)
                {
                    status = m_ftdi.SetEventNotification(
                        FTDI.FT_EVENTS.FT_EVENT_RXCHAR | FTDI.FT_EVENTS.FT_EVENT_LINE_STATUS,
                        m_event);
                }

                if (status == FTDI.FT_STATUS.FT_OK)
                {
                    status = m_ftdi.SetFlowControl(m_flowControl, 0x11, 0x13);
                }

                if (status == FTDI.FT_STATUS.FT_OK)
                {
                    status = m_ftdi.SetTimeouts((uint)m_readTimeout, (uint)m_writeTimeout);
                }

                if (status == FTDI.FT_STATUS.FT_OK)
                {
                    status = SetRTS(false, false);
                }

                if (status == FTDI.FT_STATUS.FT_OK)
                {
                    status = SetDTR(false, false);
                }

                if (status != FTDI.FT_STATUS.FT_OK)
                {
                    ClosePort();
                }

                return status;
            }
        }

        private void ClosePort()
        {
            FTDI ftdi = m_ftdi;
            if (ftdi.IsOpen)
            {
                ftdi.Close();
            }
        }

        public override void Open()
        {
            Close();

            ClearRxQueue();

            FTDI.FT_STATUS status = OpenPort(m_defaultOpenMode);
            switch (status)
            {
                case FTDI.FT_STATUS.FT_DEVICE_NOT_FOUND:
                    throw new Exception(string.Format("Port not found. ({0})", m_description));
                case FTDI.FT_STATUS.FT_OK:
                    StartRxThread();
                    break;
                default:
                    throw new Exception(string.Format("Error opening port ({0})", status.ToString()));
            }
        }

        public void OpenByDescription(string description)
        {
            if (string.IsNullOrEmpty(description))
            {
                throw new ArgumentException();
            }

            Close();

            ClearRxQueue();

            m_description = description;

            FTDI.FT_STATUS status = OpenPort(OpenMode.Description);
            switch (status)
            {
                case FTDI.FT_STATUS.FT_DEVICE_NOT_FOUND:
                    throw new Exception(string.Format("Port not found. ({0})", m_description));
                case FTDI.FT_STATUS.FT_OK:
                    StartRxThread();
                    break;
                default:
                    throw new Exception(string.Format("Error opening port ({0})", status.ToString()));
            }
        }

        public void OpenByLocation(uint locationID)
        {
            Close();

            ClearRxQueue();

            m_locationID = locationID;

            FTDI.FT_STATUS status = OpenPort(OpenMode.LocationID);
            switch (status)
            {
                case FTDI.FT_STATUS.FT_DEVICE_NOT_FOUND:
                    throw new Exception(string.Format("Port not found. ({0})", m_description));
                case FTDI.FT_STATUS.FT_OK:
                    StartRxThread();
                    break;
                default:
                    throw new Exception(string.Format("Error opening port ({0})", status.ToString()));
            }
        }

        public void OpenBySerialNumber(string serialNumber)
        {
            if (string.IsNullOrEmpty(serialNumber))
            {
                throw new ArgumentException();
            }

            Close();

            ClearRxQueue();

            m_serialNumber = serialNumber;

            FTDI.FT_STATUS status = OpenPort(OpenMode.SerialNumber);
            switch (status)
            {
                case FTDI.FT_STATUS.FT_DEVICE_NOT_FOUND:
                    throw new Exception(string.Format("Port not found. ({0})", m_description));
                case FTDI.FT_STATUS.FT_OK:
                    StartRxThread();
                    break;
                default:
                    throw new Exception(string.Format("Error opening port ({0})", status.ToString()));
            }
        }

        public override void Close()
        {
            ClosePort();
            StopRxThread();
        }

        public override byte ReadByte()
        {
            CheckOpen();

            byte value;

            if (!m_rxQueue.TryDequeue(out value))
            {
                throw new InvalidOperationException();
            }

            return value;
        }

        public override int Read(byte[] buffer, int count)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException();
            }

            if (count > buffer.Length)
            {
                throw new ArgumentOutOfRangeException();
            }

            if (count < 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            CheckOpen();

            lock (m_lock)
            {
                byte value;
                int i = 0;
                while (i < count && m_rxQueue.Count > 0)
                {
                    if (m_rxQueue.TryDequeue(out value))
                    {
                        buffer[i++] = value;
                    }
                }
                return i;
            }
        }

        public override void DiscardInBuffer()
        {
            CheckOpen();
            ClearRxQueue();
        }

        public override bool IsOpen
        {
            get
            {
                return (m_rxThread != null);
            }
        }

        public override void WriteByte(byte value)
        {
            CheckOpen();

            lock (m_lock)
            {
                m_txBuffer[0] = value;
                Write(m_txBuffer, 1);
            }
        }

        public override void Write(byte[] buffer, int count)
        {
            CheckOpen();

            lock (m_lock)
            {
                uint written = 0;
                FTDI.FT_STATUS status = m_ftdi.Write(buffer, count, ref written);
                if (status != FTDI.FT_STATUS.FT_OK)
                {
                    throw new IOException(GetFTStatusMessage(status));
                }
                if (written != count)
                {
                    throw new TimeoutException();
                }
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            CheckOpen();

            lock (m_lock)
            {
                uint written = 0;
                byte[] txBuffer = new byte[count];
                Array.Copy(buffer, offset, txBuffer, 0, count);
                FTDI.FT_STATUS status = m_ftdi.Write(txBuffer, count, ref written);
                if (status != FTDI.FT_STATUS.FT_OK)
                {
                    throw new IOException(GetFTStatusMessage(status));
                }
                if (written != count)
                {
                    throw new TimeoutException();
                }
            }
        }

        public override BaudRate BaudRate
        {
            get
            {
                return (BaudRate)(int)m_baudRate;
            }
            set
            {
                if ((int)value < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                CheckClosed();

                lock (m_lock)
                {
                    m_baudRate = (uint)(int)value;
                }
            }
        }

        public override int BytesToRead
        {
            get
            {
                CheckOpen();
                return m_rxQueue.Count;
            }
        }

        public override DataBits DataBits
        {
            get { return GetDataBits(); }
            set { SetDataBits(value); }
        }

        public uint LocationID
        {
            get { return m_locationID; }
            set { SetLocationID(value); }
        }

        public override Handshake Handshake
        {
            get { return GetHandshake(); }
            set { SetHandshake(value); }
        }

        public override Parity Parity
        {
            get { return GetParity(); }
            set { SetParity(value); }
        }

        public override string PortName
        {
            get
            {
                return m_description;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentOutOfRangeException();
                }

                CheckClosed();

                lock (m_lock)
                {
                    m_description = value;
                }
            }
        }

        public override int ReadBufferSize
        {
            get
            {
                return m_readBufferSize;
            }
            set
            {
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException();
                }

                m_readBufferSize = value;
            }
        }

        public override int ReadTimeout
        {
            get
            {
                return m_readTimeout;
            }
            set
            {
                CheckTimeout(value);
                lock (m_lock)
                {
                    m_readTimeout = value;
                }
            }
        }

        public override int ReceivedBytesThreshold
        {
            get
            {
                return m_rxBytesThreshold;
            }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                lock (m_lock)
                {
                    m_rxBytesThreshold = value;
                }
            }
        }

        public override StopBits StopBits
        {
            get { return GetStopBits(); }
            set { SetStopBits(value); }
        }

        public override int WriteBufferSize
        {
            get
            {
                return m_writeBufferSize;
            }
            set
            {
                lock (m_lock)
                {
                    m_writeBufferSize = value;
                }
            }
        }

        public override int WriteTimeout
        {
            get
            {
                return m_writeTimeout;
            }
            set
            {
                CheckTimeout(value);

                lock (m_lock)
                {
                    m_writeTimeout = value;
                }
            }
        }

        public override bool DCD
        {
            get { return GetDCD(); }
        }

        public override bool CTS
        {
            get { return GetCTS(); }
        }

        public override bool DSR
        {
            get { return GetDSR(); }
        }

        public override bool DTR
        {
            get
            {
                return m_dtr;
            }
            set
            {
                SetDTR(value, false);
            }
        }

        public override bool RTS
        {
            get
            {
                return m_rts;
            }
            set
            {
                SetRTS(value, false);
            }
        }

        public static FTDIPortInfo[] GetAvailablePorts()
        {
            FTDI ftdi = new FTDI();

            List<FTDIPortInfo> ports = new List<FTDIPortInfo>();

            uint deviceCount = 0;
            if (ftdi.GetNumberOfDevices(ref deviceCount) == FTDI.FT_STATUS.FT_OK)
            {
                FTDI.FT_DEVICE_INFO_NODE[] deviceList = new FTDI.FT_DEVICE_INFO_NODE[deviceCount];
                if (ftdi.GetDeviceList(deviceList) == FTDI.FT_STATUS.FT_OK)
                {
                    foreach (FTDI.FT_DEVICE_INFO_NODE info in deviceList)
                    {
                        if (ftdi.OpenByLocation(info.LocId) == FTDI.FT_STATUS.FT_OK)
                        {
                            string comportName;
                            ushort vendorID = 0;
                            ushort productID = 0;
                            if (ftdi.GetCOMPort(out comportName) != FTDI.FT_STATUS.FT_OK)
                            {
                                comportName = string.Empty;
                            }

                            uint deviceID = 0;
                            if (ftdi.GetDeviceID(ref deviceID) == FTDI.FT_STATUS.FT_OK)
                            {
                                vendorID = (ushort)(deviceID >> 16);
                                productID = (ushort)(deviceID & 0xffff);
                            }

                            ports.Add(
                                new FTDIPortInfo(
                                    info.LocId,
                                    info.SerialNumber,
                                    info.Description,
                                    comportName,
                                    vendorID,
                                    productID));

                            ftdi.Close();
                        }
                    }
                }
            }

            return ports.ToArray();
        }
    }
}
