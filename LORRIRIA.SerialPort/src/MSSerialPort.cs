/*
 * Adapts System.IO.Ports.SerialPort to the CustomSerialPort base. The constructor sets fixed
 * defaults and forwards the port's data, error and pin events to the base raise methods,
 * translating their event types. Line settings are translated both ways between the two enum
 * families. The getters overwrite any unmapped value on the port itself, and the setters reject
 * unmapped values with ArgumentOutOfRangeException. Reads, writes, buffer and pin access all take
 * m_lock, so a Read waiting for its timeout holds up a Write on another thread, while Open, Close
 * and IsOpen take no lock.
 */
using System;

using IO = System.IO.Ports;

namespace LORRIRIA.SerialPort
{
	/// <summary>
	/// Wraps a System.IO.Ports.SerialPort behind CustomSerialPort, mapping its enums to the LORRIRIA
	/// ones and guarding most member access with a single lock.
	/// </summary>
	public sealed class MSSerialPort : CustomSerialPort
	{
		//
		// MEMBERS ////////////////////////////////////////////////////////////////
		//
		private IO.SerialPort m_port = new IO.SerialPort();

		/// <summary>
		/// Single monitor for m_port and m_txBuffer1; it is re-entrant, so WriteByte can call Write
		/// while already holding it.
		/// </summary>
		private Object m_lock = new Object();

		/// <summary>
		/// One-byte scratch buffer shared by every WriteByte call, so it is only written while
		/// m_lock is held.
		/// </summary>
		private Byte[] m_txBuffer1 = new Byte[1];

		//
		// CONSTRUCTORS ///////////////////////////////////////////////////////////
		//
		public MSSerialPort()
		{
			// Defaults give COM1 at 19200 baud, 8 data bits, no parity, one stop bit and no
			// handshake; timeouts and buffer sizes come from the base class constants.
			m_port.PortName = "COM1";
			m_port.BaudRate = 19200;
			m_port.DataBits = 8;
			m_port.Parity = IO.Parity.None;
			m_port.StopBits = IO.StopBits.One;
			// A threshold of 1 raises DataReceived as soon as any byte arrives. Mono lacks this
			// setter and ParityReplace's (NotImplementedException); there they are skipped.
			try { m_port.ReceivedBytesThreshold = 1; } catch (NotImplementedException) { }
			m_port.ReadTimeout = DefaultReadTimeout;
			m_port.WriteTimeout = DefaultWriteTimeout;
			m_port.ReadBufferSize = DefaultReadBufferSize;
			m_port.WriteBufferSize = DefaultWriteBufferSize;
			try { m_port.ParityReplace = 0; } catch (NotImplementedException) { }
			m_port.Handshake = IO.Handshake.None;
			// Handlers are attached once here and stay attached across Open and Close;
			// System.IO.Ports raises these events on a secondary thread, not the caller's.
			m_port.DataReceived += this.OnPort_DataReceived;
			m_port.ErrorReceived += this.OnPort_ErrorReceived;
			m_port.PinChanged += this.OnPort_PinChanged;
		}

		//
		// EVENTS /////////////////////////////////////////////////////////////////
		//
		private void OnPort_DataReceived(Object sender, IO.SerialDataReceivedEventArgs e)
		{
			// The library's data-received args carry nothing, so whether the port reported
			// characters or an end-of-file byte is dropped; subscribers read BytesToRead to see
			// what arrived.
			this.OnSerialDataReceived(new LORRIRIA.SerialPort.SerialDataReceivedEventArgs());
		}

		private void OnPort_ErrorReceived(Object sender, IO.SerialErrorReceivedEventArgs e)
		{
			this.OnSerialErrorReceived(new LORRIRIA.SerialPort.SerialErrorReceivedEventArgs(GetSerialError(e.EventType)));
		}

		private void OnPort_PinChanged(Object sender, IO.SerialPinChangedEventArgs e)
		{
			this.OnSerialPinChanged(new LORRIRIA.SerialPort.SerialPinChangedEventArgs(GetSerialPinChange(e.EventType)));
		}

		//
		// METHODS ////////////////////////////////////////////////////////////////
		//
		private LORRIRIA.SerialPort.DataBits GetDataBits()
		{
			lock (m_lock)
			{
				// Reading this property can change the port: any count outside 5 to 8 is written
				// back as 8 before Eight is returned.
				switch (m_port.DataBits)
				{
					case 5: return LORRIRIA.SerialPort.DataBits.Five;
					case 6: return LORRIRIA.SerialPort.DataBits.Six;
					case 7: return LORRIRIA.SerialPort.DataBits.Seven;
					case 8: return LORRIRIA.SerialPort.DataBits.Eight;
					default:
						m_port.DataBits = 8;
						return LORRIRIA.SerialPort.DataBits.Eight;
				}
			}
		}

