namespace LORRIRIA.Modbus.Packets
{
	public class ReadBytesOrWordsResponsePacket: ResponsePacket
	{
		protected ReadBytesOrWordsResponsePacket(ushort packetlength): base(packetlength)
		{
		}

		protected override void OnResponseStart()
		{
			// The byte count is cleared before each response so a failed read does not leave the
			// old count behind.
			m_nByteCount = 0;
		}

		protected override void OnResponseEnd()
		{
			base.OnResponseEnd ();
			if (HasErrors) m_nByteCount = 0;
		}

		protected byte ByteCount
		{
			get { return m_nByteCount; }
		}

		protected byte WordCount
		{
			// Words are two bytes each; an odd byte count drops its last byte.
			get { return (byte)(m_nByteCount >> 1); }
		}

		/// <summary>
		/// Processes the response packet is the packet has any internal data. Much like a word or byte format.
		/// </summary>
		/// <param name="rxqueue">The receive queue</param>
		/// <returns>Returns a true or false based upon the result of the functionality</returns>
		protected override bool ProcessResponseData(ByteQueue rxqueue, byte[] requestdata)
		{
			m_nByteCount = 0;
			if (rxqueue.Count < 1)
			{//No byte count
				SetError(ModbusError.ResponseTimeout); 
				return !HasErrors;
			}
			
			// The byte count is kept in the packet so the data starts at offset 3.
			m_nByteCount = rxqueue.Dequeue();
			AppendData(m_nByteCount);
			// A count larger than what has arrived is reported as a timeout before any data is
			// used.
			if (rxqueue.Count < m_nByteCount)
			{//no sufficient data
				SetError(ModbusError.ResponseTimeout); 
				return !HasErrors;
			}
			
			for (ushort i = 0; i < m_nByteCount; i++)
			{
				AppendData(rxqueue.Dequeue());
			}
			
			return !HasErrors;
		}

		private byte m_nByteCount;
	}
}
