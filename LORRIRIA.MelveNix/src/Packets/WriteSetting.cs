/*
 * Builds the frame that writes one setting and parses the fixed-length reply. Request packs the
 * slave address, function code, option byte, 16-bit setting number, byte count and 16 value bytes,
 * then appends the CRC. Its Response clears its fields when a reply starts, then copies the 21
 * data bytes and reads the error code, byte count and value bytes from them.
 */
using System;
using System.IO.Ports;
using LORRIRIA.Modbus;
namespace LORRIRIA.MelveNix.Packets
{
    /// <summary>
    /// Function 0x66, option 0x01: writes one setting value.
    /// </summary>
    public static class WriteSetting
    {
        /// <summary>
        /// 24 = 1 address + 1 function + 20 data + 2 CRC, where 20 = option byte + 2 setting bytes
        /// + byte count + 16 value bytes.
        /// </summary>
        private const byte REQUEST_PACKETLENGTH  = 24;
        private const byte REQUEST_DATALENGTH    = 20;
        /// <summary>
        /// 25 = 1 + 1 + 21 data + 2 CRC, the same reply size as ReadSetting.
        /// </summary>
        private const byte RESPONSE_PACKETLENGTH = 25;
        private const byte RESPONSE_DATALENGTH   = 21;



        public class Request : LORRIRIA.Modbus.Packets.RequestPacket
        {
            private ushort m_setting;


            public Request(byte slave, ushort setting, ReadWriteSettingValue value) :
                base(REQUEST_PACKETLENGTH)
            {
                m_setting = setting;
                SetSlaveAddress(slave);
                SetFunctionCode((byte)MelveNixFunctionCode.WriteData);
                AppendData((byte)WriteDataSubFunctionCode.Setting);
                AppendData(setting);

                


                // Sends the value's Length as the byte count.
                AppendData(value.Length);
                // Always sends exactly 16 value bytes, whatever Length says.
                for (byte i = 0; i < 16; ++i)
                    AppendData(value.GetByte(i));

                AppendCRC();
            }


            /// <summary>
            /// The Response buffer is sized from MaxResponseLength, here 25.
            /// </summary>
            public override LORRIRIA.Modbus.Packets.ResponsePacket CreateResponsePacket()
            {
                return new Response(this.MaxResponseLength);
            }

            
            /// <summary>
            /// Min and max are equal, so the reply length is fixed at 25 bytes.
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
            private byte m_errorCode;
            private byte m_byteCount;
            private ReadWriteSettingValue m_value;


            public Response(ushort packetlength)
                : base(packetlength)
            {
                m_value = new ReadWriteSettingValue();
            }

            /// <summary>
            /// Resetting here keeps a reused Response from carrying an earlier reply's error code,
            /// count or value.
            /// </summary>
            protected override void OnResponseStart()
            {
                base.OnResponseStart();
                m_errorCode = 0;
                m_byteCount = 0;
                m_value.Clear();
            }
            protected override void OnResponseEnd()
            {
                base.OnResponseEnd();
            }



            protected override bool ProcessResponseData(ByteQueue rxqueue, byte[] requestdata)
            {
                // With fewer than 21 queued bytes the error is flagged and the fields keep the
                // values set in OnResponseStart.
                if (rxqueue.Count < RESPONSE_DATALENGTH)
                    SetError(LORRIRIA.Modbus.ModbusError.ResponseDataError);
                else
                {
                    
                    byte i = 0x00;
                    for (; i < RESPONSE_DATALENGTH; ++i)
                        AppendData(rxqueue.Dequeue());

                    // As in ReadSetting, the error code sits at index 5 and the byte count follows
                    // it; p is passed by ref so successive GetByte calls read consecutive bytes.
                    ushort p = 5;
                    m_errorCode = GetByte(ref p);
                    m_byteCount = GetByte(ref p);
                    // Unlike ReadSetting, the value bytes are copied even when the error code is
                    // nonzero.
                    for (i = 0; i < m_byteCount; ++i)
                        m_value.SetByte(i, GetByte(ref p));
                }
                return (!HasErrors);
            }

        }
    }
}
