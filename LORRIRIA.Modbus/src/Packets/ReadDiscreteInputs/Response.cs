/*
 * Gives the reply's packed input bytes as Inputs, or null if the reply failed.
 */
namespace LORRIRIA.Modbus.Packets.ReadDiscreteInputs
{
	public sealed class Response: ReadBytesResponsePacket
	{
		internal Response(ushort packetlength): base(packetlength)
		{
		}

		public byte[] Inputs
		{
			get { return GetData(); }
		}
	}
}