		private LORRIRIA.SerialPort.Handshake GetHandshake()
		{
			lock (m_lock)
			{
				switch (m_port.Handshake)
				{
					case IO.Handshake.None: return LORRIRIA.SerialPort.Handshake.None;
					case IO.Handshake.XOnXOff: return LORRIRIA.SerialPort.Handshake.XOnXOff;
					case IO.Handshake.RequestToSend: return LORRIRIA.SerialPort.Handshake.RTS;
					// RTS combined with XON/XOFF is not represented here, so reading the value
					// resets the port to no handshake.
					default:
						m_port.Handshake = IO.Handshake.None;
						return LORRIRIA.SerialPort.Handshake.None;
				}
			}
		}

		/// <summary>
		/// Same read-and-correct pattern as GetDataBits: an unmapped parity is reset to None on the
		/// port and reported as None.
		/// </summary>
		private LORRIRIA.SerialPort.Parity GetParity()
		{
			lock (m_lock)
			{
				switch (m_port.Parity)
				{
					case IO.Parity.None: return LORRIRIA.SerialPort.Parity.None;
					case IO.Parity.Even: return LORRIRIA.SerialPort.Parity.Even;
					case IO.Parity.Odd: return LORRIRIA.SerialPort.Parity.Odd;
					case IO.Parity.Mark: return LORRIRIA.SerialPort.Parity.Mark;
					case IO.Parity.Space: return LORRIRIA.SerialPort.Parity.Space;
					default:
						m_port.Parity = IO.Parity.None;
						return LORRIRIA.SerialPort.Parity.None;
				}
			}
		}

		/// <summary>
		/// An unmapped stop-bit setting is replaced by One on the port before One is returned.
		/// </summary>
		private LORRIRIA.SerialPort.StopBits GetStopBits()
		{
			lock (m_lock)
			{
				switch (m_port.StopBits)
				{
					case IO.StopBits.None: return LORRIRIA.SerialPort.StopBits.None;
					case IO.StopBits.One: return LORRIRIA.SerialPort.StopBits.One;
					case IO.StopBits.OnePointFive: return LORRIRIA.SerialPort.StopBits.OnePointFive;
					case IO.StopBits.Two: return LORRIRIA.SerialPort.StopBits.Two;
					default:
						m_port.StopBits = IO.StopBits.One;
						return LORRIRIA.SerialPort.StopBits.One;
				}
			}
		}

