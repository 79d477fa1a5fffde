namespace LORRIRIA.Modbus.Packets
{
	/// <summary>
	/// Write that returns data in the response data
	/// </summary>
	public class WriteResponsePacket: ResponsePacket
	{
		protected WriteResponsePacket(ushort packetlength): base(packetlength)
		{
		}
			
		/// <summary>
		/// Confirm that the response data equals the request data.
		/// </summary>
		/// <param name="rxqueue">The received queue</param>
		/// <param name="requestdata">The request's packet data</param>
		/// <returns>Returns a true or false based upon the result of the functionality</returns>
		protected override bool ProcessResponseData(ByteQueue rxqueue, byte[] requestdata)
		{
			// A write echo holds four bytes: the address and the value.
			if (rxqueue.Count < 4)
			{
				SetError(ModbusError.ResponseTimeout); 
				return !HasErrors;
			}

			// Each echoed byte must match the request at the same offset; checking stops at the
			// first mismatch.
			for (ushort i = PacketIndex, j = 0; (j < 4) && !HasErrors; j++)
			{//Response will validate a read response...
				byte b = rxqueue.Dequeue();
				if (b != requestdata[i++])	SetError(ModbusError.ResponseDataError);
				else						AppendData(b);
			}

			return !HasErrors;
		}
	}
}
