/*
 * Implements CustomPort on top of a framework SerialPort held in m_port. Each member translates
 * between the project's own enums and the framework's. Most reads and writes of m_port run inside
 * m_lock, so callers on different threads do not interleave calls on it. The framework's
 * DataReceived, ErrorReceived and PinChanged events are caught by private handlers and raised
 * again through the base class's On methods with this project's own event arguments. The
 * constructor leaves a closed port set to COM1, 19200 baud, eight data bits, no parity, one stop
 * bit, no handshake and 500 ms timeouts.
 */
namespace FirmwareUpdate
{
	using System;
	using System.IO.Ports;

	/// <summary>
	/// Summary description for MSCOMPort.
	/// </summary>
	public sealed class MSCOMPort: CustomPort
	{
		#region Variables
			private System.IO.Ports.SerialPort m_port = new System.IO.Ports.SerialPort();
			/// <summary>
			/// Serialises access to m_port; WriteByte holds it while filling m_txBuffer1 and takes
			/// it again inside Write, which works because C# locks are reentrant on the same
			/// thread.
			/// </summary>
			private object m_lock = new object();
			/// <summary>
			/// One-byte scratch buffer reused by every WriteByte call, so it is only touched while
			/// m_lock is held.
			/// </summary>
			private byte[] m_txBuffer1 = new byte[1];
		#endregion
		#region Constructors
			public MSCOMPort()
			{
				m_port.PortName = "COM1";
				m_port.BaudRate = 19200;
				m_port.DataBits = 8;
				m_port.Parity = System.IO.Ports.Parity.None;
				m_port.StopBits = System.IO.Ports.StopBits.One;
				// A threshold of one raises DataReceived as soon as any byte arrives. Mono lacks this
				// setter and ParityReplace's (NotImplementedException); there they are skipped.
				try { m_port.ReceivedBytesThreshold = 1; } catch (NotImplementedException) { }
				// The timeouts match the base class defaults of 500 ms, and the buffer sizes come
				// from its constants.
				m_port.ReadTimeout = 500;
				m_port.WriteTimeout = 500;
				m_port.ReadBufferSize = DefaultReadBufferSize;
				m_port.WriteBufferSize = DefaultWriteBufferSize;
				try { m_port.ParityReplace = 0; } catch (NotImplementedException) { }
				m_port.Handshake = System.IO.Ports.Handshake.None;
				// The handlers are attached once here and never removed, so they stay in place
				// across every Close and Open.
				m_port.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(OnPort_DataReceived);
				m_port.ErrorReceived += new System.IO.Ports.SerialErrorReceivedEventHandler(OnPort_ErrorReceived);
				m_port.PinChanged += new System.IO.Ports.SerialPinChangedEventHandler(OnPort_PinChanged);
			}
		#endregion
		#region Properties
			#region Public
				public override int BytesToRead
				{
					get
					{
						int btr;

						lock(m_lock)
						{
							btr = m_port.BytesToRead;
						}
						return btr;
					}
				}
			#endregion
		#endregion
		#region Event Methods
			/// <summary>
			/// The framework's event type is dropped, and subscribers get empty arguments and can
			/// check BytesToRead. SerialPort raises this event on a secondary thread, so
			/// DataReceived handlers run there too.
			/// </summary>
			private void OnPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
			{
				OnSerialDataReceived(new SerialDataReceivedEventArgs());
			}
			private void OnPort_ErrorReceived(object sender, System.IO.Ports.SerialErrorReceivedEventArgs e)
			{
				// GetSerialError casts the framework error code to the local enum by its numeric
				// value.
				OnSerialErrorReceived(new SerialErrorReceivedEventArgs(GetSerialError(e.EventType)));
			}
			private void OnPort_PinChanged(object sender, System.IO.Ports.SerialPinChangedEventArgs e)
			{
				OnSerialPinChanged(new SerialPinChangedEventArgs(this.GetSerialPinChange(e.EventType)));
			}
		#endregion
		#region Property Get/Set
			#region Private
				/// <summary>
				/// This getter can change the port: any width outside 5 to 8 is written back as 8
				/// and reported as Eight.
				/// </summary>
				private DataBits GetDataBits()
				{
					lock(m_lock)
					{
						switch(m_port.DataBits)
						{
							case 5:
							{
								return DataBits.Five;
							}
							case 6:
							{
								return DataBits.Six;
							}
							case 7:
							{
								return DataBits.Seven;
							}
							case 8:
							{
								return DataBits.Eight;
							}
							default:
							{
								m_port.DataBits = 8;
								return DataBits.Eight;
							}
						}
					}
				}
				/// <summary>
				/// None, XOnXOff and RequestToSend (RTS) are mapped. Any other handshake is replaced
				/// with None on the port when read.
				/// </summary>
				private Handshake GetHandshake()
				{
					lock(m_lock)
					{
						switch(m_port.Handshake)
						{
							case System.IO.Ports.Handshake.None:
							{
								return Handshake.None;
							}
							case System.IO.Ports.Handshake.XOnXOff:
							{
								return Handshake.XOnXOff;
							}
							case System.IO.Ports.Handshake.RequestToSend:
							{
								return Handshake.RTS;
							}
							default:
							{
								m_port.Handshake = System.IO.Ports.Handshake.None;
								return Handshake.None;
							}
						}
					}
				}
				/// <summary>
				/// All five framework parity values map one to one; anything else is reset to None
				/// on the port before being returned.
				/// </summary>
				private Parity GetParity()
				{
					lock(m_lock)
					{
						switch(m_port.Parity)
						{
							case System.IO.Ports.Parity.None:
							{
								return Parity.None;
							}
							case System.IO.Ports.Parity.Even:
							{
								return Parity.Even;
							}
							case System.IO.Ports.Parity.Odd:
							{
								return Parity.Odd;
							}
							case System.IO.Ports.Parity.Mark:
							{
								return Parity.Mark;
							}
							case System.IO.Ports.Parity.Space:
							{
								return Parity.Space;
							}
							default:
							{
								m_port.Parity = System.IO.Ports.Parity.None;
								return Parity.None;
							}
						}
					}			
				}
				/// <summary>
				/// Same pattern for stop bits: an unmapped value is written back to the port as
				/// One.
				/// </summary>
				private StopBits GetStopBits()
				{
					lock(m_lock)
					{
						switch(m_port.StopBits)
						{
							case System.IO.Ports.StopBits.None:
							{
								return StopBits.None;
							}
							case System.IO.Ports.StopBits.One:
							{
								return StopBits.One;
							}
							case System.IO.Ports.StopBits.OnePointFive:
							{
								return StopBits.OnePointFive;
							}
							case System.IO.Ports.StopBits.Two:
							{
								return StopBits.Two;
							}
							default:
							{
								m_port.StopBits = System.IO.Ports.StopBits.One;
								return StopBits.One;
							}
						}
					}
				}
				/// <summary>
				/// CheckClosed runs before the lock, so on an open port it throws
				/// InvalidOperationException and the data bits stay as they were. For example,
				/// DataBits.Seven sets 7, while a value cast from an int outside the enum throws
				/// ArgumentOutOfRangeException.
				/// </summary>
				private void SetDataBits(DataBits value)
				{
					CheckClosed();

					lock(m_lock)
					{
						switch(value)
						{
							case DataBits.Five:
							{
								m_port.DataBits = 5;
								break;
							}
							case DataBits.Six:
							{
								m_port.DataBits = 6;
								break;
							}
							case DataBits.Seven:
							{
								m_port.DataBits = 7;
								break;
							}
							case DataBits.Eight:
							{
								m_port.DataBits = 8;
								break;
							}
							default:
							{
								throw new ArgumentOutOfRangeException();
							}
						}
					}
				}
				/// <summary>
				/// Unlike the other enum setters, this one has no CheckClosed, so the handshake can
				/// be changed while the port is open.
				/// </summary>
				private void SetHandshake(Handshake value)
				{
					lock(m_lock)
					{
						switch(value)
						{
							case Handshake.None:
							{
								m_port.Handshake = System.IO.Ports.Handshake.None;
								break;
							}
							case Handshake.XOnXOff:
							{
								m_port.Handshake = System.IO.Ports.Handshake.XOnXOff;
								break;
							}
							case Handshake.RTS:
							{
								m_port.Handshake = System.IO.Ports.Handshake.RequestToSend;
								break;
							}
							default:
							{
								throw new ArgumentOutOfRangeException();
							}
						}
					}
				}
				/// <summary>
				/// Requires a closed port like SetDataBits; each of the five members maps to the
				/// framework value of the same name, and anything else throws.
				/// </summary>
				private void SetParity(Parity value)
				{
					CheckClosed();

					lock(m_lock)
					{
						switch(value)
						{
							case Parity.None:
							{
								m_port.Parity = System.IO.Ports.Parity.None;
								break;
							}
							case Parity.Even:
							{
								m_port.Parity = System.IO.Ports.Parity.Even;
								break;
							}
							case Parity.Odd:
							{
								m_port.Parity = System.IO.Ports.Parity.Odd;
								break;
							}
							case Parity.Mark:
							{
								m_port.Parity = System.IO.Ports.Parity.Mark;
								break;
							}
							case Parity.Space:
							{
								m_port.Parity = System.IO.Ports.Parity.Space;
								break;
							}
							default:
							{
								throw new ArgumentOutOfRangeException();
							}
						}
					}
				}
				/// <summary>
				/// Requires a closed port; the four members map by name, and anything else throws.
				/// </summary>
				private void SetStopBits(StopBits value)
				{
					CheckClosed();

					lock(m_lock)
					{
						switch(value)
						{
							case StopBits.None:
							{
								m_port.StopBits = System.IO.Ports.StopBits.None;
								break;
							}
							case StopBits.One:
							{
								m_port.StopBits = System.IO.Ports.StopBits.One;
								break;
							}
							case StopBits.OnePointFive:
							{
								m_port.StopBits = System.IO.Ports.StopBits.OnePointFive;
								break;
							}
							case StopBits.Two:
							{
								m_port.StopBits = System.IO.Ports.StopBits.Two;
								break;
							}
							default:
							{
								throw new ArgumentOutOfRangeException();
							}
						}
					}
				}
			#endregion
		#endregion
		#region CustomPort Implementation
			#region Public Methods
				/// <summary>
				/// The IsOpen check makes Close do nothing on a closed port, so Dispose, the
				/// finalizer and Open can call it whether or not the port is open.
				/// </summary>
				public override void Close()
				{
					if(m_port.IsOpen)
					{
						m_port.Close();
					}
				}
				public override void DiscardInBuffer()
				{
					lock(m_lock)
					{
						m_port.DiscardInBuffer();
					}
				}
				/// <summary>
				/// Closing first means Open on an already open port closes it and opens it again
				/// with the current settings.
				/// </summary>
				public override void Open()
				{
					Close();
					m_port.Open();
				}
				public override int Read(byte[] buffer, int count)
				{
					int read;

					lock(m_lock)
					{
						// Reading always starts at index 0 of the buffer. The return value is the
						// number of bytes actually read, which can be fewer than count, and a read
						// that gets no data within ReadTimeout throws TimeoutException from
						// SerialPort.
						read = m_port.Read(buffer, 0, count);
					}
					return read;
				}
				public override byte ReadByte()
				{
					byte b;

					lock(m_lock)
					{
						// SerialPort.ReadByte returns an int, which is narrowed here to one byte.
						b = (byte) m_port.ReadByte();
					}
					return b;
				}
				public override void Write(byte[] buffer, int count)
				{
					lock(m_lock)
					{
						m_port.Write(buffer, 0, count);
					}
				}
				public override void Write(byte[] buffer, int offset, int count)
				{
					lock(m_lock)
					{
						m_port.Write(buffer, offset, count);
					}
				}
				public override void WriteByte(byte value)
				{
					lock(m_lock)
					{
						// Filling the shared buffer and writing it under one hold of m_lock keeps
						// a second thread from overwriting the byte before it is sent.
						m_txBuffer1[0] = value;
						this.Write(m_txBuffer1, 1);
					}
				}
			#endregion
			#region Properties
				#region Public
					public override BaudRate BaudRate
					{
						get
						{
							BaudRate baud;

							lock(m_lock)
							{
								// The enum cast keeps the number, so BaudRate members must equal
								// their bit rates: a member valued 19200 means 19200 baud. A rate
								// with no matching member still casts to an unnamed BaudRate
								// value.
								baud = (BaudRate) m_port.BaudRate;
							}
							return baud;
						}
						set
						{
							CheckClosed();

							lock(m_lock)
							{
								m_port.BaudRate = (int) value;
							}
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
							string name;

							lock(m_lock)
							{
								name = m_port.PortName;
							}
							return name;
						}
						set
						{
							// This check means Open(string) on an open port throws here, before
							// the name changes.
							CheckClosed();

							lock(m_lock)
							{
								m_port.PortName = value;
							}
						}
					}
					public override int ReadBufferSize	
					{
						get
						{
							int size;

							lock(m_lock)
							{
								size = m_port.ReadBufferSize;
							}
							return size;
						}
						set
						{

							lock(m_lock)
							{
								m_port.ReadBufferSize = value;
							}
						}
					}
					public override int ReadTimeout
					{
						get
						{
							int timeout;

							lock(m_lock)
							{
								timeout = m_port.ReadTimeout;
							}
							return timeout;
						}
						set
						{
							lock(m_lock)
							{
								m_port.ReadTimeout = value;
							}
						}
					}
					public override int ReceivedBytesThreshold
					{
						get
						{
							int thres;

							lock(m_lock)
							{
								thres = m_port.ReceivedBytesThreshold;
							}
							return thres;
						}
						set
						{
							lock(m_lock)
							{
								// On runtimes without this setter, the exception is swallowed and
								// the new value is ignored, so the getter keeps returning the old
								// threshold.
								try { m_port.ReceivedBytesThreshold = value; } catch (NotImplementedException) { }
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
							int size;

							lock(m_lock)
							{
								size = m_port.WriteBufferSize;
							}
							return size;
						}
						set
						{
							lock(m_lock)
							{
								m_port.WriteBufferSize = value;
							}
						}
					}
					public override int WriteTimeout
					{
						get
						{
							int timeout;

							lock(m_lock)
							{
								timeout = m_port.WriteTimeout;
							}
							return timeout;
						}
						set
						{
							lock(m_lock)
							{
								m_port.WriteTimeout = value;
							}
						}
					}
				#endregion
				#region Read-Only
					public override bool DCD
					{
						get
						{
							bool dcd;

							lock(m_lock)
							{
								// DCD is read from the framework's carrier-detect state,
								// CDHolding.
								dcd = m_port.CDHolding;
							}
							return dcd;
						}
					}
					public override bool CTS
					{
						get
						{
							bool cts;

							lock(m_lock)
							{
								cts = m_port.CtsHolding;
							}
							return cts;
						}
					}
					public override bool DSR
					{
						get
						{
							bool dsr;

							lock(m_lock)
							{
								dsr = m_port.DsrHolding;
							}
							return dsr;
						}
					}
					public override bool DTR
					{
						get
						{
							bool dtr;

							lock(m_lock)
							{
								dtr = m_port.DtrEnable;
							}
							return dtr;
						}
						set
						{
							lock(m_lock)
							{
								// DTR and RTS have no CheckClosed, so they can be switched while
								// the port is open.
								m_port.DtrEnable = value;
							}
						}
					}
					public override bool RTS
					{
						get
						{
							bool rts;

							lock(m_lock)
							{
								rts = m_port.RtsEnable;
							}
							return rts;
						}
						set
						{
							lock(m_lock)
							{
								m_port.RtsEnable = value;
							}
						}
					}
				#endregion
			#endregion
		#endregion
	}
}
