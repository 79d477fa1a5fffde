/*
 * Builds the fixed 8-byte Read Coils request (function 0x01, start address, quantity, CRC) and
 * works out the exact reply length to wait for.
 */
namespace LORRIRIA.Modbus.Packets.ReadCoils
{
	public class Request: RequestPacket
	{
		private const ushort REQUEST_PACKETLENGTH = 8;

		public Request(byte slave, ushort address, ushort quantity): base(REQUEST_PACKETLENGTH)
		{
			// Slave, function, byte count and two CRC bytes make 5, plus one byte per eight coils
			// rounded up: 10 coils gives 5 + 2 = 7.
			m_nResponseLength = (ushort)(5 + System.Math.Ceiling((double)quantity / 8));
			SetSlaveAddress(slave);
			SetFunctionCode(0x01);
			AppendData(address);
			AppendData(quantity);
			AppendCRC();
		}

		public override ResponsePacket CreateResponsePacket()
		{
			return new Response(MaxResponseLength);
		}

		public override ushort MinResponseLength
		{
			get { return m_nResponseLength; }
		}

		public override ushort MaxResponseLength
		{
			get { return m_nResponseLength; }
		}

		private ushort	m_nResponseLength	= 0;
	}
}
