namespace LORRIRIA.Modbus.Packets
{
	/// <summary>
	/// This is the subclass draws commonality from the Request() objects own subclasses. They
	/// will each share the same behaviors for appending a CRC check and for sizing lengths.
	/// </summary>
	public abstract class RequestPacket: Packet
	{
		/// <summary>
		/// By default a request gets a single attempt and no retries.
		/// </summary>
		private const byte DEFAULT_MAXRETRIES = 0;
		private const byte MAX_MAXRETRIES = 2;

		protected RequestPacket(ushort packetlength): base(packetlength)
		{
		}

		protected void AppendCRC()
		{
			// The CRC covers every byte appended so far; it is sent low byte first, then the
			// packet is frozen.
			ushort nCRC = ModbusTool.CRC16(PacketData, PacketIndex);
			AppendData(ModbusTool.LoByte(nCRC));
			AppendData(ModbusTool.HiByte(nCRC));
			SetReadOnly();
		}

		public abstract ResponsePacket	CreateResponsePacket();
		public bool						IsBroadcast { get { return SlaveAddress == SLAVE_BROADCAST; } }
		/// <summary>
		/// The new default only reaches requests built after it is set, since each request copies
		/// it when created.
		/// </summary>
		public static byte				DefaultMaxRetries { get { return m_defaultMaxRetries; } set { if (value > MAX_MAXRETRIES) value = MAX_MAXRETRIES; m_defaultMaxRetries = value; } }
		public byte						MaxRetries { get { return m_maxRetries; } set { if (value > MAX_MAXRETRIES) value = MAX_MAXRETRIES; m_maxRetries = value; } }
		public virtual bool				HasBroadcastResponse { get { return false; } }
		public abstract ushort			MinResponseLength { get; }
		public abstract ushort			MaxResponseLength { get; }

		private static byte m_defaultMaxRetries = DEFAULT_MAXRETRIES;
		private byte m_maxRetries = m_defaultMaxRetries;

	}
}
