/*
 * Sends a ReadData request for one numbered setting and decodes the reply's error code, byte count
 * and setting bytes into a ReadWriteSettingValue. The request is 7 bytes and the response is fixed
 * at 25, with 21 data bytes.
 */
using System;
using System.IO.Ports;
using LORRIRIA.Modbus;
namespace LORRIRIA.MelveNix.Packets
{
    public static class ReadSetting
    {
        
        private const byte REQUEST_PACKETLENGTH = 7;
        /// <summary>
        /// One sub-function byte plus the two bytes of the setting number.
        /// </summary>
        private const byte REQUEST_DATALENGTH   = 3;

        
        private const byte RESPONSE_PACKETLENGTH = 25;
        private const byte RESPONSE_DATALENGTH   = 21;



        public class Request : LORRIRIA.Modbus.Packets.RequestPacket
        {
            private ushort m_setting;


            public Request(byte slave, ushort setting)
                : base(REQUEST_PACKETLENGTH)
            {
                m_setting = setting;
                SetSlaveAddress(slave);
                SetFunctionCode((byte)MelveNixFunctionCode.ReadData);
                AppendData((byte)ReadDataSubFunctionCode.Setting);
                AppendData(setting);
                AppendCRC();
            }

            public override LORRIRIA.Modbus.Packets.ResponsePacket CreateResponsePacket()
            {
                // MaxResponseLength is RESPONSE_PACKETLENGTH, so the response buffer is 25 bytes.
                return new Response(this.MaxResponseLength);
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


            protected override void OnResponseStart()
            {
                base.OnResponseStart();
                m_errorCode = 0;
                m_byteCount = 0;
                // Cleared on each start, so a response reused for a new answer keeps no bytes from
                // the earlier one.
                m_value.Clear();
            }
            protected override void OnResponseEnd()
            {
                base.OnResponseEnd();
            }


            protected override bool ProcessResponseData(ByteQueue rxqueue, byte[] requestdata)
            {
                if (rxqueue.Count < RESPONSE_DATALENGTH)
                    SetError(ModbusError.ResponseDataError);
                else
                {

                    ushort i = 0;
                    for (; i < RESPONSE_DATALENGTH; ++i)
                        AppendData(rxqueue.Dequeue());

                    // GetByte(ref a) advances a after each read: the error code is read from
                    // offset 5, the byte count from 6, and the value bytes start at 7.
                    ushort a = 5;
                    m_errorCode = GetByte(ref a);
                    m_byteCount = GetByte(ref a);
                    // With a non-zero error code, the value stays empty from OnResponseStart.
                    if (m_errorCode == 0)
                    {
                        for (i = 0; i < m_byteCount; ++i)
                            m_value.SetByte(i, GetByte(ref a));
                    }
                }
                return (!HasErrors);
            }

            public ReadWriteSettingValue Value
            {
                get { return m_value; }
            }
        }
    }
}
