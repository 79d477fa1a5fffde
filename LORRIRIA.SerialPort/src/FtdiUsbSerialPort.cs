/*
 * Drives an FTDI USB serial device through the FTD2XX_NET wrapper while presenting the
 * CustomSerialPort interface. Line settings are kept in fields and reach the device only when
 * OpenPort runs, and several setters call CheckClosed before changing them. Open turns the port
 * name into a location ID, opens and configures the device, then starts a high-priority receive
 * thread. That thread wakes on a driver-signalled event or a 100 ms timeout, reads incoming bytes
 * one at a time into a bounded byte queue, and raises data, error and pin events. Read, ReadByte
 * and BytesToRead work on that queue rather than the driver, and one lock object serializes device
 * calls between callers and the receive thread.
 */
namespace LORRIRIA.SerialPort
{
    using FTD2XX_NET;
    using System;
    using System.IO;
    using System.Threading;

    public sealed class FtdiUsbSerialPort : CustomSerialPort
    {
        /// <summary>
        /// Mask tested in RxThread before the frame, overrun and parity bits are decoded; a nonzero
        /// result is the only way a line-status event raises ErrorReceived.
        /// </summary>
        private const byte FT_LINE_STATUS_ERROR = 0x0e;

        /// <summary>
        /// Device location taken from the port list by Open; OpenPort opens by this value,
        /// including when the receive thread reopens a device it lost.
        /// </summary>
        private uint m_locationID;
        /// <summary>
        /// The receive thread replaces this with a fresh instance when a line-status query fails,
        /// so code must read the field each time rather than keep its own reference.
        /// </summary>
        private FTDI m_port = new FTDI();
        private string m_portname = "COM1";
        /// <summary>
        /// Baud rate and the data, parity and stop-bit fields below are stored in the driver's
        /// encoding and are sent to the device only by OpenPort; the getters rewrite unrecognised
        /// values to defaults.
        /// </summary>
        private uint m_baudRate = 19200;
        private byte m_databits = 8;
        private byte m_parity = 0;
        private byte m_stopbits = 0;
        private int m_readTimeout = DefaultReadTimeout;
        private int m_writeTimeout = DefaultWriteTimeout;
        /// <summary>
        /// Minimum queued byte count before DataReceived fires after a receive burst; with the
        /// default of 1, any received byte triggers it.
        /// </summary>
        private int m_rxBytesThreshold = 1;
        private int m_writeBufferSize = DefaultWriteBufferSize;
        private UInt16 m_flowControl = 0;
        /// <summary>
        /// Serializes device calls and setting changes between callers and the receive thread.
        /// RxThread holds it for all of one wakeup's processing, so a Write or Read from another
        /// thread waits until that burst is handled.
        /// </summary>
        private object m_lock = new object();
        /// <summary>
        /// Manual-reset event passed to the driver by SetEventNotification; the receive thread
        /// waits on it and resets it itself.
        /// </summary>
        private EventWaitHandle m_event = new ManualResetEvent(false);

        private Thread m_rxThread = null;
        private CancellationTokenSource m_rxThreadCancel = new CancellationTokenSource();

        /// <summary>
        /// One-byte scratch array that WriteByte reuses under the lock.
        /// </summary>
        private byte[] m_txBuffer = new byte[1];
        /// <summary>
        /// Filled by the receive thread and drained by Read, ReadByte and DiscardInBuffer; its
        /// capacity is what ReadBufferSize reports.
        /// </summary>
        private ByteQueue m_rxQueue = new ByteQueue(DefaultReadBufferSize);

        /// <summary>
        /// Last RTS and DTR levels the device accepted; they change only when SetRTS or SetDTR
        /// succeeds, so the DTR and RTS getters return these cached values without asking the
        /// device.
        /// </summary>
        private bool m_rts = false;
        private bool m_dtr = false;

        public FtdiUsbSerialPort()
        {
        }

