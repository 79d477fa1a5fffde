namespace LORRIRIA.Modbus.Packets
{
	/// <summary>
	/// Super class for all packet types. This class allows on byte level access. All specific pacet return data should 
	/// be retrieved and set out of the packet on the sub Response()objects and sub Request() objects
	/// </summary>
	public class Packet
	{
		public const ushort MIN_PACKETLENGTH = 4;
		public const ushort MAX_PACKETLENGTH = 256;
		protected const byte SLAVE_BROADCAST = 0;
		protected const byte MODBUS_EXCEPTION = 0x80;
		protected const byte INDEX_SLAVEADDRESS = 0;
		protected const byte INDEX_FUNCTIONCODE = 1;
		protected const byte INDEX_FUNCTIONDATA = 2;
		
		/// <summary>
		/// Constructor. Empty packet data is automatically constructed according the specied length
		/// </summary>
		/// <param name="packetlength">Packet length</param>
		protected Packet(ushort packetlength)
		{
			// The buffer size is fixed here, and every write is bounds-checked against it.
			m_packetdata = new byte[packetlength];
			Reset();
		}

		protected void AppendData(byte b)
		{
			SetByte(m_packetIndex, b); 
			m_packetIndex++;
		}

		protected void AppendData(byte[] b)
		{
			for (int i = 0; i < b.Length; i++) AppendData(b[i]);
		}

		protected void AppendData(byte b, byte count)
		{
			for (byte i = 0; i < count; i++) AppendData(b);
		}

		protected void AppendData(ushort u)
		{
			SetWord(m_packetIndex, u);
			m_packetIndex += 2;
		}

		protected void CheckError()
		{
			if (m_error != ModbusError.NoError) throw new ModbusException(m_error);
		}

		protected void CheckIndex(int index)
		{
			if ((index < 0) || (index >= m_packetdata.Length)) throw new System.IndexOutOfRangeException();
		}

		protected void CheckReadOnly()
		{
			if (m_readOnly) throw new System.ApplicationException("This packet is ReadOnly");
		}

		/// <summary>
		/// Access the packet at the specified byte index
		/// </summary>
		/// <param name="index">Byte Index</param>
		/// <returns>Returns the byte</returns>
		protected byte GetByte(ushort index)
		{
			CheckIndex(index);
			return m_packetdata[index];
		}

		/// <summary>
		/// Access the packet at the specified byte index and subsequently increment the byteindex value.
		/// </summary>
		/// <param name="index">Byte index to be incremented and returned out of the call.</param>
		/// <returns>Returns the byte</returns>
		protected byte GetByte(ref ushort index)
		{
			// This checks index+1, one past the byte that is read, so the packet's last byte
			// cannot be read this way.
			CheckIndex(index+1);
			byte b = GetByte(index);
			index = (ushort)(index+1);
			return b;
		}

		/// <summary>
		/// Access the packet at the specified byte index. The byte of index and index+1 is returned as a ushort
		/// </summary>
		/// <param name="index">Byte index</param>
		/// <returns>Returns 16 bit value</returns>
		protected ushort GetWord(ushort index)
		{
			CheckIndex(index+1);
			ushort result = m_packetdata[index];
			result <<= 8;
			result |= m_packetdata[index+1];
			return result;
		}

		/// <summary>
		/// Access the packet at the specified byte index and subsequently increment the byteindex value.
		/// </summary>
		/// <param name="index">The byte index. The byte of index and (index+1) is returned as a ushort, but also
		/// increments the byte index by 2 to allow compensated indexing of the next call to this method.</param>
		/// <returns>Returns 16 bit value</returns>
		protected ushort GetWord(ref ushort index)
		{
			// This checks index+2, so a word ending on the last byte cannot be read this way.
			CheckIndex(index+2);
			ushort result = GetWord(index);
			index = (ushort)(index + 2);
			return result;
		}
		
		protected void UnAppendData(byte count)
		{
			// The cursor is clamped so it cannot go below zero.
			if (count > m_packetIndex) count = (byte)m_packetIndex;
			m_packetIndex -= count;
		}
		
		/// <summary>
		/// Reset the Packet's append position to just after the SlaveAddress and FunctionCode bytes and clear ReadOnly
		/// </summary>
		protected void Reset()
		{
			// The cursor starts past the header; the slave address and function code are written
			// by index, not appended.
			m_packetIndex = INDEX_FUNCTIONDATA;
			m_readOnly = false;
		}

		/// <summary>
		/// Set the Packet's byte value at the specified index
		/// </summary>
		/// <param name="index">The index the see the byte value in</param>
		/// <param name="b">The byte value to set into the appropriate index</param>
		protected void SetByte(int index, byte b)
		{
			CheckReadOnly();
			CheckIndex(index);
			m_packetdata[index] = b;
		}

		/// <summary>
		/// Set the exception/error on the packet for access by the administrative level of the application
		/// </summary>
		/// <param name="error">The ModbusError error</param>
		protected void SetError(ModbusError error)
		{
			m_error = error;
		}

		/// <summary>
		/// Set the FunctionCode byte at the FunctionCode Offset
		/// </summary>
		/// <param name="code">Code</param>
		protected void SetFunctionCode(byte code)
		{
			SetByte(INDEX_FUNCTIONCODE, code);
		}

		/// <summary>
		/// Sets the ReadOnly value to true which is ReadOnly publicly
		/// </summary>
		protected void SetReadOnly()
		{
			m_readOnly = true;
		}

		/// <summary>
		/// Set the SlaveAddress byte at the Slave Offset
		/// </summary>
		/// <param name="slave">Slave's Address</param>
		protected void SetSlaveAddress(byte slave)
		{
			SetByte(INDEX_SLAVEADDRESS, slave);
		}

		/// <summary>
		/// Set's a ushort value to two byte locations in sequential order starting at index
		/// </summary>
		/// <param name="index">Starting byte position</param>
		/// <param name="u">Two byte ushort value</param>
		protected void SetWord(int index, ushort u)
		{
			CheckReadOnly();
			CheckIndex(index+1);
			// Words are stored big-endian, high byte first.
			m_packetdata[index] = ModbusTool.HiByte(u);
			m_packetdata[index+1] = ModbusTool.LoByte(u);
		}

		/// <summary>
		/// Throw the exception up to the administrative level of the application
		/// </summary>
		public void ThrowError()
		{
			if (HasErrors) throw new ModbusException(m_error);
		}

		/// <summary>
		/// The Byte Data
		/// </summary>
		protected internal byte[] PacketData
		{
			get { return m_packetdata; }
		}

		/// <summary>
		/// Access the position within the packet while you are AppendingData(...)
		/// </summary>
		protected ushort PacketIndex
		{
			get { return m_packetIndex; }
		}

		/// <summary>
		/// The packet's length
		/// </summary>
		protected internal ushort PacketLength
		{
			// The length is the append cursor, so only the bytes appended so far are sent.
			get { return m_packetIndex; }
		}

		protected bool ReadOnly
		{
			get { return m_readOnly; }
		}

		/// <summary>
		/// FuntionCode retrieved via byte access...
		/// </summary>
		public byte FunctionCode
		{
			get { return GetByte(INDEX_FUNCTIONCODE); }
		}

		/// <summary>
		/// Retrieve the modbus TransferError for a packet.
		/// </summary>
		public ModbusError Error
		{
			get	{ return m_error; }
		}

		/// <summary>
		/// Indicates if the packet has Errors
		/// </summary>
		public bool HasErrors
		{
			get { return m_error != ModbusError.NoError; }
		}

		/// <summary>
		/// Indicates if the packet has no errors
		/// </summary>
		public bool IsValid
		{
			get { return m_error == ModbusError.NoError; }
		}

		/// <summary>
		/// The Slave Address/NodeAddress. 
		/// </summary>
		public byte SlaveAddress
		{
			get { return GetByte(INDEX_SLAVEADDRESS); }
		}

		private byte[]		m_packetdata;
		private ushort		m_packetIndex = 0;
		private bool		m_readOnly = false;
		ModbusError			m_error	= ModbusError.NoError;
	}
}
