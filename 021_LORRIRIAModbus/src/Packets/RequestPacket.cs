/*
 * Base for outgoing Modbus requests: subclasses fill the frame, AppendCRC seals it, and each
 * request names its response type and the expected reply length range.
 */
namespace LORRIRIA.Modbus.Packets
{
    public abstract class RequestPacket : Packet
    {
        protected RequestPacket(ushort packetlength) : base(packetlength)
        {

        }

        /// <summary>
        /// The CRC covers every byte written so far and is appended low byte first. The packet is
        /// read-only afterwards, so this must be the last write.
        /// </summary>
        protected void AppendCRC()
        {
            ushort crc = ModbusTool.CRC16(PacketData, PacketIndex);

            AppendData(ModbusTool.LoByte(crc));
            AppendData(ModbusTool.HiByte(crc));
            SetReadOnly();
        }

        public abstract ResponsePacket CreateResponsePacket();

        public bool IsBroadcast { get { return (SlaveAddress == SLAVE_BROADCAST); } }

        public abstract ushort MinResponseLength { get; }
        public abstract ushort MaxResponseLength { get; }

        public virtual bool HasBroadcastResponse { get { return false; } }

        private const byte DEFAULT_MAXRETRIES = 0;
        private const byte MAX_MAXRETRIES = 2;
        private static byte m_defaultMaxRetries = DEFAULT_MAXRETRIES;
        /// <summary>
        /// Copies the static default at construction, so changing DefaultMaxRetries later does not
        /// affect existing requests. Both setters clamp to 2, so 5 becomes 2.
        /// </summary>
        private byte m_maxRetries = m_defaultMaxRetries;

        public static byte DefaultMaxRetries { get { return m_defaultMaxRetries; } set { if (value > MAX_MAXRETRIES) { value = MAX_MAXRETRIES; } m_defaultMaxRetries = value; } }
        public byte MaxRetries { get { return m_maxRetries; } set { if (value > MAX_MAXRETRIES) { value = MAX_MAXRETRIES; } m_maxRetries = value; } }
    }
}