        /// <summary>
        /// Queries the device on each call through GetModemStatus, which throws IOException when
        /// the driver reports a failure.
        /// </summary>
        private bool GetCTS()
        {
            return (GetModemStatus() & FTDI.FT_MODEM_STATUS.FT_CTS) == FTDI.FT_MODEM_STATUS.FT_CTS;
        }

        /// <summary>
        /// Maps a stored 7 or 8 to the enum; any other stored value is rewritten to 8, so the
        /// reported value and the value OpenPort would send match.
        /// </summary>
        private DataBits GetDataBits()
        {
            lock (m_lock)
            {
                switch (m_databits)
                {
                    case 7:
                        return DataBits.Seven;

                    case 8:
                        return DataBits.Eight;
                }
                m_databits = 8;
                return DataBits.Eight;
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
                    case FTD2XX_NET.FTDI.FT_FLOW_CONTROL.FT_FLOW_NONE:
                        return Handshake.None;

                    case FTD2XX_NET.FTDI.FT_FLOW_CONTROL.FT_FLOW_XON_XOFF:
                        return Handshake.XOnXOff;

                    case FTD2XX_NET.FTDI.FT_FLOW_CONTROL.FT_FLOW_RTS_CTS:
                        return Handshake.RTS;
                }
                // Any other flow-control value is reset to none. Only these three modes are
                // offered.
                m_flowControl = FTDI.FT_FLOW_CONTROL.FT_FLOW_NONE;
                return Handshake.None;
            }
        }

