using System;

namespace LORRIRIA.LDV.Messages
{
    /// <summary>
    /// NV Fetch response message
    /// </summary>
    public sealed class NvFetchResponse : ExplicitResponse
    {
        #region Private Fields...

        /// <summary>
        /// Byte 0 holds the network management command, so the index starts at byte 1 and the data
        /// follows it.
        /// </summary>
        private const byte INDEX_NMCOMMAND = 0;
        private const byte INDEX_INDEX8 = 1;
        private const byte INDEX_DATA8 = 2;
        /// <summary>
        /// An index of 255 in byte 1 is an escape: the real 16-bit index then sits in bytes 2 and
        /// 3, with data from byte 4.
        /// </summary>
        private const byte INDEX_INDEX16 = 2;
        private const byte INDEX_DATA16 = 4;
        private const byte MIN_LENGTH_INDEX8 = 2;
        private const byte MIN_LENGTH_INDEX16 = 4;

        private ByteField m_index8 = null;
        private UInt16Field m_index16 = null;
        private Buffer m_nvData = null;
        private NvFetchFormat m_nvFetchFormat = NvFetchFormat.Index08;

        #endregion

        #region Constructor...

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="msg">Parentage</param>
        internal NvFetchResponse(ExplicitMsg msg) : base(msg) { }

        #endregion

        #region Methods...

        /// <summary>
        /// Create the constituent fields of a NvFetchResponse message
        /// </summary>
        protected override void CreateFields()
        {
            base.CreateFields();
            // At least the command byte and the 8-bit index byte must be present before either can
            // be read.
            if (BufferLength < MIN_LENGTH_INDEX8) throw new LDVException(ErrorMessage.InvalidData);

            // This field is the same regardless of NV index format
            m_index8 = new ByteField(Buffer, INDEX_INDEX8);

            // Any index below 255 is an 8-bit index; 255 switches to the 16-bit format.
            bool indexType = (m_index8.Value < 255);

            if (indexType)
            {
                // Grab the NV data
                m_nvData = new Buffer(Buffer, 2, BufferLength - 2);
            }
            else
            {
                // If an escape byte comes with fewer than four bytes, the format stays Index08 and
                // no data buffer is made, so NvData stays null.
                if (BufferLength >= MIN_LENGTH_INDEX16)
                {
                    // There must be Index16 data
                    m_nvFetchFormat = NvFetchFormat.Index16;
                    m_index16 = new UInt16Field(Buffer, INDEX_INDEX16);
                    m_nvData = new Buffer(Buffer, INDEX_DATA16, BufferLength - INDEX_DATA16);
                }
            }
        }

        /// <summary>
        /// Validate that all constituent fields are conformant
        /// </summary>
        protected override void Validate()
        {
            // The 8-bit format only needs two bytes and the 16-bit format needs four. Index reads
            // whichever index field matches the format chosen in CreateFields.
            base.Validate();
            if (NvFetchFormat == NvFetchFormat.Index08 && BufferLength >= MIN_LENGTH_INDEX8) return;
            if (NvFetchFormat == NvFetchFormat.Index16 && BufferLength >= MIN_LENGTH_INDEX16) return;
            // Invalid message format
            throw new LDVException(ErrorMessage.InvalidData);
        }

        #endregion

        #region Properties...

        /// <summary>
        /// Returns the NV data in the response. Will return null if an Index Only fetch request.
        /// </summary>
        public Buffer NvData { get { return m_nvData; } }

        /// <summary>
        /// Fetch the NV data index.
        /// </summary>
        public UInt16 Index { get { return (NvFetchFormat == NvFetchFormat.Index08) ? m_index8.Value : m_index16.Value; } }

        /// <summary>
        /// Returns the NV fetch format in the message, which is represented by the size of the index field(8 bits or 16 bits)
        /// </summary>
        public NvFetchFormat NvFetchFormat { get { return m_nvFetchFormat; } }

        #endregion
    }

}
