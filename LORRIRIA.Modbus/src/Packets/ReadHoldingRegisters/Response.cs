/*
 * Gives the reply's registers as high-byte-first 16-bit values, or null if the reply failed.
 */
using System;

namespace LORRIRIA.Modbus.Packets.ReadHoldingRegisters
{
	public class Response: ReadWordsResponsePacket
	{
		protected internal Response(ushort packetlength): base(packetlength)
		{
		}

		public UInt16[] Values
		{
			get { return GetData(); }
		}
	}
}
