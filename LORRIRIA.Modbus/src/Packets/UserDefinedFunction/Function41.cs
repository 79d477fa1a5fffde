/*
 * Builds a request for any function code whose data the caller appends, and reads back a response
 * with a fixed, caller-given number of data bytes. Callers add bytes or words with Add and call
 * AddCRC last. CreateResponsePacket passes the expected data length on to the response.
 */
using System;

namespace LORRIRIA.Modbus.Packets.UserDefinedFunction
{
    public class Request : RequestPacket
    {
        private UInt16 m_nResponseDataLength = 0;

        public Request(byte slave, byte function, UInt16 responseDataLength) :
            base(MAX_PACKETLENGTH)
        {
            m_nResponseDataLength = responseDataLength;
            SetSlaveAddress(slave);
            SetFunctionCode(function);
        }

        public void Add(byte b)
        {
            AppendData(b);
        }
        
        public void Add(UInt16 u)
        {
            AppendData(u);
        }
    
        public void AddCRC()
        {
            AppendCRC();
        }
        
        public override ResponsePacket CreateResponsePacket()
        {
            return new Response(m_nResponseDataLength);
        }
        
        public override ushort MinResponseLength
        {
            get
            {
                // Four fixed bytes plus the data, e.g. 6 data bytes give 10; min and max are
                // equal, so one exact length is expected.
                return (ushort) (4 + m_nResponseDataLength);
            }
        }
        
        public override ushort MaxResponseLength
        {
            get
            {
                return (ushort) (4 + m_nResponseDataLength);
            }
        }
    }
    
    public class Response : ResponsePacket
    {
        private UInt16 m_nDataLength = 0;
        
        protected internal Response(UInt16 datalength) : base(MAX_PACKETLENGTH)
        {
            m_nDataLength = datalength;
        }
        
        protected override bool ProcessResponseData(ByteQueue rxqueue, byte[] requestdata)
        {
            // Fewer queued bytes than expected counts as a timeout, and nothing is appended.
            if (rxqueue.Count < m_nDataLength)
                SetError(ModbusError.ResponseTimeout);
                
            else
            {
                for (UInt16 i = 0; i < m_nDataLength; i++)
                    AppendData(rxqueue.Dequeue());
            }
            
            return !HasErrors;
        }
        
        public Byte[] Data
        {
            // Bytes from index 0 up to PacketIndex, i.e. everything appended so far.
            get { return GetByteData(0, PacketIndex); }
        }
    }
}
