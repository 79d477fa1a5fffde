/*
 * Wraps a network-variable message whose data bytes are kept raw. Byte 0 packs a 6-bit selector
 * high part in bits 0–5, the direction in bit 6 and the format flag in bit 7. Byte 1 holds the
 * selector low byte, and every byte from offset 2 on is exposed as the NvData sub-buffer.
 * CreateFields binds these views to the buffer, Initialize stamps the format flag, and Validate
 * rejects buffers whose flag or length do not fit this layout.
 */
using System;
using System.Text;

namespace LORRIRIA.LDV.Messages
{
    public sealed class UnprocessedNvMsg : NvMsg
    {
        /// <summary>
        /// 2 is the header alone; 33 leaves room for 31 data bytes after it.
        /// </summary>
        public const byte MIN_BUFFER_LENGTH = 0x2;
        public const byte MAX_BUFFER_LENGTH = 33;

        #region private data

        #region constants

        /// <summary>
        /// The first three offsets all name byte 0 because format, direction and selector high
        /// share that byte as separate bit ranges.
        /// </summary>
        private const byte INDEX_FORMAT = 0;
        private const byte INDEX_DIRECTION = 0;
        private const byte INDEX_NVSELECTORHI = 0;
        private const byte INDEX_NVSELECTORLO = 1;
        private const byte INDEX_DATA = 2;

        #endregion

        BitField m_format = null;
        BitField m_direction = null;
        BitField m_selectorHi = null;
        ByteField m_selectorLo = null;
        Buffer m_data = null;

        #endregion

        #region constructors and class methods

        internal UnprocessedNvMsg(byte length)
            : base(length)
		{
		}

        /// <summary>
        /// The buffer is sized as the 2 header bytes plus snvt.Size, so m_data spans exactly the
        /// bytes the SNVT writes into it.
        /// </summary>
        public UnprocessedNvMsg(
            UInt16 selector,
            Direction direction,
            SNVT snvt
            )
            : base ((byte)(INDEX_DATA + snvt.Size))
        {
            Direction = direction;
            Selector = selector;
           
            snvt.Write(m_data.AsStream);
        }

        public UnprocessedNvMsg(
            UInt16 selector,
            Direction direction
            )
            : base(INDEX_DATA)
        {
            Direction = direction;
            Selector = selector;
        }

        #endregion

        #region private utilities

        private UInt16 GetSelector()
        {
            byte nvSelectorHi = m_selectorHi.Value;
            
            // Rebuilds the 14-bit selector: a high part of 0x12 and a low byte of 0x34 give
            // 0x1234.
            return (UInt16)((nvSelectorHi << 8) | m_selectorLo.Value);
        }

        private void SetSelector(
            UInt16 value
            )
        {
            // The high byte goes into the 6-bit field in byte 0 and the low byte into byte 1; for
            // 0x1234 that is 0x12 and 0x34.
            m_selectorHi.Value = (byte) ((value & 0xFF00) >> 8);
            m_selectorLo.Value = (byte)(value & 0xFF);
        }

        #endregion

        protected override void CreateFields()
        {
            base.CreateFields();

            m_selectorHi = new BitField(Buffer, INDEX_NVSELECTORHI, 0, 6);
            m_direction = new BitField(Buffer, INDEX_DIRECTION, 6, 1);
            m_format = new BitField(Buffer, INDEX_FORMAT, 7, 1);
            m_selectorLo = new ByteField(Buffer, INDEX_NVSELECTORLO);
            // The data view starts after the header and covers the rest of the buffer, so a 2-byte
            // message has an empty NvData.
            m_data = new Buffer(Buffer, INDEX_DATA, BufferLength - INDEX_DATA);
        }

        protected override void Initialize()
        {
            base.Initialize();
            m_format.Value = (byte)MsgDataFormat.UnprocessedNV;
        }
       
        protected override void Validate()
        {
            base.Validate();

            // A buffer whose bit 7 does not match the UnprocessedNV format is refused with
            // InvalidUnprocessedNvMsg.
            bool flag = Format == MsgDataFormat.UnprocessedNV;

            if (!flag)
            {
                throw new LDVException(ErrorMessage.InvalidUnprocessedNvMsg);
            }

            // Anything shorter than the 2-byte header cannot hold a selector.
            flag = BufferLength >= INDEX_DATA;

            if (!flag)
            {
                throw new LDVException(ErrorMessage.InvalidUnprocessedNvMsg);
            }
        }

        public override void Dump(DumpBuilder builder)
        {
            builder.WriteLine("--- UnprocessedNvMsg ---");
            DumpBytes(builder);
            builder.WriteLine("FormattedValue: {0}", Format);
            builder.WriteLine("Direction: {0}", Direction);
                      
            StringBuilder data = new StringBuilder(100);

            // Each data byte is printed as two hex digits and a space, e.g. "01 A0 ".
            for (int i = 0; i < m_data.Length; ++i)
            {
                data.AppendFormat("{0:X2} ", m_data[i]);
            }

            builder.WriteLine("Data: {0}", data.ToString());
        }

        #region properties

        public MsgDataFormat Format
        {
            get
            {
                return (MsgDataFormat) m_format.Value;
            }
        }

        public Direction Direction
        {
            get
            {
                return (Direction)m_direction.Value;
            }
            set
            {
                m_direction.Value = (byte)value;
            }
        }

        public Buffer NvData
        {
            get
            {
                return m_data;
            }
        }

        public override MsgDataType MsgDataType
        {
            get
            {
                return MsgDataType.UnprocessedNV;
            }
        }

        public UInt16 Selector
        {
            get
            {
                return GetSelector();
            }
            set
            {
                SetSelector(value);
            }
        }

        #endregion
	}
}
