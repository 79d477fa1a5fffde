using System;
using System.Text;
using LORRIRIA.SerialPort;
using LORRIRIA.Modbus.Packets;

namespace LORRIRIA.Modbus
{
	/// <summary>
	/// Drives request/response transactions over one serial port, one transaction at a time, with
	/// subclass hooks for open, close, send, receive and error.
	/// </summary>
	public class ModbusPort
	{
		public ModbusPort()
		{
			m_transactLock		= new Object();
			m_serialport		= new ModbusSerialPort();
			m_charTimer			= new StopWatchTimer();
			// CreateSettings is virtual and runs inside this constructor, so an override sees its
			// own class's field initializers but not its constructor body.
			m_settings			= CreateSettings();
			// The timer starts here and is reset before every send in Transact.
			m_charTimer.Start();
		}

		public void Close()
		{
			// OnClosing runs before the port closes so a subclass can still send a closing
			// message; failures from Close itself are swallowed.
			OnClosing();
			try { m_serialport.Close(); }
			catch {}
		}

		public static bool IsPortAvailable(string portname)
		{
			bool bResult				= false;
			System.IO.Ports.SerialPort port	= null; 
			try
			{//Open and close the port to see if it even exists
				port = new System.IO.Ports.SerialPort(portname);
				port.Open();
				bResult = port.IsOpen;
				port.Close();
			}
			catch
			{
				bResult = false;
			}
			// Dispose runs on both paths, including when Open threw.
			if (port != null) port.Dispose();
			return bResult;
		}

		public 	bool Open()
		{
			// Closing first makes Open safe to call again and fires OnClosing each time.
			Close();
			// Colons are stripped, so "COM3:" and "COM3" name the same port.
			m_serialport.PortName	= m_settings.PortName.Replace(":", "");
			m_serialport.BaudRate	= m_settings.BaudRate;
			m_serialport.Parity		= m_settings.Parity;
			m_serialport.Open();
			// OnOpened fires only when the port really opened.
			if (m_serialport.IsOpen) OnOpened();
			return m_serialport.IsOpen;
		}

		/// <summary>
		/// Values calculated with respect to the Baud attributes, ie, Stopbits, parity, etc...
		/// </summary>
		public double CharTime
		{
			get	
			{
				// Bits per character: one start bit plus data bits, stop bits and an optional
				// parity bit.
				double nValue = 1 + m_settings.DataBits;
				if (m_settings.StopBits == StopBits.One) nValue++;
				if (m_settings.StopBits == StopBits.Two) nValue += 2;

				if (m_settings.Parity == ModbusParity.Even) nValue++;
				if (m_settings.Parity == ModbusParity.Odd) nValue++;

				// Seconds per character. With 8 data bits, one stop bit, even parity at 9600 baud:
				// 11 / 9600 is about 0.00115 s.
				return nValue / (int)m_settings.BaudRate;
			}
		}

		/// <summary>
		/// Transaction Methods
		/// </summary>
		protected void Reset()
		{
			m_serialport.RxQueue.Clear();
		}	
	
		protected void SendString(string str)
		{
			CheckPortExists();
			ASCIIEncoding encoder	= new ASCIIEncoding();
			byte [] transmit		= encoder.GetBytes(str+"\r\n");
			m_serialport.Write(transmit, transmit.Length);
		}

		protected void SendPacket(Packet packet)
		{
			CheckPortExists();
			m_serialport.Write(packet.PacketData, (int)packet.PacketLength);
		}

