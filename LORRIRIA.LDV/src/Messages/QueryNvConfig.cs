using System;

namespace LORRIRIA.LDV.Messages
{
    /// <summary>
    /// This messsage is derived from an ExplicitMsg type.  This message type queries Lonworks nodes for their network
    /// variable configuration.  You need to specify the <see cref="LORRIRIA.LDV.Messages.QueryNvConfigMsg.NvIndex"/>
    /// and <see cref="LORRIRIA.LDV.Messages.QueryNvConfigMsg.PrimaryIndex"/>. <see cref="LORRIRIA.LDV.Messages.QueryNvConfigMsg.NvIndex"/>
    /// is the index into the devices network variable configuration table. <see cref="LORRIRIA.LDV.Messages.QueryNvConfigMsg.PrimaryIndex"/>
    /// is the index of the primary network variable.  This can be left off when you specify 0, or set the
    /// <see cref="LORRIRIA.LDV.Messages.QueryNvConfigMsg.PrimaryIndex"/> member to <see cref="LORRIRIA.LDV.NvConfig.NONE"/>.
    /// </summary>
    public sealed class QueryNvConfigMsg : ExplicitMsg
    {
        #region Constants
        /// <summary>
        /// Lengths include the command byte. An 8-bit index takes 1 byte, and a 16-bit index takes
        /// an 0xFF escape byte plus 2 bytes. So 8/8 needs 3 bytes, 8/16 or 16/8 needs 5, and 16/16
        /// needs 7.
        /// </summary>
        private const byte LENGTH_0808 = 3;
        private const byte LENGTH_0816 = 5;
        private const byte LENGTH_1608 = 5;
        private const byte LENGTH_1616 = 7;
        #endregion /Constants

        #region Private Members
        private byte m_nvIndexSize;
        private byte m_priIndexSize;
        private ByteField m_command = null;
        private ByteField m_nvIndex08 = null;
        private UInt16Field m_nvIndex16 = null;
        private ByteField m_priIndex08 = null;
        private UInt16Field m_priIndex16 = null;
        #endregion /Private Members

        /// <summary>
        /// Constructor is really only used by factory methods, but you can construct with a generic instance.
        /// </summary>
        /// <param name="msg"></param>
        internal QueryNvConfigMsg(MsgData msg)
            : base(msg)
        {
            ParseBuffer();
        }

        /// <summary>
        /// Construct a message with device with a nvIndex and primary index, can only specify 0 for 8 bit value.
        /// </summary>
        /// <param name="nvIndex">Valid values range from 0x00 - 0xFF, can't use 0xFF.</param>
        /// <param name="primaryIndex">Valid values range from 0x00 - 0xFF, can't use 0xFF.</param>
        public QueryNvConfigMsg(byte nvIndex, byte primaryIndex)
            : base(LENGTH_0808)
        {
            // 0xFF is rejected as an 8-bit index because on the wire it signals that a 16-bit
            // index follows.
            if(nvIndex == 0xFF) throw new LDVException(ErrorMessage.InvalidData);
            if(primaryIndex == 0xFF) throw new LDVException(ErrorMessage.InvalidData);

            m_nvIndexSize = 8;
            m_priIndexSize = 8;
            m_command = new ByteField(this.Buffer, 0);
            m_nvIndex08 = new ByteField(this.Buffer, 1);
            m_priIndex08 = new ByteField(this.Buffer, 2);
            m_command.Value = (byte)Command.QueryNvConfig;
            m_nvIndex08.Value = nvIndex;
            m_priIndex08.Value = primaryIndex;
        }

        /// <summary>
        /// Construct a message with device with a nvIndex and primary index, can't specify 0xFF for 16 bit value.
        /// </summary>
        /// <param name="nvIndex">Valid values range from 0x0000 - 0xFFFE, can't use 0xFF.</param>
        /// <param name="primaryIndex">Valid values range from 0x00 - 0xFF, can't use 0xFF.</param>
        public QueryNvConfigMsg(UInt16 nvIndex, UInt16 primaryIndex)
            : base(LENGTH_1616)
        {
            m_nvIndexSize = 16;
            m_priIndexSize = 16;
            m_command = new ByteField(this.Buffer, 0);
            m_nvIndex08 = new ByteField(this.Buffer, 1);
            m_nvIndex16 = new UInt16Field(this.Buffer, 2);
            m_priIndex08 = new ByteField(this.Buffer, 4);
            m_priIndex16 = new UInt16Field(this.Buffer, 5);
            m_command.Value = (byte)Command.QueryNvConfig;
            // The 0xFF escape bytes come before each 16-bit value, so the layout is command, FF,
            // nv(2), FF, primary(2).
            m_nvIndex08.Value = 0xFF;
            m_nvIndex16.Value = nvIndex;
            m_priIndex08.Value = 0xFF;
            m_priIndex16.Value = primaryIndex;
        }

