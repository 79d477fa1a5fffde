using System;

namespace LORRIRIA.Modbus.Packets.WriteMultipleRegisters
{
	/// <summary>
	/// ModbusByteQueue request packet for Modbus function code 16 (10 hex) used to set
	/// one or more holding registers in a Modbus device.
	/// </summary>
    public sealed class Request : RequestPacket
	{
		/// <summary>
		/// Slave address, function code, start address, quantity and the byte-count byte take 1 + 1
		/// + 2 + 2 + 1 = 7 bytes, but only 6 are counted here; the "+ 4" in the base call covers
		/// the rest. For example, 3 registers give 6 + 6 + 4 = 16 bytes.
		/// </summary>
		private const UInt16 REQUEST_FIXEDLENGTH = 6;
		/// <summary>
		/// The response carries slave, function, start address, quantity and CRC, always 8 bytes,
		/// whatever the number of registers.
		/// </summary>
		private const UInt16 RESPONSE_PACKETLENGTH = 8;

        /// <summary>
        /// Builds a request packet for performing Modbus function 16 
        /// </summary>
        public Request(byte slave, ushort address, UInt16[] values, UInt16 quantity) : 
            base((UInt16)(REQUEST_FIXEDLENGTH + (quantity*sizeof(UInt16)) + 4))
		{
            SetSlaveAddress(slave);
            SetFunctionCode((byte) Functions.WriteMultipleRegisters);
            AppendData(address);

			// Note that quantity is the number of 16 bit registers to write
			// regardless of size of value array.
			AppendData(quantity);

			// Now append quantity BYTES in array for register values
			AppendData((byte) (quantity << 1));
			// Only the first quantity entries of values are sent, so the array must hold at least
			// quantity elements or the indexer throws.
			for (UInt16 i = 0; i < quantity; i++)
				AppendData(values[i]);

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
    
    public sealed class Response : WriteResponsePacket
    {
        internal Response(UInt16 packetlength) : base(packetlength)
        {
        }
    }
}
