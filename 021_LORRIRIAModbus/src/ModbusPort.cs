/*
 * Drives a serial Modbus master: each read or write helper builds a request packet, gets the
 * matching response packet from it, and passes both to Transact. Transact clears the receive
 * queue, writes the frame, and lets the response parse bytes from the port's RxQueue, retrying up
 * to MaxRetries extra times. Open copies name, baud rate and parity from m_settings onto
 * m_serialport, and Close tears it down. The protected On* hooks let a subclass react to open,
 * close and each packet outcome. Transact holds m_transactLock, so only one exchange at a time
 * uses the shared receive queue.
 */
using System;
using System.IO.Ports;
using LORRIRIA.Modbus.Packets;

namespace LORRIRIA.Modbus
{
	public class ModbusPort
	{
		/// <summary>
		/// Held for all retry attempts of one Transact call, so another thread's exchange can't
		/// start between retries.
		/// </summary>
		private object				m_transactLock;
		private ModbusSerialPort	m_serialport;
		/// <summary>
		/// Reset before each send in Transact.
		/// </summary>
		private StopWatchTimer		m_charTimer;
		private ModbusPortSettings	m_settings;

		public ModbusPort()
		{
			m_transactLock	= new object();
			m_serialport	= new ModbusSerialPort();
			m_charTimer		= new StopWatchTimer();
			// Goes through the virtual CreateSettings, so a subclass override runs before the
			// subclass constructor body has executed.
			m_settings		= CreateSettings();

            m_charTimer.Start();
		}

		#region Private Methods

		private void CheckPortExists()
		{
		}

		#endregion

		#region Protected Methods

		protected virtual void OnOpened()
		{
		}
		protected virtual void OnClosing()
		{
		}
		protected virtual void OnPacketReceived()
		{
		}
		protected virtual void OnPacketSent()
		{
		}
		protected virtual void OnPacketError()
		{
		}

		#endregion

		#region Public Methods

		public void Close()
		{
			// OnClosing runs while the port is still open, so a subclass can stop its own work
			// first. Any exception from closing the port is swallowed, so Close doesn't throw from
			// that step.
			OnClosing();

			try
			{
				m_serialport.Close();
			}
			catch
			{
			}
		}
		/// <summary>
		/// Factory hook called from the constructor; override it to supply a settings subclass.
		/// </summary>
		protected virtual ModbusPortSettings CreateSettings()
		{
			return new ModbusPortSettings();
		}
		/// <summary>
		/// Probes a port name by opening and closing a fresh System.IO.Ports.SerialPort. Any
		/// exception, such as for a missing or busy port, yields false, and the probe object is
		/// disposed whether or not Open succeeded.
		/// </summary>
		public static bool IsPortAvailable(string portname)
		{
			bool result			= false;
			SerialPort serialport	= null;

			try
			{
				serialport	= new SerialPort(portname);

				serialport.Open();
				result		= serialport.IsOpen;
				serialport.Close();
			}
			catch(Exception)
			{
				result = false;
			}

			if (serialport != null)
				serialport.Dispose();

			return result;
		}

