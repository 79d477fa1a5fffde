/*
 * Builds the ReadData Ping request that asks a set of slave addresses to answer, and parses the
 * fixed-size answer that carries one responding address. AddressFlags holds which of the 256
 * addresses to query, and the Request constructor packs those flags into 32 data bytes after the
 * Ping sub-function byte. Request.CreateResponsePacket pairs each request with a Response that
 * expects exactly one packet length.
 */
using System;
using System.Collections;
using System.IO.Ports;
using LORRIRIA.Modbus;
using LORRIRIA.Modbus.Packets;
namespace LORRIRIA.MelveNix.Packets
{
    public static class ReadDataPing
    {
        /// <summary>
        /// One sub-function byte plus 32 bytes of address bits, 32 × 8 = 256 addresses.
        /// </summary>
        private const byte REQUEST_DATALENGTH = 33;
        private const byte REQUEST_PACKETLENGTH = (byte)(ModbusPacket.LENGTH_SLAVEADDRESS +
            ModbusPacket.LENGTH_FUNCTIONCODE + REQUEST_DATALENGTH + ModbusPacket.LENGTH_CRC);

        private const byte RESPONSE_DATALENGTH = 2;
        private const byte RESPONSE_PACKETLENGTH = (byte)(ModbusPacket.LENGTH_SLAVEADDRESS +
            ModbusPacket.LENGTH_FUNCTIONCODE + RESPONSE_DATALENGTH + ModbusPacket.LENGTH_CRC);


        public class AddressFlags
        {
            private BitArray m_bits;

            public AddressFlags()
            {
                // One bit per byte value, so every byte index 0 to 255 is in range; ClearAll then
                // leaves a new instance with no address selected.
                m_bits = new BitArray(256, true);
                ClearAll();
            }

            public void ClearAll()
            {
                m_bits.SetAll(false);
            }
            public int Count
            {
                get { return m_bits.Count; }
            }
            public void SetAll()
            {
                m_bits.SetAll(true);
            }
            public void Set(byte index, bool value)
            {
                m_bits.Set(index, value);
            }
            public void SetRange(byte lowerIndex, byte upperIndex, bool value)
            {
                byte a, b;
                // Order-insensitive: SetRange(10, 5, true) sets bits 5 through 10.
                a = Math.Min(lowerIndex, upperIndex);
                b = Math.Max(lowerIndex, upperIndex);
                // i is an int, so the loop also ends when b is 255.
                for (int i = a; i <= b; ++i)
                {
                    m_bits.Set(i, value);
                }
            }
            public bool Get(byte index)
            {
                return m_bits.Get(index);
            }
            public bool this[byte index]
            {
                get { return Get(index); }
                set { Set(index, value); }
            }
        }




        public class Request : RequestPacket
        {
            public Request(byte address)
                : base(REQUEST_PACKETLENGTH)
            {
                SetSlaveAddress(address);
                // 101
                SetFunctionCode((byte)MelveNixFunctionCode.ReadData);
                // select query option
                AppendData((byte)ReadDataSubFunctionCode.Ping);
                // query all
                AppendData(0xff, (byte)(REQUEST_DATALENGTH - 1));
                AppendCRC();
            }

            public Request(byte address, AddressFlags flags)
                : base(REQUEST_PACKETLENGTH)
            {
                SetSlaveAddress(address);
                // 101
                SetFunctionCode((byte)MelveNixFunctionCode.ReadData);
                // select query option
                AppendData((byte)ReadDataSubFunctionCode.Ping);
                byte b = 0;
                byte x = 1;
                // bit field for query
                for (int i = 0; i < 256; ++i)
                {
                    if (flags[(byte)i])
                        b |= x;
                    x <<= 1;
                    if ((i % 8) == 7)
                    {
                        AppendData(b);
                        b = 0;
                        x = 1;
                    }
                }
                AppendCRC();
            }


            public override ResponsePacket CreateResponsePacket()
            {
                return new Response(SlaveAddress);
            }


            /// <summary>
            /// Minimum and maximum are the same, so only an answer of exactly RESPONSE_PACKETLENGTH
            /// bytes fits.
            /// </summary>
            public override ushort MinResponseLength
            {
                get { return RESPONSE_PACKETLENGTH; }
            }
            public override bool HasBroadcastResponse
            {
                get { return true; }
            }
            public override ushort MaxResponseLength
            {
                get { return RESPONSE_PACKETLENGTH; }
            }
        }









        public class Response : ResponsePacket
        {
            private byte m_requestAddress;
            private byte m_address;

            public Response(byte requestAddress)
                : base(RESPONSE_PACKETLENGTH)
            {
                m_requestAddress = requestAddress;
            }

            protected override void OnResponseStart()
            {
                base.OnResponseStart();
                // Reset on every new response, so a response whose data fails reports address 0
                // rather than one left from an earlier reply.
                m_address = 0;
            }
            protected override void OnResponseEnd()
            {
                base.OnResponseEnd();
            }


            protected override bool ProcessResponseData(ByteQueue rxqueue, byte[] requestdata)
            {
                // Too few queued bytes marks a data error and dequeues nothing.
                if (rxqueue.Count < RESPONSE_DATALENGTH)
                    SetError(ModbusError.ResponseDataError);
                else
                {
                    for (byte i = 0; i < RESPONSE_DATALENGTH; ++i)
                        AppendData(rxqueue.Dequeue());
                    // Takes the byte at packet offset 3, after the appended data, as the address
                    // that answered.
                    m_address = GetByte(3);
                }
                return (!HasErrors);
            }

            public byte Address
            {
                get { return m_address; }
            }
        }
    }
}
