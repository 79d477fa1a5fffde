namespace LORRIRIA.Modbus.Packets
{
	/// <summary>
	/// ResponsePacket subclass for handling all Response() types derived from ReadBytes Request() types.
	/// </summary>
	public class ReadBytesResponsePacket: ReadBytesOrWordsResponsePacket
	{
		/// <summary>
		/// Construct the object given the responsePacket length
		/// </summary>
		/// <param name="packetlength">The resultant responsePacket length</param>
		protected ReadBytesResponsePacket(ushort packetlength): base(packetlength)
		{
		}

		/// <summary>
		/// Retrieve the byte data on the responePacket from derived packets.
		/// </summary>
		/// <returns>Returns the data as byte[] array</returns>
		protected byte[] GetData()
		{
			// The data starts one byte after the byte count.
			return GetByteData(INDEX_FUNCTIONDATA+1, ByteCount);
		}

		/// <summary>
		/// Retrieve the byte value on the responePacket from derived packets.
		/// </summary>
		/// <param name="index">The data to retrieve</param>
		public ushort this[int index]
		{
			get
			{
				// Count is the byte count the device reported, not the quantity requested.
				if (index < 0) throw new System.IndexOutOfRangeException();
				if (index >= Count) throw new System.IndexOutOfRangeException();
				return GetByte((ushort)(INDEX_FUNCTIONDATA+1+index));
			}
		}

		public byte Count
		{
			get	{ return ByteCount; }
		}
	}
}