		protected void Transact(RequestPacket request, ResponsePacket response)
		{
			CheckPortExists();

			lock(m_transactLock)
			{
				// MaxRetries is capped at 2, so there are at most three attempts; the byte counter
				// cannot wrap.
				for(byte i = 0; i <= request.MaxRetries; i++)
				{
					// Stale bytes are cleared before each send so an earlier reply cannot be read
					// as this one.
					m_serialport.RxQueue.Clear();
					m_charTimer.Reset();
                    
					SendPacket(request);
					OnPacketSent();	
                    
					// A broadcast with no expected reply returns after the first send, with no
					// retries and no response check.
					if (request.IsBroadcast && !request.HasBroadcastResponse) return;
					response.WaitForResponse(request, m_serialport.RxQueue);
					if (!response.HasErrors)
					{
						OnPacketReceived();
						return;
					}
				}

				// After the last attempt fails, timeouts do not raise OnPacketError; every other
				// error does.
				if (response.HasErrors)
				{
					if (response.Error != ModbusError.ResponseTimeout) OnPacketError();
				}
			}
		}

		protected ResponsePacket Transact(RequestPacket request)
		{
			CheckPortExists();

			// The plain response type is returned; callers that need the typed response use the
			// overloads below.
			ResponsePacket response = request.CreateResponsePacket();
			Transact(request, response);
			return response;
		}

		/// <summary>
		/// Method implementation part of Function Code 01: Read Coils
		/// </summary>
		/// <param name="address">Address</param>
		/// <param name="quantity">Quantity</param>
		/// <returns>Response packet</returns>
		public Packets.ReadCoils.Response ReadCoils(UInt16 address, UInt16 quantity)
		{
			return ReadCoils(m_settings.Address, address, quantity);
		}

		/// <summary>
		/// Method implementation part of Function Code 01: Read Coils
		/// </summary>
		/// <param name="slave">Slave's Address</param>
		/// <param name="address">Address</param>
		/// <param name="quantity">Quantity</param>
		/// <returns>Response packet</returns>
		public Packets.ReadCoils.Response ReadCoils(byte slave, UInt16 address, UInt16 quantity)
		{
			Packets.ReadCoils.Request request	= new Packets.ReadCoils.Request(slave, address, quantity);
			// The cast holds because this Request's CreateResponsePacket always builds a ReadCoils
			// Response.
			Packets.ReadCoils.Response response	= (LORRIRIA.Modbus.Packets.ReadCoils.Response)request.CreateResponsePacket();
			Transact(request, response);
			return response;
		}

		/// <summary>
		/// Method implementation part of Function Code 02: Read Discrete Inputs
		/// </summary>
		/// <param name="address">Address</param>
		/// <param name="quantity">Quantity</param>
		/// <returns>Response packet</returns>
		public Packets.ReadDiscreteInputs.Response ReadDiscreteInputs(UInt16 address, UInt16 quantity)
		{
			return ReadDiscreteInputs(m_settings.Address, address, quantity);
		}

		/// <summary>
		/// Method implementation part of Function Code 02: Read Discrete Inputs
		/// </summary>
		/// <param name="slave">Slave's Address</param>
		/// <param name="address">Address</param>
		/// <param name="quantity">Quantity</param>
		/// <returns>Response packet</returns>
		public Packets.ReadDiscreteInputs.Response ReadDiscreteInputs(byte slave, UInt16 address, UInt16 quantity)
		{
			Packets.ReadDiscreteInputs.Request request	= new Packets.ReadDiscreteInputs.Request(slave, address, quantity);
			Packets.ReadDiscreteInputs.Response response	= (LORRIRIA.Modbus.Packets.ReadDiscreteInputs.Response)request.CreateResponsePacket();
			Transact(request, response);
			return response;
		}

		/// <summary>
		/// Method implementation part of Function Code 03: Read Holding Registers
		/// </summary>
		/// <param name="address">Address</param>
		/// <param name="quantity">Quantity</param>
		/// <returns>Response packet</returns>
		public Packets.ReadHoldingRegisters.Response ReadHoldingRegisters(UInt16 address, UInt16 quantity)
		{
			return ReadHoldingRegisters(m_settings.Address, address, quantity);
		}