        /// <summary>
        /// Reads the line-status byte under the lock and turns any non-OK driver status into an
        /// IOException with a readable message.
        /// </summary>
        private byte GetLineStatus()
        {
            lock (m_lock)
            {
                byte ucData = 0;
                FTDI.FT_STATUS ftS = m_port.GetLineStatus(ref ucData);

                if (ftS != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                {
                    throw new IOException(GetFTStatusMessage(ftS));
                }
                return ucData;
            }
        }

        /// <summary>
        /// Same pattern as GetLineStatus for the modem-status byte; the CTS, DCD and DSR properties
        /// rely on it, so they throw IOException when the device cannot be queried.
        /// </summary>
        private byte GetModemStatus()
        {
            lock (m_lock)
            {
                byte ucData = 0;
                FTDI.FT_STATUS ftS = m_port.GetModemStatus(ref ucData);

                if (ftS != FTDI.FT_STATUS.FT_OK)
                {
                    throw new IOException(GetFTStatusMessage(ftS));
                }
                return ucData;
            }
        }

        /// <summary>
        /// Maps the five stored parity codes to the enum; an unrecognised stored code is reset to
        /// none.
        /// </summary>
        private Parity GetParity()
        {
            lock (m_lock)
            {
                switch (m_parity)
                {
                    case FTDI.FT_PARITY.FT_PARITY_NONE:
                        return Parity.None;

                    case FTDI.FT_PARITY.FT_PARITY_EVEN:
                        return Parity.Even;

                    case FTDI.FT_PARITY.FT_PARITY_ODD:
                        return Parity.Odd;

                    case FTDI.FT_PARITY.FT_PARITY_MARK:
                        return Parity.Mark;

                    case FTDI.FT_PARITY.FT_PARITY_SPACE:
                        return Parity.Space;
                }
                m_parity = FTDI.FT_PARITY.FT_PARITY_NONE;
                return Parity.None;
            }
        }

        /// <summary>
        /// Only one or two stop bits are recognised; any other stored code is reset to one.
        /// </summary>
        private StopBits GetStopBits()
        {
            lock (m_lock)
            {
                switch (m_stopbits)
                {
                    case FTDI.FT_STOP_BITS.FT_STOP_BITS_1:
                        return StopBits.One;

                    case FTDI.FT_STOP_BITS.FT_STOP_BITS_2:
                        return StopBits.Two;
                }
                m_stopbits = FTDI.FT_STOP_BITS.FT_STOP_BITS_1;
                return StopBits.One;
            }
        }

        /// <summary>
        /// Only 7 and 8 data bits are accepted; the new value reaches the device on the next
        /// OpenPort.
        /// </summary>
        private void SetDataBits(DataBits value)
        {
            CheckClosed();
            lock (m_lock)
            {
                switch (value)
                {
                    case DataBits.Seven:
                        m_databits = 7;
                        break;

                    case DataBits.Eight:
                        m_databits = 8;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// With throwException false the driver status is returned instead of thrown, which lets
        /// OpenPort chain it with its other setup steps. The lock is re-entrant, so OpenPort can
        /// call this while already holding it.
        /// </summary>
        private FTDI.FT_STATUS SetDTR(bool value, bool throwException)
        {
            lock (m_lock)
            {
                FTDI.FT_STATUS ftS = m_port.SetDTR(value);

                if (ftS == FTDI.FT_STATUS.FT_OK)
                {
                    m_dtr = value;
                }
                else if (throwException)
                {
                    throw new IOException(GetFTStatusMessage(ftS));
                }

                return ftS;
            }
        }

        /// <summary>
        /// Unlike the other line settings, this setter does not call CheckClosed; while the port is
        /// open the new mode is only stored, and it reaches the device on the next OpenPort.
        /// Handshake.RTS stands for RTS/CTS hardware flow control, and any other Handshake value
        /// throws.
        /// </summary>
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

        /// <summary>
        /// Accepts the five parity modes; the value is sent to the device on the next open.
        /// </summary>
        private void SetParity(Parity value)
        {
            CheckClosed();
            lock (m_lock)
            {
                switch (value)
                {
                    case Parity.None:
                        m_parity = FTDI.FT_PARITY.FT_PARITY_NONE;
                        break;

                    case Parity.Even:
                        m_parity = FTDI.FT_PARITY.FT_PARITY_EVEN;
                        break;

                    case Parity.Odd:
                        m_parity = FTDI.FT_PARITY.FT_PARITY_ODD;
                        break;

                    case Parity.Mark:
                        m_parity = FTDI.FT_PARITY.FT_PARITY_MARK;
                        break;

                    case Parity.Space:
                        m_parity = FTDI.FT_PARITY.FT_PARITY_SPACE;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Mirrors SetDTR for the RTS line: the cached level changes only on success, and a failure
        /// is thrown or returned depending on throwException.
        /// </summary>
        private FTDI.FT_STATUS SetRTS(bool value, bool throwException)
        {
            lock (m_lock)
            {
                FTDI.FT_STATUS ftS = m_port.SetRTS(value);

                if (ftS == FTDI.FT_STATUS.FT_OK)
                {
                    m_rts = value;
                }
                else if (throwException)
                {
                    throw new IOException(GetFTStatusMessage(ftS));
                }

                return ftS;
            }
        }

        /// <summary>
        /// Accepts one or two stop bits; other values throw before the stored code changes.
        /// </summary>
        private void SetStopBits(StopBits value)
        {
            CheckClosed();
            lock (m_lock)
            {
                switch (value)
                {
                    case StopBits.One:
                        m_stopbits = FTDI.FT_STOP_BITS.FT_STOP_BITS_1;
                        break;

                    case StopBits.Two:
                        m_stopbits = FTDI.FT_STOP_BITS.FT_STOP_BITS_2;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Turns a driver status into the text used for IOException messages; statuses not listed
        /// fall through to a generic message.
        /// </summary>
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
            }
            return "Uknown Error";
        }

        /// <summary>
        /// Stops any previous receive thread before starting a new one. A new
        /// CancellationTokenSource is created each time because a cancelled source stays cancelled,
        /// and the lambda reads the field when the thread starts, after the new source is assigned.
        /// </summary>
        private void StartRxThread()
        {
            StopRxThread();
            m_rxThreadCancel = new CancellationTokenSource();
            m_rxThread = new Thread(() => RxThread(m_rxThreadCancel.Token));
            m_rxThread.Priority = ThreadPriority.Highest;
            m_rxThread.Start();
        }

        /// <summary>
        /// Requests cancellation and waits up to 1000 ms. m_rxThread is cleared whether or not the
        /// thread has ended, and IsOpen reads false from then on. The loop checks the token at the
        /// start of each pass, before its wait of at most 100 ms.
        /// </summary>
        private void StopRxThread()
        {
            if (m_rxThread == null)
                return;

            if (m_rxThread.IsAlive)
            {
                m_rxThreadCancel.Cancel();
                m_rxThread.Join(1000);
            }
            m_rxThread = null;
        }

        /// <summary>
        /// Polls the driver for events on every pass and also reconnects the device. A failed
        /// line-status query closes the handle and replaces it, and a closed handle leads to
        /// OpenPort on the next pass, so a lost device is retried with the stored settings until
        /// opening succeeds. Only cancellation or a thread abort ends the loop; any other exception
        /// is swallowed and the loop continues.
        /// </summary>
        private void RxThread(CancellationToken token)
        {
            uint bytesAvailable;
            uint received;
            uint overflowed;
            uint bytesRead;
            // Bytes are read from the driver one at a time into this one-element array.
            byte[] buffer = new byte[1];

            // Clears any signal left over from a previous session before the first wait.
            m_event.Reset();

            while (true)
            {
                try
                {
                    if (m_port == null)
                        return;

                    token.ThrowIfCancellationRequested();

                    // A timeout is not an error: it just leads to another poll of the event type.
                    // The event is manual-reset, so without the Reset every later wait would
                    // return at once and the loop would spin.
                    m_event.WaitOne(100, true);
                    m_event.Reset();

                    lock (m_lock)
                    {
                        // The line-status query doubles as a liveness probe. On failure the handle
                        // is discarded and replaced with a new FTDI object, so the next pass sees
                        // it closed and tries to reopen.
                        if (m_port.IsOpen)
                        {
                            byte ucData = 0;
                            if (m_port.GetLineStatus(ref ucData) != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                            {
                                m_port.Close();
                                m_port = new FTDI();
                                continue;
                            }
                        }
                        else
                        {
                            // If OpenPort fails it closes the handle again, and the next pass
                            // retries.
                            OpenPort();
                            continue;
                        }

                        uint eventType = 0;
                        // A failed event-type query counts as no events, so this pass handles
                        // nothing.
                        if (m_port.GetEventType(ref eventType) != FTDI.FT_STATUS.FT_OK)
                        {
                            eventType = 0;
                        }
                        // Each element isolates one event bit, so one wakeup can handle line
                        // status, modem status and received data in that fixed order, and an
                        // element whose bit is clear is zero and matches no case. For example,
                        // with both RXCHAR and LINE_STATUS set, errors are reported first and then
                        // the received bytes are drained.
                        foreach (uint flag in new uint[] { eventType & FTDI.FT_EVENTS.FT_EVENT_LINE_STATUS, eventType & FTDI.FT_EVENTS.FT_EVENT_MODEM_STATUS, eventType & FTDI.FT_EVENTS.FT_EVENT_RXCHAR })
                        switch (flag)
                        {
                            case FTDI.FT_EVENTS.FT_EVENT_LINE_STATUS:
                            {
                                byte lineStatus = 0;
                                if (m_port.GetLineStatus(ref lineStatus) == FTDI.FT_STATUS.FT_OK)
                                {
                                    SerialError error = default(SerialError);
                                    // The mask holds all three error bits, so one error event reports every flag
                                    // found together. For example, status 0x0A gives Frame|Overrun.
                                    if ((lineStatus & FT_LINE_STATUS_ERROR) != 0)
                                    {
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
                                        OnSerialErrorReceived(new SerialErrorReceivedEventArgs(error));
                                    }
                                    // FT_BI is a break condition. It is reported as a pin change,
                                    // not an error.
                                    if ((lineStatus & FTDI.FT_LINE_STATUS.FT_BI) != 0)
                                    {
                                        OnSerialPinChanged(new SerialPinChangedEventArgs(SerialPinChange.Break));
                                    }
                                }
                                break;
                            }
                            // The pin-change flags list the modem lines whose status bits are set
                            // at this moment, not the lines that changed.
                            case FTDI.FT_EVENTS.FT_EVENT_MODEM_STATUS:
                            {
                                byte modemStatus = 0;
                                if (m_port.GetModemStatus(ref modemStatus) == FTDI.FT_STATUS.FT_OK)
                                {
                                    SerialPinChange change = default(SerialPinChange);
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
                                    OnSerialPinChanged(new SerialPinChangedEventArgs(change));
                                }
                                break;
                            }
                            case FTDI.FT_EVENTS.FT_EVENT_RXCHAR:
                            {
                                // Drains the driver until it reports zero bytes. Bytes that arrive
                                // while the queue is full are still read and then dropped, counted
                                // in overflowed, so the driver side is emptied either way. A
                                // failed availability query ends the loop, because bytesAvailable
                                // was just set to 0. A failed or short Read keeps the loop going,
                                // because bytesAvailable is still positive.
                                received = 0;
                                overflowed = 0;
                                // Seeded with 1 only so that the loop is entered.
                                bytesAvailable = 1;
                                while (bytesAvailable > 0)
                                {
                                    bytesAvailable = 0;
                                    if (m_port.GetRxBytesAvailable(ref bytesAvailable) == FTDI.FT_STATUS.FT_OK)
                                    {
                                        if (bytesAvailable <= 0)
                                            continue;

                                        bytesRead = 0;
                                        if (m_port.Read(buffer, 1, ref bytesRead) != FTDI.FT_STATUS.FT_OK)
                                            continue;

                                        if (bytesRead != 1)
                                            continue;

                                        if (m_rxQueue.IsFull)
                                        {
                                            overflowed++;
                                            continue;
                                        }
                                        m_rxQueue.Enqueue(buffer[0]);
                                        received++;
                                    }
                                }
                                // DataReceived fires at most once per burst, and only when this
                                // burst added bytes and the queue now holds at least the
                                // threshold. For example, with a threshold of 4, a burst of 3
                                // bytes into an empty queue raises nothing, and a later burst of 1
                                // brings the count to 4 and raises it. Handlers run on this thread
                                // while m_lock is held.
                                if (received > 0)
                                {
                                    if (m_rxQueue.Count >= m_rxBytesThreshold)
                                        OnSerialDataReceived(new SerialDataReceivedEventArgs());
                                }
                                // One RxOverflow event per burst, however many bytes were dropped.
                                if (overflowed > 0)
                                {
                                    OnSerialErrorReceived(new SerialErrorReceivedEventArgs(SerialError.RxOverflow));
                                }
                                break;
                            }
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                catch (ThreadAbortException)
                {
                    Thread.ResetAbort();
                    return;
                }
                catch
                {
                    // Eat the error
                }
            }
        }

        /// <summary>
        /// Applies the stored settings in a fixed order. Each step runs only if every earlier one
        /// returned OK, so ftS ends up holding the first failure. Any failure closes the handle
        /// again, leaving it closed for the receive thread to retry or for Open to report. RTS and
        /// DTR are driven low on each successful setup.
        /// </summary>
        private FTDI.FT_STATUS OpenPort()
        {
            FTDI.FT_STATUS ftS;

            lock (m_lock)
            {
                ftS = m_port.OpenByLocation(m_locationID);
                if (ftS == FTDI.FT_STATUS.FT_OK)
                {
                    ftS = m_port.SetBaudRate(m_baudRate);
                }
                if (ftS == FTDI.FT_STATUS.FT_OK)
                {
                    ftS = m_port.SetDataCharacteristics(m_databits, m_stopbits, m_parity);
                }
                if (ftS == FTDI.FT_STATUS.FT_OK)
                {
                    // Only received characters and line-status changes are requested to signal
                    // m_event.
                    uint eventMask = FTDI.FT_EVENTS.FT_EVENT_RXCHAR | FTDI.FT_EVENTS.FT_EVENT_LINE_STATUS;
                    ftS = m_port.SetEventNotification(eventMask, m_event);
                }
                if (ftS == FTDI.FT_STATUS.FT_OK)
                {
                    // The XON and XOFF characters are used only when XON/XOFF flow control is
                    // selected.
                    ftS = m_port.SetFlowControl(m_flowControl, XON, XOFF);
                }
                if (ftS == FTDI.FT_STATUS.FT_OK)
                {
                    // The stored millisecond timeouts are cast to uint for the driver.
                    ftS = m_port.SetTimeouts( (uint)m_readTimeout, (uint)m_writeTimeout);
                }
                if (ftS == FTDI.FT_STATUS.FT_OK)
                {
                    ftS = SetRTS(false, false);
                }
                if (ftS == FTDI.FT_STATUS.FT_OK)
                {
                    ftS = SetDTR(false, false);
                }
                if (ftS != FTDI.FT_STATUS.FT_OK)
                {
                    ClosePort();
                }
                return ftS;
            }
        }

        /// <summary>
        /// Resets the device before closing, and does nothing if the handle is not open. It does
        /// not stop the receive thread, which would reopen the device on its next pass.
        /// </summary>
        private void ClosePort()
        {
            if (m_port.IsOpen)
            {
                m_port.ResetPort();
                m_port.Close();
            }
        }

        /// <summary>
        /// Close runs first, so calling Open on an open port restarts it. The name is looked up in
        /// a new FtdiUsbPortList on each call to get the current location ID, and an unknown name
        /// is reported as not found. Failures become plain Exception rather than IOException.
        /// </summary>
        public override void Open()
        {
            var ftS = FTDI.FT_STATUS.FT_OK;
            Close();
            FtdiUsbPortList portList = new FtdiUsbPortList();

            if (portList.Contains(m_portname))
            {
                m_locationID = portList[m_portname].LocationID;
            }
            else
            {
                ftS = FTDI.FT_STATUS.FT_DEVICE_NOT_FOUND;
            }

            if (ftS == FTDI.FT_STATUS.FT_OK)
                ftS = OpenPort();

            switch (ftS)
            {
                case FTDI.FT_STATUS.FT_OK:
                    break;

                case FTDI.FT_STATUS.FT_DEVICE_NOT_FOUND:
                    throw new Exception(string.Format("Port not found. ({0})", m_portname));

                case FTDI.FT_STATUS.FT_INVALID_HANDLE:
                default:
                    throw new Exception(string.Format("Error opening port ({0})", ftS.ToString()));
            }

            // Clearing after the thread starts discards anything queued before Open returns,
            // including bytes the new thread may already have added.
            StartRxThread();
            m_rxQueue.Clear();
        }

        public override void Close()
        {
            // The thread is stopped before the port is closed; in the other order, the thread
            // could see the closed handle and reopen it.
            StopRxThread();
            ClosePort();
        }

        /// <summary>
        /// Takes the next queued byte without waiting for data or consulting ReadTimeout.
        /// </summary>
        public override byte ReadByte()
        {
            CheckOpen();
            return m_rxQueue.Dequeue();
        }

        /// <summary>
        /// Copies up to count queued bytes from index 0 and returns how many it got, which may be
        /// zero, without waiting. For example, count 10 with 4 bytes queued returns 4. Holding
        /// m_lock keeps the receive thread from adding bytes during the copy.
        /// </summary>
        public override int Read(byte[] buffer, int count)
        {
            if (buffer == null)
                throw new ArgumentNullException();

            if (count > buffer.Length)
                throw new ArgumentOutOfRangeException();

            if (count < 0)
                throw new ArgumentOutOfRangeException();

            CheckOpen();

            lock (m_lock)
            {
                int index = 0;
                while (index < count && m_rxQueue.Count > 0)
                {
                    buffer[index++] = m_rxQueue.Dequeue();
                }
                return index;
            }
        }

        public override void DiscardInBuffer()
        {
            CheckOpen();
            m_rxQueue.Clear();
        }

        /// <summary>
        /// Reports whether a receive thread is registered, not whether the device handle is open;
        /// the thread may be reconnecting while this reads true.
        /// </summary>
        public override bool IsOpen
        {
            get
            {
                return m_rxThread != null;
            }
        }

        /// <summary>
        /// The scratch buffer is shared, so it is filled and written under the lock; Write takes
        /// the same lock again, which is allowed because it is re-entrant.
        /// </summary>
        public override void WriteByte(byte value)
        {
            CheckOpen();
            lock (m_lock)
            {
                m_txBuffer[0] = value;
                Write(m_txBuffer, 1);
            }
        }

        /// <summary>
        /// Sends count bytes from the start of buffer in one driver call. A driver error becomes
        /// IOException, and a written count short of the request becomes TimeoutException.
        /// </summary>
        public override void Write(byte[] buffer, int count)
        {
            CheckOpen();
            lock (m_lock)
            {
                uint written = 0;
                FTDI.FT_STATUS ftS = m_port.Write(buffer, count, ref written);
                if (ftS != FTDI.FT_STATUS.FT_OK)
                {
                    throw new IOException(GetFTStatusMessage(ftS));
                }
                if (written != count)
                {
                    throw new TimeoutException();
                }
            }
        }

        /// <summary>
        /// The enum's numeric value is used directly as the rate: it is cast to the uint that
        /// OpenPort passes to SetBaudRate, so the default field value of 19200 is sent as it is.
        /// </summary>
        public override BaudRate BaudRate
        {
            get
            {
                return (BaudRate) m_baudRate;
            }
            set
            {
                if ((int) value < 0)
                    throw new ArgumentOutOfRangeException();

                CheckClosed();
                lock (m_lock)
                {
                    m_baudRate = (uint)value;
                }
            }
        }

        /// <summary>
        /// Counts bytes already moved into the queue, not bytes still waiting in the driver.
        /// </summary>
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
            get
            {
                return GetDataBits();
            }
            set
            {
                SetDataBits(value);
            }
        }

        public override Handshake Handshake
        {
            get
            {
                return GetHandshake();
            }
            set
            {
                SetHandshake(value);
            }
        }

        public override Parity Parity
        {
            get
            {
                return GetParity();
            }
            set
            {
                SetParity(value);
            }
        }

        public override string PortName
        {
            get
            {
                return m_portname;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                if (string.IsNullOrEmpty(value))
                    throw new ArgumentOutOfRangeException();

                CheckClosed();
                lock (m_lock)
                {
                    m_portname = value;
                }
            }
        }

        /// <summary>
        /// Sets the queue's capacity directly; there is no open or closed check here.
        /// </summary>
        public override int ReadBufferSize
        {
            get
            {
                return m_rxQueue.Capacity;
            }
            set
            {
                m_rxQueue.Capacity = value;
            }
        }

        /// <summary>
        /// Stored and passed to SetTimeouts on the next open; Read and ReadByte do not use it.
        /// </summary>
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
                // The threshold must be at least 1, because the data event compares the queue
                // count against it.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException();

                lock (m_lock)
                {
                    m_rxBytesThreshold = value;
                }
            }
        }

        public override StopBits StopBits
        {
            get
            {
                return GetStopBits();
            }
            set
            {
                SetStopBits(value);
            }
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
            get
            {
                return GetDCD();
            }
        }

        public override bool CTS
        {
            get
            {
                return GetCTS();
            }
        }

        public override bool DSR
        {
            get
            {
                return GetDSR();
            }
        }

        /// <summary>
        /// The setter ignores driver failures. The level is cached only when the device accepts it,
        /// so the getter reports the last accepted level rather than the last requested one.
        /// </summary>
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
    }
}
