/*
 * Defines an abstract serial port. Subclasses supply opening, closing, byte reads and writes, and
 * the line settings. The base class adds state checks, timeout validation, event raising and
 * dispose handling on top of them. A subclass forwards its device events through the protected On
 * methods, which raise DataReceived, ErrorReceived and PinChanged with the port as sender.
 * CheckOpen and CheckClosed rest on the subclass's IsOpen. CopySettings and Open(string) work only
 * through the abstract setters, so what they do on an open port depends on what each subclass
 * setter enforces. Dispose and the finalizer both end in Close.
 */
namespace FirmwareUpdate
{
	using System;
	using System.IO.Ports;

    /// <summary>
    /// Summary description for CustomPort.
    /// </summary>
    public abstract class CustomPort: IDisposable
    {
        #region Constants
			protected const byte XON = 0x11;
			protected const byte XOFF = 0x13;

			/// <summary>
			/// -1 means a timeout with no limit, and CheckTimeout accepts it as the single allowed
			/// negative value.
			/// </summary>
			public const int InfiniteTimeout = -1;
			public const int DefaultReadTimeout = 500;
			public const int DefaultWriteTimeout = 500;
			public const int DefaultReadBufferSize = 4096;
			public const int DefaultWriteBufferSize = 2048;
		#endregion
		#region Events
			public event SerialDataReceivedEventHandler DataReceived;

			public event SerialErrorReceivedEventHandler ErrorReceived;

			public event SerialPinChangedEventHandler PinChanged;
        #endregion

		#region Variables
			/// <summary>
			/// Makes repeated Dispose calls return at once; it is set only after Close has
			/// returned.
			/// </summary>
			protected bool m_disposed = false;
		#endregion
		#region Constructors
			public CustomPort()
			{
			}
		#endregion
		#region Finalizer
			~CustomPort()
			{
				// We call close for cleanup
				Close();
			}
		#endregion
		#region Methods
			#region Public
				/// <summary>
				/// Close runs before the finalizer is suppressed and the flag is set, so if Close
				/// throws, the finalizer stays registered and a later Dispose tries again.
				/// </summary>
				public virtual void Dispose()
				{
					// If we're already disposed just skip it
					if(m_disposed)
					{
						return;
					}
					// Close the port which will take care any positive cleanup
					Close();
					System.GC.SuppressFinalize(this);
					m_disposed = true;
				}
				void IDisposable.Dispose()
				{
					this.Dispose();	
				}
				/// <summary>
				/// An enum cast keeps the numeric value, so the local SerialError must number its
				/// members as the framework enum does for the meaning to carry over; the same holds
				/// for GetSerialPinChange.
				/// </summary>
				protected SerialError GetSerialError(System.IO.Ports.SerialError parity)
				{
					return (SerialError) parity;
				}	
				protected SerialPinChange GetSerialPinChange(System.IO.Ports.SerialPinChange parity)
				{
					return (SerialPinChange) parity;
				}
			#endregion
			#region Protected
				protected void CheckOpen()
				{
					if(!IsOpen)
					{
						throw new InvalidOperationException("The requested operation cannot be performed while the port is closed.");
					}
				}			
				protected void CheckClosed()
				{
					if(IsOpen)
					{
						throw new InvalidOperationException("The requested operation cannot be performed while the port is open.");
					}
				}
				/// <summary>
				/// Zero and positive values pass, as does InfiniteTimeout; for example -1 passes
				/// while -5 throws ArgumentOutOfRangeException.
				/// </summary>
				protected void CheckTimeout(int value)
				{
					if(value < 0 && value != InfiniteTimeout)
					{
						throw new ArgumentOutOfRangeException();
					}
				}
				protected void OnSerialDataReceived(SerialDataReceivedEventArgs e)
				{
					if(DataReceived != null)
					{
						DataReceived(this, e);
					}
				}
				protected void OnSerialErrorReceived(SerialErrorReceivedEventArgs e)
				{
					if(ErrorReceived != null)
					{
						ErrorReceived(this, e);
					}
				}
				protected void OnSerialPinChanged(SerialPinChangedEventArgs e)
				{
					if(PinChanged != null)
					{
						PinChanged(this, e);
					}
				}
			#endregion
			#region Abstract
				public abstract void Close();
				public abstract void DiscardInBuffer();
				public abstract void Open();
				public abstract int Read(byte[] buffer, int count);
				public abstract byte ReadByte();
				public abstract void Write(byte[] buffer, int count); 
				public abstract void Write(byte[] buffer, int offset, int count);
				public abstract void WriteByte(byte value);		
			#endregion
			#region Public with Implementation
				/// <summary>
				/// PortName is set before Open, so a subclass whose PortName setter rejects an open
				/// port throws here before any reopen happens.
				/// </summary>
				public void Open(string portName)
				{
					PortName = portName;
					Open();
				}
				/// <summary>
				/// Every value goes through the target's own setters, so a setter that requires a
				/// closed port makes the copy stop part way with the earlier settings already
				/// applied; DTR and RTS are not copied.
				/// </summary>
				public void CopySettings(CustomPort port)
				{
					// This is a copy fuciton that will set the basics of a port with
					// a port passed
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
		#endregion
		#region Properties
			#region Abstract
				public abstract BaudRate BaudRate
				{
					get;
					set;
				}
				public abstract int BytesToRead
				{
					get;
				}
				public abstract bool CTS
				{
					get;
				}
				public abstract DataBits DataBits
				{
					get;
					set;
				}
				public abstract bool DCD
				{
					get;
				}
				public abstract bool DSR
				{
					get;
				}
				public abstract bool DTR
				{
					get;
					set;
				}
				public abstract Handshake Handshake
				{
					get;
					set;
				}
				public abstract bool IsOpen
				{
					get;
				}
				public abstract Parity Parity
				{
					get;
					set;
				}
				public abstract string PortName
				{
					get;
					set;
				}
				public abstract int ReadBufferSize	
				{
					get;
					set;
				}
				public abstract int ReadTimeout
				{
					get;
					set;
				}
				public abstract int ReceivedBytesThreshold
				{
					get;
					set;
				}
				public abstract bool RTS
				{
					get;
					set;
				}
				public abstract StopBits StopBits
				{
					get;
					set;
				}
				public abstract int WriteBufferSize
				{
					get;
					set;
				}
				public abstract int WriteTimeout
				{
					get;
					set;
				}
			#endregion
		#endregion
    }
}
