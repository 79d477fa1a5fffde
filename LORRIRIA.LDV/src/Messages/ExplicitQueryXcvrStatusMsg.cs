using System;

namespace LORRIRIA.LDV.Messages
{
    /// <summary>
    /// Represents a Query Xcvr Status explicit message
    /// </summary>
    public sealed class QueryXcvrStatusMsg : ExplicitMsg
    {
        #region Constants...

        /// <summary>
        /// The request is only the command byte.
        /// </summary>
        private const byte LENGTH = 1;

        #endregion

        #region Private Fields...

        private ByteField m_command;

        #endregion

        #region Public Constructor...

        /// <summary>
        /// Used internally in responding to this message
        /// </summary>
        /// <param name="msg"></param>
        internal QueryXcvrStatusMsg(ExplicitMsg msg)
            : base(msg)
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        public QueryXcvrStatusMsg() : base(LENGTH) 
        {
            // This relies on CreateFields having built m_command during base construction with a
            // one-byte buffer.
            m_command.Value = (byte) Command.QueryXcvrStatus;
        }

        #endregion

        #region Methods...

        /// <summary>
        /// Create messages constituent fields
        /// </summary>
        protected override void CreateFields()
        {
            base.CreateFields();
            // Any other length leaves m_command null, and Validate rejects it.
            if (Buffer.Length == LENGTH)
            {
                m_command = new ByteField(Buffer, 0);
            }
        }

        /// <summary>
        /// Validate the messages constituent fields 
        /// </summary>
        protected override void Validate()
        {
          base.Validate();
            if (Buffer.Length != LENGTH) throw new LDVException(ErrorMessage.InvalidData);
        }

        #endregion
    }

    /// <summary>
    /// Represents a Query Xcvr Status response message
    /// </summary>
    public sealed class QueryXcvrStatusResponse : ExplicitResponse
    {
        #region Constants...

        /// <summary>
        /// Register data is optional: a one-byte response gives an empty Registers buffer.
        /// </summary>
        private const byte MIN_LENGTH = 1;

        #endregion

        #region Private Fields...

        private ByteField m_command;
        private Buffer m_registers;

        #endregion

        #region Constructor...

        /// <summary>
        /// Used internally in responding to request messages
        /// </summary>
        /// <param name="msg"></param>
        public QueryXcvrStatusResponse(ExplicitMsg msg) : base(msg) { }

        #endregion

        #region Methods...

        /// <summary>
        /// create component fields
        /// </summary>
        protected override void CreateFields()
        {
            base.CreateFields();
            if (Buffer.Length >= MIN_LENGTH)
            {
                m_command = new ByteField(Buffer, 0);
                // The last argument makes the register view read-only. Registers stays null if
                // CreateFields found no bytes.
                m_registers = new Buffer(Buffer, 1, Buffer.Length - 1, true);
            }
        }

        /// <summary>
        /// Validate the messages constituent fields 
        /// </summary>
        protected override void Validate()
        {
            base.Validate();
            if (Buffer.Length < MIN_LENGTH ) throw new LDVException(ErrorMessage.InvalidData);
        }

        #endregion

        #region Properties...

        /// <summary>
        /// Returns a readonly buffer of the transceiver register data
        /// </summary>
        public Buffer Registers { get { return m_registers; } }

        #endregion
    }
}
