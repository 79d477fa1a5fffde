/*
 * Wraps another CustomSerialPort and decides at each Open whether that inner port is
 * FtdiUsbSerialPort or MSSerialPort, depending on what SerialPortList reports for the configured
 * name. Every member forwards to the current inner port, and the inner port's three events are
 * raised again as this object's own. The inner port holds all settings, so CreatePort builds a
 * replacement, copies the old port's settings into it and moves the event subscriptions over
 * before Open opens it.
 */
namespace LORRIRIA.SerialPort
{
    using System;

    public sealed class LORRIRIAUsbSerialPort : CustomSerialPort
    {
        private enum SerialPortType
        {
            MS,
            FtdiUSB
        }

        /// <summary>
        /// Starts as MSSerialPort, so settings can be set and read before the first Open picks the
        /// real type.
        /// </summary>
        private CustomSerialPort m_port = new MSSerialPort();

        public LORRIRIAUsbSerialPort()
        {
        }

        /// <summary>
        /// These handlers raise the inner port's events again with the same arguments, so
        /// subscribers of this wrapper keep working when the inner port is replaced.
        /// </summary>
        private void OnPort_SerialDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            OnSerialDataReceived(e);
        }

        private void OnPort_SerialErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            OnSerialErrorReceived(e);
        }

        private void OnPort_SerialPinChanged(object sender, SerialPinChangedEventArgs e)
        {
            OnSerialPinChanged(e);
        }

        /// <summary>
        /// Names missing from the list default to MSSerialPort. A new inner port is built on every
        /// call, even when the type stays the same.
        /// </summary>
        private void CreatePort()
        {
            SerialPortList portList = new SerialPortList();
            LORRIRIAUsbSerialPort.SerialPortType portType = LORRIRIAUsbSerialPort.SerialPortType.MS;
            if (portList.Contains(m_port.PortName))
            {
                SerialPortList.Info info = portList[m_port.PortName];
                if (info.IsFtdiUsbPort)
                    portType = LORRIRIAUsbSerialPort.SerialPortType.FtdiUSB;
                else
                    portType = LORRIRIAUsbSerialPort.SerialPortType.MS;
            }
            // Unsubscribing first stops the discarded port from forwarding events into this
            // wrapper.
            CustomSerialPort oldPort = m_port;
            oldPort.DataReceived -= new SerialDataReceivedEventHandler(OnPort_SerialDataReceived);
            oldPort.ErrorReceived -= new SerialErrorReceivedEventHandler(OnPort_SerialErrorReceived);
            oldPort.PinChanged -= new SerialPinChangedEventHandler(OnPort_SerialPinChanged);
            switch (portType)
            {
                case LORRIRIAUsbSerialPort.SerialPortType.FtdiUSB:
                    // If the FTDI constructor throws, m_port becomes null and the check below
                    // falls back to MSSerialPort.
                    try
                    {
                        m_port = new FtdiUsbSerialPort();
                    }
                    catch
                    {
                        m_port = null;
                    }
                    break;

                case LORRIRIAUsbSerialPort.SerialPortType.MS:
                    m_port = new MSSerialPort();
                    break;
            }
            if (m_port == null)
                m_port = new MSSerialPort();
            // Every setter on this wrapper stored its value in the previous inner port, so copying
            // from it carries the configuration over.
            m_port.CopySettings(oldPort);
            m_port.DataReceived += new SerialDataReceivedEventHandler(OnPort_SerialDataReceived);
            m_port.ErrorReceived += new SerialErrorReceivedEventHandler(OnPort_SerialErrorReceived);
            m_port.PinChanged += new SerialPinChangedEventHandler(OnPort_SerialPinChanged);
        }

        public override void Close()
        {
            m_port.Close();
        }

        public override void DiscardInBuffer()
        {
            m_port.DiscardInBuffer();
        }

        public override void Open()
        {
            // The current inner port is closed before CreatePort replaces it; otherwise the
            // dropped port would stay open with no reference to close it.
            if (IsOpen)
                Close();

            CreatePort();
            m_port.Open();
        }

        public override int Read(byte[] buffer, int count)
        {
            return m_port.Read(buffer, count);
        }

        public override byte ReadByte()
        {
            return m_port.ReadByte();
        }

        public override void Write(byte[] buffer, int count)
        {
            m_port.Write(buffer, count);
        }

        public override void WriteByte(byte value)
        {
            m_port.WriteByte(value);
        }

        public override BaudRate BaudRate
        {
            get
            {
                return m_port.BaudRate;
            }
            set
            {
                m_port.BaudRate = value;
            }
        }

        public override int BytesToRead
        {
            get
            {
                return m_port.BytesToRead;
            }
        }

        public override bool CTS
        {
            get
            {
                return m_port.CTS;
            }
        }

        public override DataBits DataBits
        {
            get
            {
                return m_port.DataBits;
            }
            set
            {
                m_port.DataBits = value;
            }
        }

        public override bool DCD
        {
            get
            {
                return m_port.DCD;
            }
        }

        public override bool DSR
        {
            get
            {
                return m_port.DSR;
            }
        }

        public override bool DTR
        {
            get
            {
                return m_port.DTR;
            }
            set
            {
                m_port.DTR = value;
            }
        }

        public override Handshake Handshake
        {
            get
            {
                return m_port.Handshake;
            }
            set
            {
                m_port.Handshake = value;
            }
        }

        /// <summary>
        /// Reflects the current inner port, so it reads false right after CreatePort creates a new
        /// one, until that port is opened.
        /// </summary>
        public override bool IsOpen
        {
            get
            {
                return m_port.IsOpen;
            }
        }

        public override Parity Parity
        {
            get
            {
                return m_port.Parity;
            }
            set
            {
                m_port.Parity = value;
            }
        }

        public override string PortName
        {
            get
            {
                return m_port.PortName;
            }
            set
            {
                m_port.PortName = value;
            }
        }

        public override int ReadBufferSize
        {
            get
            {
                return m_port.ReadBufferSize;
            }
            set
            {
                m_port.ReadBufferSize = value;
            }
        }

        public override int ReadTimeout
        {
            get
            {
                return m_port.ReadTimeout;
            }
            set
            {
                m_port.ReadTimeout = value;
            }
        }

        public override int ReceivedBytesThreshold
        {
            get
            {
                return m_port.ReceivedBytesThreshold;
            }
            set
            {
                m_port.ReceivedBytesThreshold = value;
            }
        }

        public override bool RTS
        {
            get
            {
                return m_port.RTS;
            }
            set
            {
                m_port.RTS = value;
            }
        }

        public override StopBits StopBits
        {
            get
            {
                return m_port.StopBits;
            }
            set
            {
                m_port.StopBits = value;
            }
        }

        public override int WriteBufferSize
        {
            get
            {
                return m_port.WriteBufferSize;
            }
            set
            {
                m_port.WriteBufferSize = value;
            }
        }

        public override int WriteTimeout
        {
            get
            {
                return m_port.WriteTimeout;
            }
            set
            {
                m_port.WriteTimeout = value;
            }
        }
    }
}