		/// <summary>
		/// CheckClosed runs before the lock is taken; an unmapped enum throws before the port is
		/// touched, so the previous data-bit count stays in place.
		/// </summary>
		private void SetDataBits(LORRIRIA.SerialPort.DataBits value)
		{
			CheckClosed();
			lock (m_lock)
			{
				switch (value)
				{
					case LORRIRIA.SerialPort.DataBits.Five: m_port.DataBits = 5; break;
					case LORRIRIA.SerialPort.DataBits.Six: m_port.DataBits = 6; break;
					case LORRIRIA.SerialPort.DataBits.Seven: m_port.DataBits = 7; break;
					case LORRIRIA.SerialPort.DataBits.Eight: m_port.DataBits = 8; break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// Unlike the data-bit, parity and stop-bit setters, this one does not call CheckClosed and
		/// writes to the port whatever its state.
		/// </summary>
		private void SetHandshake(LORRIRIA.SerialPort.Handshake value)
		{
			lock (m_lock)
			{
				switch (value)
				{
					case LORRIRIA.SerialPort.Handshake.None: m_port.Handshake = IO.Handshake.None; break;
					case LORRIRIA.SerialPort.Handshake.XOnXOff: m_port.Handshake = IO.Handshake.XOnXOff; break;
					case LORRIRIA.SerialPort.Handshake.RTS: m_port.Handshake = IO.Handshake.RequestToSend; break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		private void SetParity(LORRIRIA.SerialPort.Parity value)
		{
			CheckClosed();
			lock (m_lock)
			{
				switch (value)
				{
					case LORRIRIA.SerialPort.Parity.None: m_port.Parity = IO.Parity.None; break;
					case LORRIRIA.SerialPort.Parity.Even: m_port.Parity = IO.Parity.Even; break;
					case LORRIRIA.SerialPort.Parity.Odd: m_port.Parity = IO.Parity.Odd; break;
					case LORRIRIA.SerialPort.Parity.Mark: m_port.Parity = IO.Parity.Mark; break;
					case LORRIRIA.SerialPort.Parity.Space: m_port.Parity = IO.Parity.Space; break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		private void SetStopBits(LORRIRIA.SerialPort.StopBits value)
		{
			CheckClosed();
			lock (m_lock)
			{
				switch (value)
				{
					case LORRIRIA.SerialPort.StopBits.None: m_port.StopBits = IO.StopBits.None; break;
					case LORRIRIA.SerialPort.StopBits.One: m_port.StopBits = IO.StopBits.One; break;
					case LORRIRIA.SerialPort.StopBits.OnePointFive: m_port.StopBits = IO.StopBits.OnePointFive; break;
					case LORRIRIA.SerialPort.StopBits.Two: m_port.StopBits = IO.StopBits.Two; break;
					default:
						throw new ArgumentOutOfRangeException();
				}
			}
		}

		/// <summary>
		/// Counts bytes already held in the driver's receive buffer; it does not wait for more.
		/// </summary>
		public override int BytesToRead { get { lock (m_lock) return m_port.BytesToRead; } }

		/// <summary>
		/// The IsOpen check makes repeated Close calls do nothing.
		/// </summary>
		public override void Close()
		{
			if (m_port.IsOpen) m_port.Close();
		}

		public override void DiscardInBuffer()
		{
			lock (m_lock) m_port.DiscardInBuffer();
		}

		/// <summary>
		/// Closing first turns Open on an already open port into a reopen, since System.IO.Ports
		/// throws InvalidOperationException when Open is called on an open port.
		/// </summary>
		public override void Open()
		{
			Close();
			m_port.Open();
		}

		public override Int32 Read(Byte[] buffer, Int32 count)
		{
			// Always fills from offset 0 and returns how many bytes were actually read, which can
			// be fewer than count; the lock is held for the whole wait up to ReadTimeout.
			lock (m_lock) return m_port.Read(buffer, 0, count);
		}

		public override Byte ReadByte()
		{
			// The int returned by the port is narrowed to a byte by the cast.
			lock (m_lock) return (Byte)m_port.ReadByte();
		}

		public override void Write(Byte[] buffer, Int32 count)
		{
			lock (m_lock) m_port.Write(buffer, 0, count);
		}

		public override void WriteByte(Byte value)
		{
			lock (m_lock)
			{
				// Example: WriteByte(0x41) stores 0x41 in the shared buffer, then Write sends that
				// one byte, re-entering m_lock on the same thread.
				m_txBuffer1[0] = value;
				this.Write(m_txBuffer1, 1);
			}
		}

		//
		// PROPERTIES /////////////////////////////////////////////////////////////
		//
		public override LORRIRIA.SerialPort.BaudRate BaudRate { get { lock (m_lock) return (LORRIRIA.SerialPort.BaudRate)m_port.BaudRate; } set { this.CheckClosed(); lock (m_lock)m_port.BaudRate = (Int32)value; } }

		public override LORRIRIA.SerialPort.DataBits DataBits { get { return GetDataBits(); } set { SetDataBits(value); } }

		public override LORRIRIA.SerialPort.Handshake Handshake { get { return GetHandshake(); } set { SetHandshake(value); } }

		/// <summary>
		/// Read without the lock, straight from the port.
		/// </summary>
		public override Boolean IsOpen { get { return m_port.IsOpen; } }

		public override LORRIRIA.SerialPort.Parity Parity { get { return GetParity(); } set { SetParity(value); } }

		public override String PortName { get { lock (m_lock) return m_port.PortName; } set { this.CheckClosed(); lock (m_lock) m_port.PortName = value; } }

		public override Int32 ReadBufferSize { get { lock (m_lock) return m_port.ReadBufferSize; } set { lock (m_lock) m_port.ReadBufferSize = value; } }

		public override Int32 ReadTimeout { get { lock (m_lock) return m_port.ReadTimeout; } set { lock (m_lock) m_port.ReadTimeout = value; } }

		/// <summary>
		/// Where the setter throws NotImplementedException the new value is silently dropped, and
		/// the getter keeps returning whatever the port holds.
		/// </summary>
		public override Int32 ReceivedBytesThreshold { get { lock (m_lock) return m_port.ReceivedBytesThreshold; } set { lock (m_lock) try { m_port.ReceivedBytesThreshold = value; } catch (NotImplementedException) { } } }

		public override LORRIRIA.SerialPort.StopBits StopBits { get { return GetStopBits(); } set { SetStopBits(value); } }

		public override Int32 WriteBufferSize { get { lock (m_lock) return m_port.WriteBufferSize; } set { lock (m_lock) m_port.WriteBufferSize = value; } }

		public override Int32 WriteTimeout { get { lock (m_lock) return m_port.WriteTimeout; } set { lock (m_lock) m_port.WriteTimeout = value; } }

		/// <summary>
		/// DCD, CTS and DSR are modem input lines driven by the other end, so they are read-only;
		/// DCD maps to the library's CDHolding.
		/// </summary>
		public override Boolean DCD { get { lock (m_lock) return m_port.CDHolding; } }

		public override Boolean CTS { get { lock (m_lock) return m_port.CtsHolding; } }

		public override Boolean DSR { get { lock (m_lock) return m_port.DsrHolding; } }

		/// <summary>
		/// DTR is an output line this side drives; the setter changes it immediately if the port is
		/// open.
		/// </summary>
		public override Boolean DTR
		{
			get
			{
				lock (m_lock) return m_port.DtrEnable;
			}
			set
			{
				lock (m_lock) m_port.DtrEnable = value;
			}
		}

		/// <summary>
		/// With Handshake set to RTS the library drives this line itself and throws
		/// InvalidOperationException when RtsEnable is read or set.
		/// </summary>
		public override Boolean RTS
		{
			get
			{
				lock (m_lock) return m_port.RtsEnable;
			}
			set
			{
				lock (m_lock) m_port.RtsEnable = value;
			}
		}
	}
}
