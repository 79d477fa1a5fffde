/*
 * Gives the reply's coil bytes as Coils, or null if the reply failed.
 */
namespace LORRIRIA.Modbus.Packets.ReadCoils
{
	public sealed class Response: ReadBytesResponsePacket
	{
		internal Response(ushort packetlength): base(packetlength)
		{
		}

		public byte[] Coils
		{
			get { return GetData(); }
		}
	}
}
