/*
 * Builds the 8-byte Write Single Coil request (function 0x05). It expects an 8-byte reply, and
 * with slave 0 Transact sends it as a broadcast without waiting.
 */
namespace LORRIRIA.Modbus.Packets.WriteSingleCoil
{
	public class Request: RequestPacket
	{
		private const ushort REQUEST_PACKETLENGTH = 8;
		/// <summary>
		/// The reply length is fixed, so both MinResponseLength and MaxResponseLength return this
		/// one constant.
		/// </summary>
		private const ushort RESPONSE_PACKETLENGTH = 8;

		public Request(byte slave, ushort address, ushort coilvalue): base(REQUEST_PACKETLENGTH)
		{
			SetSlaveAddress(slave);
			SetFunctionCode(0X05);
			AppendData(address);
			AppendData(coilvalue);
			AppendCRC();
		}

		public override ResponsePacket CreateResponsePacket()
		{
			return new Response(MaxResponseLength);
		}

		public override ushort MinResponseLength
		{
			get { return RESPONSE_PACKETLENGTH; }
		}

		public override ushort MaxResponseLength
		{
			get { return RESPONSE_PACKETLENGTH; }
		}
	}
}