		/// <summary>
		/// Method implementation part of Function Code 03: Read Holding Registers
		/// </summary>
		/// <param name="slave">Slave's Address</param>
		/// <param name="address">Address</param>
		/// <param name="quantity">Quantity</param>
		/// <returns>Response packet</returns>
		public Packets.ReadHoldingRegisters.Response ReadHoldingRegisters(byte slave, UInt16 address, UInt16 quantity)
		{
			Packets.ReadHoldingRegisters.Request request	= new Packets.ReadHoldingRegisters.Request(slave, address, quantity);
			Packets.ReadHoldingRegisters.Response response	= (LORRIRIA.Modbus.Packets.ReadHoldingRegisters.Response)request.CreateResponsePacket();
			Transact(request, response);
			return response;
		}

		/// <summary>
		/// Method implementation part of Function Code 04: Read Input Registers
		/// </summary>
		/// <param name="address">Address</param>
		/// <param name="quantity">Quantity</param>
		/// <returns>Response packet</returns>
		public Packets.ReadInputRegisters.Response ReadInputRegisters(UInt16 address, UInt16 quantity)
		{
			return ReadInputRegisters(m_settings.Address, address, quantity);
		}

		/// <summary>
		/// Method implementation part of Function Code 04: Read Input Registers
		/// </summary>
		/// <param name="slave">Slave's Address</param>
		/// <param name="address">Address</param>
		/// <param name="quantity">Quantity</param>
		/// <returns>Response packet</returns>
		public Packets.ReadInputRegisters.Response ReadInputRegisters(byte slave, UInt16 address, UInt16 quantity)
		{
			Packets.ReadInputRegisters.Request request	= new Packets.ReadInputRegisters.Request(slave, address, quantity);
			Packets.ReadInputRegisters.Response response	= (LORRIRIA.Modbus.Packets.ReadInputRegisters.Response)request.CreateResponsePacket();
			Transact(request, response);
			return response;
		}

		/// <summary>
		/// Method implementation part of Function Code 05: Write Single Coil
		/// </summary>
		/// <param name="address">Address</param>
		/// <param name="coilvalue">Coil value</param>
		public Packets.WriteSingleCoil.Response WriteSingleCoil(UInt16 address, UInt16 coilvalue)
		{
			return WriteSingleCoil(m_settings.Address, address, coilvalue);
		}

		public Packets.WriteSingleCoil.Response WriteSingleCoil(byte slave, UInt16 address, UInt16 coilvalue)
		{
			Packets.WriteSingleCoil.Request request		= new Packets.WriteSingleCoil.Request(slave, address, coilvalue);
			Packets.WriteSingleCoil.Response response	= (LORRIRIA.Modbus.Packets.WriteSingleCoil.Response)request.CreateResponsePacket();
			Transact(request, response);
			return response;
		}

		public void BroadcastSingleCoil(UInt16 address, UInt16 value)
		{
			// Slave address 0 is the broadcast address, so Transact sends once and does not wait.
			WriteSingleCoil(0, address, value);
		}

		/// <summary>
		/// Method implementation part of Function Code 06: Write Single Register
		/// </summary>
		/// <param name="address">Address</param>
		/// <param name="registervalue">Register value</param>
		/// <returns>Response packet value from the slave</returns>
		public Packets.WriteSingleRegister.Response WriteSingleRegister(UInt16 address, UInt16 registervalue)
		{
			return WriteSingleRegister(m_settings.Address, address, registervalue);
		}

		public Packets.WriteSingleRegister.Response WriteSingleRegister(byte slave, UInt16 address, UInt16 registervalue)
		{
			Packets.WriteSingleRegister.Request request		= new Packets.WriteSingleRegister.Request(slave, address, registervalue);
			Packets.WriteSingleRegister.Response response	= (LORRIRIA.Modbus.Packets.WriteSingleRegister.Response)request.CreateResponsePacket();
			Transact(request, response);
			return response;
		}

		public void BroadcastSingleRegister(UInt16 address, UInt16 registervalue)
		{
			WriteSingleRegister(0, address, registervalue);
		}

