using System;

namespace LORRIRIA.Modbus.Packets.WriteSingleRegister
{
	/// <summary>
	/// ModbusByteQueue request packet for Modbus function code 6, used to preset
	/// a discrete values to a single register in a Modbus device.
	/// </summary>
    public sealed class Request : RequestPacket
	{
        /// <summary>
        /// Slave address, function code, two 16-bit fields (address and value) and a 2-byte CRC: 1
        /// + 1 + 2 + 2 + 2 = 8 bytes.
        /// </summary>
        private const UInt16 REQUEST_PACKETLENGTH = 8;
        /// <summary>
        /// The device answers by echoing the request, so the response has the same fixed length as
        /// the request.
        /// </summary>
        private const UInt16 RESPONSE_PACKETLENGTH = 8;

		/// <summary>
		/// Simple constructor for creating requet packets specifically for Modbus function 
		/// code 6 (write a 16 bit register value)
		/// </summary>
        public Request(byte slave, UInt16 address, UInt16 registervalue) : base(REQUEST_PACKETLENGTH)
		{
            SetSlaveAddress(slave);
            SetFunctionCode((byte)Functions.WriteSingleRegister);
            AppendData(address);
			AppendData(registervalue);
			AppendCRC();
		}

		public override ResponsePacket CreateResponsePacket()
		{
			// Min and max response lengths are equal, so the response buffer is sized exactly for
			// the echoed 8 bytes.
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