        private void ThrowParseError()
        {
            throw new LDVException(ErrorMessage.InvalidData);
        }
        private void ParseBuffer()
        {
            int offset = 0;
            // The minimum message is the command byte plus two 8-bit indices.
            if (BufferLength < LENGTH_0808) ThrowParseError();
            m_command = new ByteField(this.Buffer, offset++);

            m_nvIndexSize = 8;
            m_nvIndex08 = new ByteField(this.Buffer, offset++);
            // An 0xFF here means the next two bytes are the 16-bit network variable index.
            if (m_nvIndex08.Value == 0xFF)
            {
                if (BufferLength < LENGTH_1608) ThrowParseError();
                m_nvIndexSize = 16;
                m_nvIndex16 = new UInt16Field(this.Buffer, offset);
                offset += 2;
            }

            m_priIndexSize = 8;
            m_priIndex08 = new ByteField(this.Buffer, offset++);
            if (m_priIndex08.Value == 0xFF)
            {
                // The required length depends on the size of the first index: 5 bytes when it was
                // 8-bit, 7 when it was 16-bit.
                if (BufferLength < ((m_nvIndexSize == 8) ? LENGTH_0816 : LENGTH_1616)) ThrowParseError();
                m_priIndexSize = 16;
                m_priIndex16 = new UInt16Field(this.Buffer, offset);
                offset += 2;
            }
            // Any bytes left after the parsed fields make the message invalid. Trailing data is
            // not ignored.
            if (offset < BufferLength) ThrowParseError();
        }

        public byte NvIndexSize { get { return m_nvIndexSize; } }
        public byte PrimaryIndexSize { get { return m_priIndexSize; } }
        public UInt16 NvIndex 
        { 
            get
            {
                // The accessor follows the size chosen during parsing or construction, and only
                // the matching field is populated.
                return (m_nvIndexSize == 8) ? m_nvIndex08.Value : m_nvIndex16.Value;
            }
        }
        public UInt16 PrimaryIndex
        {
            get
            {
                return (m_priIndexSize == 8) ? m_priIndex08.Value : m_priIndex16.Value;
            }
        }
    }

    /// <summary>
    /// The <see cref="LORRIRIA.LDV.Messages.ExplicitResponse"/> expected from the <see cref="LORRIRIA.LDV.Messages.QueryNvConfigMsg"/>.
    /// </summary>
    public sealed class QueryNvConfigResponse : ExplicitResponse
    {
        #region Constants
        private const byte LENGTH = 4;
        #endregion /Constants

        #region Private Members
        private ByteField m_command = null;
        private BitField m_priority = null;
        private BitField m_direction = null;
        private BitField m_selectorMSB = null;
        private ByteField m_selectorLSB = null;
        private BitField m_addrTableIndex = null;
        private BitField m_authenticated = null;
        private BitField m_service = null;
        private BitField m_turnAround = null;
        #endregion /Private Members
        public QueryNvConfigResponse(LORRIRIA.LDV.Messages.ExplicitMsg msg) : base(msg) { }
        private UInt16 GetSelector()
        {
            UInt16 value = m_selectorMSB.Value;
            // Forms a 14-bit selector from the 6 high bits in byte 1 and byte 2. For example, 0x3F
            // and 0xFF give 0x3FFF.
            value = (UInt16)((value << 8) | m_selectorLSB.Value);
            return value;
        }

        #region Explicit Message Impl
        protected override void CreateFields()
        {
            base.CreateFields();

            // Fields are laid out only for an exact 4-byte response. For other lengths they are
            // left null, and Validate then rejects the response.
            if (this.Buffer.Length != LENGTH) return;
            m_command = new ByteField(this.Buffer, 0);
            m_priority = new BitField(this.Buffer, 1, 7, 1);
            m_direction = new BitField(this.Buffer, 1, 6, 1);
            m_selectorMSB = new BitField(this.Buffer, 1, 0, 6);
            m_selectorLSB = new ByteField(this.Buffer, 2);
            // Byte 3 holds the address table index in bits 0-3, authenticated in bit 4, service in
            // bits 5-6 and turnaround in bit 7.
            m_addrTableIndex = new BitField(this.Buffer, 3, 0, 4);
            m_authenticated = new BitField(this.Buffer, 3, 4, 1);
            m_service = new BitField(this.Buffer, 3, 5, 2);
            m_turnAround = new BitField(this.Buffer, 3, 7, 1);
        }
        protected override void Validate()
        {
            base.Validate();
            if (this.Buffer.Length != LENGTH)
                throw new LDVException(ErrorMessage.InvalidData);
        }
        #endregion /Explicit Message Impl

        #region Public Properties
        public byte AddrTableIndex { get { return m_addrTableIndex.Value; } }
        public bool Authenticated { get { return Convert.ToBoolean(m_authenticated.Value); } }
        public Direction Direction { get { return (Direction)m_direction.Value; } }
        public UInt16 Selector { get { return GetSelector(); } }
        public bool Priority { get { return Convert.ToBoolean(m_priority.Value); } }
        public ServiceType Service { get { return (ServiceType)m_service.Value; } }
        public bool TurnAround { get { return Convert.ToBoolean(m_turnAround.Value); } }
        #endregion /Public Properties
    }
}
