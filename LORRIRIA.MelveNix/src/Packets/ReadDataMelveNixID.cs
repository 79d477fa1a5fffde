/*
 * Builds the request for a device's identity and parses the fixed-size reply. Request writes the
 * slave address, the ReadData function code, the MelveNixID option byte and a CRC. Its
 * CreateResponsePacket hands back a Response sized to MaxResponseLength, which equals
 * MinResponseLength. Response takes exactly RESPONSE_DATALENGTH bytes from the receive queue into
 * its own packet, then reads company, product and version text and a product code from fixed
 * offsets into fields that OnResponseStart resets to empty.
 */
using System;
using System.Text;
using System.IO.Ports;
using LORRIRIA.Modbus;
using LORRIRIA.Modbus.Packets;
namespace LORRIRIA.MelveNix.Packets
{
    /// <summary>
    /// Function 0x65, option 0x02: reads a device's maker, model, firmware version and product
    /// code.
    /// </summary>
    public static class ReadDataMelveNixID
    {
        /// <summary>
        /// The only data byte is the option code.
        /// </summary>
        private const byte REQUEST_DATALENGTH = 1;
        private const ushort REQUEST_PACKETLENGTH = (ushort)(ModbusPacket.LENGTH_SLAVEADDRESS +
            ModbusPacket.LENGTH_FUNCTIONCODE + REQUEST_DATALENGTH + ModbusPacket.LENGTH_CRC);

        /// <summary>
        /// 49 bytes of text and code, plus 4 more. Parsing starts at packet index 3.
        /// </summary>
        private const byte RESPONSE_DATALENGTH = 49 + 4;
        private const ushort RESPONSE_PACKETLENGTH = (ushort)(ModbusPacket.LENGTH_SLAVEADDRESS +
            ModbusPacket.LENGTH_FUNCTIONCODE + RESPONSE_DATALENGTH + ModbusPacket.LENGTH_CRC);



        public class Request : LORRIRIA.Modbus.Packets.RequestPacket
        {
            public Request(byte address)
                : base(REQUEST_PACKETLENGTH)
            {
                SetSlaveAddress(address);
                // 101
                SetFunctionCode((byte)MelveNixFunctionCode.ReadData);
                // select query option
                AppendData((byte)ReadDataSubFunctionCode.MelveNixID);
                AppendCRC();
            }

            public override ResponsePacket CreateResponsePacket()
            {
                return new Response(this.MaxResponseLength);
            }

            /// <summary>
            /// Both lengths report the same value, so only one reply size is described.
            /// </summary>
            public override ushort MinResponseLength
            {
                get { return RESPONSE_PACKETLENGTH; }
            }
            public override ushort MaxResponseLength
            {
                get { return RESPONSE_PACKETLENGTH; }
            }
        }






        public class Response : LORRIRIA.Modbus.Packets.ResponsePacket
        {
            private string m_company;
            private string m_product;
            private MelveNixProductID m_productID;
            private string m_version;

            public Response(ushort packetlength)
                : base(packetlength)
            {
            }

            protected override void OnResponseStart()
            {
                base.OnResponseStart();
                m_company = "";
                m_product = "";
                m_productID = MelveNixProductID.None;
                m_version = "";
            }

            protected override void OnResponseEnd()
            {
                base.OnResponseEnd();

            }

            protected override bool ProcessResponseData(ByteQueue rxqueue, byte[] requestdata)
            {
                // With fewer than 53 bytes queued, the error is set and nothing is dequeued, so
                // the method returns false and the fields keep what they held.
                if (rxqueue.Count < RESPONSE_DATALENGTH)
                    SetError(LORRIRIA.Modbus.ModbusError.ResponseDataError);
                else
                {
                    byte b = 0x00;
                    // Moves exactly 53 bytes into the packet and leaves any later bytes in the
                    // queue.
                    for (; b < RESPONSE_DATALENGTH; ++b)
                        AppendData(rxqueue.Dequeue());

                    // Index 3 is past the slave address, the function code and one echoed data
                    // byte. Reads 20+20+10 ASCII bytes, then a 2-byte product code.
                    ushort i = 3;
                    // Fixed-width fields are padded, so trailing spaces, CR/LF and NULs are
                    // removed.
                    char[] trimchars = new char[] { ' ', '\r', '\n', '\0' };
                    // GetByteData advances i by the length read, so the order of these reads fixes
                    // the layout: company at 3 to 22, product at 23 to 42, version at 43 to 52,
                    // and the product code word at 53 and 54. With the byte at index 2 that is 1 +
                    // 20 + 20 + 10 + 2 = 53 bytes, matching RESPONSE_DATALENGTH.
                    m_company = System.Text.Encoding.ASCII.GetString(GetByteData(ref i, 20)).TrimEnd(trimchars);
                    m_product = System.Text.Encoding.ASCII.GetString(GetByteData(ref i, 20)).TrimEnd(trimchars);
                    m_version = System.Text.Encoding.ASCII.GetString(GetByteData(ref i, 10)).TrimEnd(trimchars);
                    // An unknown numeric code maps to None.
                    m_productID = MelveNixTool.GetProductID(GetWord(ref i));
                   

                }
                // Returns the error state rather than a fixed true, so any error recorded on this
                // packet makes it false.
                return (!HasErrors);
            }

            /// <summary>
            /// These hold null until OnResponseStart runs, and empty strings after a failed parse
            /// that followed it.
            /// </summary>
            public string Company
            {
                get { return m_company; }
            }
            public string Product
            {
                get { return m_product; }
            }
            public MelveNixProductID ProductID
            {
                get { return m_productID; }
            }
            public string Version
            {
                get { return m_version; }
            }
        }
    }
}