		public bool Open()
		{
			// Closing first lets Open be called repeatedly; on a subclass this also runs OnClosing
			// before the new session.
			Close();

			// Colons are stripped, so a name such as "COM3:" becomes "COM3". Only name, baud rate
			// and parity are copied here; the settings' DataBits and StopBits feed CharTime. An
			// exception from Open is not caught here and reaches the caller.
			m_serialport.PortName		= m_settings.PortName.Replace(":", "");	
			m_serialport.BaudRate		= m_settings.BaudRate;
			m_serialport.Parity			= m_settings.Parity;
			m_serialport.Open();

			// OnOpened fires only on success, which is where a subclass starts its work.
			if (m_serialport.IsOpen)
				OnOpened();

			return m_serialport.IsOpen;
		}
		protected void Reset()
		{
			// Discards buffered received bytes without touching the port itself.
			m_serialport.RxQueue.Clear();
		}
		protected void SendString(string str)
		{
			CheckPortExists();
			System.Text.ASCIIEncoding encoder	= new System.Text.ASCIIEncoding();
			// ASCII encoding turns any non-ASCII character into '?', and CR LF is appended as the
			// line terminator.
			byte[] data							= encoder.GetBytes(str + "\r\n");
			m_serialport.Write(data, 0, data.Length);
		}
		protected void SendPacket(Packet packet)
		{
			CheckPortExists();
			// PacketLength is the packet's write cursor, so only the bytes appended so far, header
			// and CRC included, are sent, not the whole buffer.
			m_serialport.Write(packet.PacketData, 0, packet.PacketLength);
		}
		/// <summary>
		/// Runs one exchange with up to MaxRetries + 1 attempts and leaves the outcome in response.
		/// For MaxRetries 2 the loop sends at most three times, stopping at the first reply without
		/// errors. Failures are reported through response.HasErrors and Error rather than thrown;
		/// exceptions from sending or parsing still propagate out of the lock.
		/// </summary>
		protected void Transact(RequestPacket request, ResponsePacket response)
		{
			CheckPortExists();

			// lock the transact function to prevent it from being called by multiple threads at the same time
			lock(m_transactLock)			
			{
				for(byte attempt = 0 ; attempt <= request.MaxRetries ; attempt++)
				{
					// Emptying the receive queue before every send stops bytes from an earlier or
					// late reply being parsed as this response.
					m_serialport.RxQueue.Clear();
					m_charTimer.Reset();

					SendPacket(request);
					OnPacketSent();

					// A broadcast with no expected reply counts as done once written; response is
					// left untouched.
					if (request.IsBroadcast && !request.HasBroadcastResponse)
						return;

					// Parses into the same response object on every attempt; WaitForResponse
					// resets its cursor and error first.
					response.WaitForResponse(request, m_serialport.RxQueue);

					if(!response.HasErrors)
					{
						OnPacketReceived();
						return;
					}
				}

				// After the last failed attempt, response holds that attempt's error; timeouts are
				// excluded from OnPacketError.
				if(response.HasErrors)
				{
					if(response.Error != ModbusError.ResponseTimeout)
						OnPacketError();
				}
			}
		}
        /// <summary>
        /// Convenience overload that lets the request create its own response type.
        /// </summary>
        protected ResponsePacket Transact(RequestPacket request)
        {
            CheckPortExists();
            ResponsePacket response = request.CreateResponsePacket();
            Transact(request, response);
            return response;
        }
		/// <summary>
		/// Overloads without a slave argument use m_settings.Address, read at call time.
		/// </summary>
		public Packets.ReadCoils.Response ReadCoils(ushort address, ushort quantity)
		{
			return ReadCoils(m_settings.Address, address, quantity);
		}
		public Packets.ReadCoils.Response ReadCoils(byte slave, ushort address, ushort quantity)
		{
			Packets.ReadCoils.Request request	= new Packets.ReadCoils.Request(slave, address, quantity);
			// The cast relies on each request type returning its matching response type from
			// CreateResponsePacket; a mismatch would throw InvalidCastException here.
			Packets.ReadCoils.Response response	= (Packets.ReadCoils.Response)request.CreateResponsePacket();

			Transact(request, response);
			return response;
		}
		public Packets.ReadDiscreteInputs.Response ReadDiscreteInputs(ushort address, ushort quantity)
		{
			return ReadDiscreteInputs(m_settings.Address, address, quantity);
		}
		public Packets.ReadDiscreteInputs.Response ReadDiscreteInputs(byte slave, ushort address, ushort quantity)
		{
			Packets.ReadDiscreteInputs.Request request		= new Packets.ReadDiscreteInputs.Request(slave, address, quantity);
			Packets.ReadDiscreteInputs.Response response	= (Packets.ReadDiscreteInputs.Response)request.CreateResponsePacket();

			Transact(request, response);
			return response;
		}
		public Packets.ReadHoldingRegisters.Response ReadHoldingRegisters(ushort address, ushort quantity)
		{
			return ReadHoldingRegisters(m_settings.Address, address, quantity);
		}
		public Packets.ReadHoldingRegisters.Response ReadHoldingRegisters(byte slave, ushort address, ushort quantity)
		{
			Packets.ReadHoldingRegisters.Request request	= new Packets.ReadHoldingRegisters.Request(slave, address, quantity);
			Packets.ReadHoldingRegisters.Response response	= (Packets.ReadHoldingRegisters.Response)request.CreateResponsePacket();

			Transact(request, response);
			return response;
		}
		public Packets.ReadInputRegisters.Response ReadInputRegisters(ushort address, ushort quantity)
		{
			return ReadInputRegisters(m_settings.Address, address, quantity);
		}
		public Packets.ReadInputRegisters.Response ReadInputRegisters(byte slave, ushort address, ushort quantity)
		{
			Packets.ReadInputRegisters.Request request		= new Packets.ReadInputRegisters.Request(slave, address, quantity);
			Packets.ReadInputRegisters.Response response	= (Packets.ReadInputRegisters.Response)request.CreateResponsePacket();

			Transact(request, response);
			return response;
		}
		public Packets.WriteSingleCoil.Response WriteSingleCoil(ushort address, ushort coilvalue)
		{
			return WriteSingleCoil(m_settings.Address, address, coilvalue);
		}
		public Packets.WriteSingleCoil.Response WriteSingleCoil(byte slave, ushort address, ushort coilvalue)
		{
			Packets.WriteSingleCoil.Request request		= new Packets.WriteSingleCoil.Request(slave, address, coilvalue);
			Packets.WriteSingleCoil.Response response	= (Packets.WriteSingleCoil.Response)request.CreateResponsePacket();

			Transact(request, response);
			return response;
		}
		/// <summary>
		/// Slave 0 makes the request a broadcast, so Transact returns right after writing unless
		/// the request type declares HasBroadcastResponse; the response is discarded.
		/// </summary>
		public void BroadcastSingleCoil(ushort address, ushort value)
		{
			WriteSingleCoil((byte)0, address, value);
		}
		public Packets.WriteSingleRegister.Response WriteSingleRegister(ushort address, ushort registervalue)
		{
			return WriteSingleRegister(m_settings.Address, address, registervalue);
		}
		public Packets.WriteSingleRegister.Response WriteSingleRegister(byte slave, ushort address, ushort registervalue)
		{
			Packets.WriteSingleRegister.Request request		= new Packets.WriteSingleRegister.Request(slave, address, registervalue);
			Packets.WriteSingleRegister.Response response	= (Packets.WriteSingleRegister.Response)request.CreateResponsePacket();

			Transact(request, response);
			return response;
		}
		public void BroadcastSingleRegister(ushort address, ushort registervalue)
		{
			WriteSingleRegister((byte)0, address, registervalue);
		}
		public Packets.WriteMultipleRegisters.Response WriteMultipleRegisters(ushort address, ushort[] values, ushort quantity)
		{
			return WriteMultipleRegisters(m_settings.Address, address, values, quantity);
		}
		public Packets.WriteMultipleRegisters.Response WriteMultipleRegisters(byte slave, ushort address, ushort[] values, ushort quantity)
		{
			Packets.WriteMultipleRegisters.Request request		= new Packets.WriteMultipleRegisters.Request(slave, address, values, quantity);
			Packets.WriteMultipleRegisters.Response response	= (Packets.WriteMultipleRegisters.Response)request.CreateResponsePacket();

			Transact(request, response);
			return response;
		}
		public void BroadcastMultipleRegisters(ushort address, ushort[] values, ushort quantity)
		{
			WriteMultipleRegisters((byte)0, address, values, quantity);
		}
		public Packets.ReadDeviceID.Response ReadDeviceID()
		{
			return ReadDeviceID(m_settings.Address);
		}
		public Packets.ReadDeviceID.Response ReadDeviceID(byte slave)
		{
			Packets.ReadDeviceID.Request request	= new Packets.ReadDeviceID.Request(slave);
			Packets.ReadDeviceID.Response response	= (Packets.ReadDeviceID.Response)request.CreateResponsePacket();

			Transact(request, response);
			return response;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Seconds per character on the wire when BaudRate is in bits per second. It counts one
		/// start bit, the data bits, one or two stop bits, and a parity bit for even or odd. With 8
		/// data bits, one stop bit and even parity that is 11 bits, so at 9600 baud CharTime is 11
		/// / 9600, about 0.00115. StopBits values other than One and Two add nothing.
		/// </summary>
		public double CharTime
		{
			get
			{
				double result = 1 + m_settings.DataBits;

				if(m_settings.StopBits == StopBits.One)
					result++;
				if(m_settings.StopBits == StopBits.Two)
					result += 2.0;

				switch(m_settings.Parity)
				{
					case ModbusParity.Even:
						result++;
						break;

					case ModbusParity.Odd:
						result++;
						break;
					default:
						break;
				}

				return result/(int)m_settings.BaudRate;
			}
		}
		public bool IsOpen
		{
			get
			{
				return m_serialport.IsOpen;
			}
		}
		/// <summary>
		/// Replacing the settings object doesn't reconfigure an open port; the new values apply at
		/// the next Open.
		/// </summary>
		public ModbusPortSettings Settings
		{
			get
			{
				return m_settings;
			}
			set
			{
				m_settings = value;
			}
		}
		public ModbusSerialPort SerialPort
		{
			get
			{
				return m_serialport;
			}
			set
			{
				// Swapping ports closes the current one first, which runs OnClosing. An
				// already-open replacement triggers OnOpened, so subclass work resumes on it.
				if(value == null)
					throw new ArgumentNullException();

				if(m_serialport.IsOpen)
					Close();
				
				m_serialport = value;
				if(m_serialport.IsOpen)
					OnOpened();
			}
		}

		#endregion
	}
}
