/*
 * Builds the 8-byte Read Holding Registers request (function 0x03); the reply must be exactly the
 * computed length, since the minimum and maximum lengths match.
 */
namespace LORRIRIA.Modbus.Packets.ReadHoldingRegisters
{
	public class Request: RequestPacket
	{
		private const ushort REQUEST_PACKETLENGTH = 8;

		public Request(byte slave, ushort address, ushort quantity): base(REQUEST_PACKETLENGTH)
		{
			// Each register takes two bytes after 5 framing bytes: 4 registers gives 5 + 8 = 13.
			m_nResponseLength = (ushort)(5 + quantity * 2);
			SetSlaveAddress(slave);
			SetFunctionCode(0x03);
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
