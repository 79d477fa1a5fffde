/*
 * Response to a single-coil write; all behaviour comes from WriteResponsePacket.
 */
using System;

namespace LORRIRIA.Modbus.Packets.WriteSingleCoil
{
	public class Response : WriteResponsePacket
	{
        protected internal Response(UInt16 packetlength): base(packetlength)
		{
		}
	}
}
