namespace LORRIRIA.Modbus.Packets
{
	/// <summary>
	/// ResponsePacket subclass for handling all Response() types derived from ReadWord Request() types.
	/// </summary>
	public class ReadWordsResponsePacket: ReadBytesOrWordsResponsePacket
	{
		/// <summary>
		/// Construct the object given the responsePacket length
		/// </summary>
		/// <param name="packetlength">The resultant responsePacket length</param>
		protected ReadWordsResponsePacket(ushort packetlength): base(packetlength)
		{
		}

		/// <summary>
		/// Retrieve the word data on the responePacket from derived packets.
		/// </summary>
		/// <returns>Returns the data as ushort[] array</returns>
		protected ushort[] GetData()
		{
			return GetWordData(INDEX_FUNCTIONDATA+1, WordCount);
		}

		/// <summary>
		/// Retrieve the value on the responePacket from derived packets.
		/// </summary>
		/// <param name="index">The data to retrieve</param>
		public ushort this[int index]
		{
			get
			{
				if (index < 0) throw new System.IndexOutOfRangeException();
				if (index >= Count) throw new System.IndexOutOfRangeException();
				// Word i sits at 3 + 2i, high byte first.
				return GetWord((ushort)(INDEX_FUNCTIONDATA+1+(index*2)));
			}
		}

		public byte Count
		{
			get	{ return WordCount; }
		}
	}
}
