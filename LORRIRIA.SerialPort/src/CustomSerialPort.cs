/*
 * Defines the abstract contract for a serial port. Derived classes supply opening, closing,
 * reading, writing and every line setting. The base class adds event plumbing, state and argument
 * checks, disposal, and helpers built only on the abstract members. Derived classes raise
 * DataReceived, ErrorReceived and PinChanged through the protected On methods, convert
 * System.IO.Ports enum values with the Get casts, and guard operations with CheckOpen, CheckClosed
 * and CheckTimeout. Open(string) and CopySettings work with any implementation because they go
 * only through the abstract properties and methods.
 */
using System;

using SerialPortStd = System.IO.Ports.SerialPort;

namespace LORRIRIA.SerialPort
{
    /// <summary>
    /// Carries no payload; the event only signals that data arrived.
    /// </summary>
    public class SerialDataReceivedEventArgs : EventArgs
    {
        public SerialDataReceivedEventArgs()
            : base()
        {
        }
    }

    public class SerialErrorReceivedEventArgs : EventArgs
    {
        SerialError m_serialError;
        public SerialErrorReceivedEventArgs(SerialError serialError)
            : base()
        {
            m_serialError = serialError;
        }

        public SerialError Error { get { return m_serialError; } }
    }

    public class SerialPinChangedEventArgs : EventArgs
    {
        SerialPinChange m_pinChange;
        public SerialPinChangedEventArgs(SerialPinChange pinChange)
            : base()
        {
            m_pinChange = pinChange;
        }

        public SerialPinChange PinChange { get { return m_pinChange; } }
    }

    public abstract class CustomSerialPort : IDisposable
    {
        #region constants
        /// <summary>
        /// XON (DC1) and XOFF (DC3) are the standard ASCII software flow-control bytes, made
        /// available to derived classes.
        /// </summary>
        protected const byte XON = 0x11;
        protected const byte XOFF = 0x13;

        /// <summary>
        /// Equal to SerialPort.InfiniteTimeout, which is -1, so CheckTimeout accepts it as the one
        /// permitted negative value.
        /// </summary>
        public const int InfiniteTimeout = SerialPortStd.InfiniteTimeout;

        public const int DefaultReadTimeout = 500;
        public const int DefaultWriteTimeout = 500;

        public const int DefaultReadBufferSize = 4096;
        public const int DefaultWriteBufferSize = 2048;
        #endregion

        #region events
        public event SerialDataReceivedEventHandler DataReceived;
        public event SerialErrorReceivedEventHandler ErrorReceived;
        public event SerialPinChangedEventHandler PinChanged;
        #endregion

        #region public abstract members
        public abstract void Close();
        public abstract void DiscardInBuffer();
        public abstract void Open();
        public abstract int Read(byte[] buffer, int count);
        public abstract byte ReadByte();
        public abstract void Write(byte[] buffer, int count);
        public abstract void WriteByte(byte value);

        public abstract BaudRate BaudRate { get; set; }

        public abstract int BytesToRead { get; }

        public abstract bool CTS { get; }

        public abstract DataBits DataBits { get; set; }

        public abstract bool DCD { get; }

        public abstract bool DSR { get; }

        public abstract bool DTR { get; set; }

        public abstract Handshake Handshake { get; set; }

        public abstract bool IsOpen { get; }

        public abstract Parity Parity { get; set; }

        public abstract string PortName { get; set; }

        public abstract int ReadBufferSize { get; set; }

        public abstract int ReadTimeout { get; set; }

        public abstract int ReceivedBytesThreshold { get; set; }

        public abstract bool RTS { get; set; }

        public abstract StopBits StopBits { get; set; }

        public abstract int WriteBufferSize { get; set; }

        public abstract int WriteTimeout { get; set; }
        #endregion

        #region IDisposable
        bool m_disposed = false;

        public CustomSerialPort()
        { }

        /// <summary>
        /// Closes the port when the object is collected without Dispose having run. Dispose
        /// suppresses this finalizer after it has closed the port.
        /// </summary>
        ~CustomSerialPort()
        {
            Close();
        }

        /// <summary>
        /// m_disposed makes repeat calls return at once, so Close runs only on the first successful
        /// call. The flag and SuppressFinalize come after Close, so if Close throws, the object
        /// stays undisposed and the finalizer stays registered.
        /// </summary>
        public virtual void Dispose()
        {
            if (m_disposed)
                return;

            Close();
            GC.SuppressFinalize(this);

            m_disposed = true;
        }

        void IDisposable.Dispose()
        {
            Dispose();
        }
        #endregion
        #region methods

        /// <summary>
        /// Both converters are plain numeric casts, so each System.IO.Ports value maps to the local
        /// enum member with the same underlying number.
        /// </summary>
        protected SerialError GetSerialError(System.IO.Ports.SerialError error)
        {
            return (SerialError)error;
        }

        protected SerialPinChange GetSerialPinChange(System.IO.Ports.SerialPinChange pinChange)
        {
            return (SerialPinChange)pinChange;
        }

        /// <summary>
        /// CheckOpen and CheckClosed rely on the derived IsOpen and throw InvalidOperationException
        /// when the port is in the wrong state.
        /// </summary>
        protected void CheckOpen()
        {
            if (!IsOpen)
                throw new InvalidOperationException("The requested operation cannot be performed while the port is closed.");
        }

        protected void CheckClosed()
        {
            if (IsOpen)
                throw new InvalidOperationException("The requested operation cannot be performed while the port is open.");
        }

        /// <summary>
        /// Accepts 0 and above, or InfiniteTimeout. For example, 500 and -1 pass, while -2 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected void CheckTimeout(int value)
        {
            if (!(value >= 0 || value == InfiniteTimeout))
                throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Does nothing when there are no subscribers. Handlers run synchronously on whichever
        /// thread the derived class calls from, and the same holds for the two raisers below.
        /// </summary>
        protected void OnSerialDataReceived(SerialDataReceivedEventArgs e)
        {
            if (DataReceived != null)
                DataReceived(this, e);
        }

        protected void OnSerialErrorReceived(SerialErrorReceivedEventArgs e)
        {
            if (ErrorReceived != null)
                ErrorReceived(this, e);
        }

        protected void OnSerialPinChanged(SerialPinChangedEventArgs e)
        {
            if (PinChanged != null)
                PinChanged(this, e);
        }
        #endregion
        #region public methods
        /// <summary>
        /// Assigns PortName before calling Open, so the abstract Open acts on the given name.
        /// </summary>
        public void Open(string portName)
        {
            PortName = portName;
            Open();
        }

        /// <summary>
        /// Copies the settings through the setters in this order, so each implementation's own
        /// validation applies. If a setter throws, the settings assigned before it stay changed.
        /// DTR and RTS are not copied.
        /// </summary>
        public void CopySettings(CustomSerialPort port)
        {
            PortName = port.PortName;
            BaudRate = port.BaudRate;
            DataBits = port.DataBits;
            Parity = port.Parity;
            StopBits = port.StopBits;
            Handshake = port.Handshake;
            ReceivedBytesThreshold = port.ReceivedBytesThreshold;
            ReadBufferSize = port.ReadBufferSize;
            ReadTimeout = port.ReadTimeout;
            WriteBufferSize = port.WriteBufferSize;
            WriteTimeout = port.WriteTimeout;
        }
        #endregion
    }
}