		/// <summary>
		/// Method implementation part of Function Code 16: Write Multiple Registers
		/// </summary>
		/// <param name="address">Address</param>
		/// <param name="values">Values</param>
		/// <param name="quantity">Quantity</param>
		/// <returns>Response packet</returns>
		public Packets.WriteMultipleRegisters.Response WriteMultipleRegisters(UInt16 address, UInt16[] values, UInt16 quantity)
		{
			return WriteMultipleRegisters(m_settings.Address, address, values, quantity);
		}

		/// <summary>
		/// Method implementation part of Function Code 16: Write Multiple Registers
		/// </summary>
		/// <param name="slave">Slave's Address</param>
		/// <param name="address">Address</param>
		/// <param name="values">Values</param>
		/// <param name="quantity">Quantity</param>
		/// <returns>Response packet</returns>
		public Packets.WriteMultipleRegisters.Response WriteMultipleRegisters(byte slave, UInt16 address, UInt16[] values, UInt16 quantity)
		{
			Packets.WriteMultipleRegisters.Request request		= new Packets.WriteMultipleRegisters.Request(slave, address, values, quantity);
			Packets.WriteMultipleRegisters.Response response	= (LORRIRIA.Modbus.Packets.WriteMultipleRegisters.Response)request.CreateResponsePacket();
			Transact(request, response);
			return response;
		}

		/// <summary>
		/// Broadcast the write request to address 0
		/// </summary>
		/// <param name="address">Starting Address</param>
		/// <param name="values">array of values</param>
		/// <param name="quantity">number of bytes in the array</param>
		public void BroadcastMultipleRegisters(UInt16 address, UInt16[] values, UInt16 quantity)
		{
			// Address 0 broadcasts, so no reply is awaited and no response is returned.
			WriteMultipleRegisters(0, address, values, quantity);
		}

		public Packets.ReadDeviceID.Response ReadDeviceID()
		{
			return ReadDeviceID( m_settings.Address );
		}

		/// <summary>
		/// Gets the slaves Device ID Information
		/// </summary>
		/// <param name="slave">Slave's Address</param>
		/// <returns>Response packet</returns>
		public Packets.ReadDeviceID.Response ReadDeviceID(byte slave)
		{
			Packets.ReadDeviceID.Request request	= new Packets.ReadDeviceID.Request(slave);
			Packets.ReadDeviceID.Response response	= (LORRIRIA.Modbus.Packets.ReadDeviceID.Response)request.CreateResponsePacket();
			Transact(request, response);
			return response;
		}
        
		private void CheckPortExists()
		{
		}

		//subclasses should override this to do any post-open 
		//calibration, ping test, sending of postion data etc...
		protected virtual void OnOpened()
		{
		}

		//subclasses should override this to do any pre-close messaging
		//For example, sending a close command to the device...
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

		protected virtual ModbusPortSettings CreateSettings()
		{
			return new ModbusPortSettings();
		}

		public bool IsOpen
		{
			get	{ return m_serialport.IsOpen; }
		}

		public ModbusPortSettings Settings
		{
			get	{ return m_settings; }
			set
			{
				m_settings = value;
			}
		}

		public ModbusSerialPort SerialPort
		{
			get	{ return m_serialport; }
			set	
			{
				if (value == null) throw new ArgumentNullException();
				// The old port is closed before it is replaced, so OnClosing sees the old port.
				if (m_serialport.IsOpen) Close();
				m_serialport = value;
				// A port that is already open when assigned counts as opened and fires OnOpened.
				if (m_serialport.IsOpen) OnOpened();
			}
		}

		public IModbusDebugWindow DebugWindow
		{
			get { return m_serialport.DebugWindow; }
			set { m_serialport.DebugWindow = value; }
		}

		private object					m_transactLock;
		private ModbusSerialPort		m_serialport;
		private StopWatchTimer			m_charTimer;
		private ModbusPortSettings		m_settings;
	}
}
