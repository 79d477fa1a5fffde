/*
 * Builds the 8-byte Read Discrete Inputs request (function 0x02) and sizes its expected reply, so
 * the minimum and maximum reply lengths are the same.
 */
namespace LORRIRIA.Modbus.Packets.ReadDiscreteInputs
{
	public sealed class Request: RequestPacket
	{
		private const ushort REQUEST_PACKETLENGTH = 8;

		public Request(byte slave, ushort address, ushort quantity): base(REQUEST_PACKETLENGTH)
		{
			// Inputs are packed eight per byte after 5 framing bytes: 3 inputs gives 5 + 1 = 6.
			m_nResponseLength = (ushort)(5 + System.Math.Ceiling((double)quantity / 8));
			SetSlaveAddress(slave);
			SetFunctionCode(0x02);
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
