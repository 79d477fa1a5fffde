namespace LORRIRIA.LDV.Messages
{
    /// <summary>
    /// Represents a response to a query status request.
    /// </summary>
    public sealed class QueryStatusResponse : ExplicitResponse
    {
        /// <summary>
        /// Payload size in bytes: a 1-byte command, five 16-bit counters at offsets 1 to 10, then
        /// five single bytes at offsets 11 to 15.
        /// </summary>
        private const byte LENGTH = 16;

        private ByteField m_command;
        private UInt16Field m_transmissionErrors;
        private UInt16Field m_transactionErrors;
        private UInt16Field m_receiveTransactionFull;
        private UInt16Field m_lostMessages;
        private UInt16Field m_missedMessages;
        private ByteField m_resetCause;
        private ByteField m_nodeState;
        private ByteField m_version;
        private ByteField m_errorLog;
        private ByteField m_modelNumber;

        /// <summary>
        /// Initializes a new instance of the QueryStatusResponse class.
        /// </summary>
        /// <param name="msg">The network management message to parse.</param>
        public QueryStatusResponse(ExplicitMsg msg)
            : base(msg)
        {
        }

        /// <summary>
        /// Creates bit field objects that wrap the network management payload.
        /// </summary>
        protected override void CreateFields()
        {
            // The base class runs first so that its own fields exist before this layout is mapped
            // onto the same buffer.
            base.CreateFields();

            // Fields are mapped only when the size matches exactly. On any other size they stay
            // null and Validate rejects the message, so no accessor below is reached on a short
            // buffer.
            if (this.Buffer.Length == LENGTH)
            {
                m_command = new ByteField(this.Buffer, 0);
                // Each counter takes two bytes, so the offsets step by 2: 1, 3, 5, 7, 9.
                m_transmissionErrors = new UInt16Field(this.Buffer, 1);
                m_transactionErrors = new UInt16Field(this.Buffer, 3);
                m_receiveTransactionFull = new UInt16Field(this.Buffer, 5);
                m_lostMessages = new UInt16Field(this.Buffer, 7);
                m_missedMessages = new UInt16Field(this.Buffer, 9);
                // From offset 11 every field is one byte, ending at 15, the last index of a
                // 16-byte buffer.
                m_resetCause = new ByteField(this.Buffer, 11);
                m_nodeState = new ByteField(this.Buffer, 12);
                m_version = new ByteField(this.Buffer, 13);
                m_errorLog = new ByteField(this.Buffer, 14);
                m_modelNumber = new ByteField(this.Buffer, 15);
            }
        }

        /// <summary>
        /// Checks that the specified network management payload is valid.
        /// </summary>
        protected override void Validate()
        {
            // The base checks run before the size check, so its error is the one reported when
            // both fail.
            base.Validate();

            // Valid if transaction body is comprised of 16 bytes.
            if (this.Buffer.Length != LENGTH)
                throw new LDVException(ErrorMessage.InvalidData);
        }

        /// <summary>
        /// Gets the count of transmission errors on the node.
        /// </summary>
        public ushort TransmissionErrors
        {
            get { return m_transmissionErrors.Value; }
        }

        /// <summary>
        /// Gets the transaction error count on the node. A transaction error
        /// occurs when a device misses a transmission of a response message.
        /// </summary>
        public ushort TransactionErrors
        {
            get { return m_transactionErrors.Value; }
        }

        /// <summary>
        /// Gets the receive transaction full counter. This value indicates the
        /// number of incoming transactions that were dropped.
        /// </summary>
        public ushort ReceiveTransactionFull
        {
            get { return m_receiveTransactionFull.Value; }
        }

        /// <summary>
        /// Gets the lost message count on the node.
        /// </summary>
        public ushort LostMessages
        {
            get { return m_lostMessages.Value; }
        }

        /// <summary>
        /// Gets the missed message count on the node.
        /// </summary>
        public ushort MissedMessages
        {
            get { return m_missedMessages.Value; }
        }

        /// <summary>
        /// Gets the reset cause byte.
        /// </summary>
        public byte ResetCause
        {
            get { return m_resetCause.Value; }
        }

        /// <summary>
        /// Gets the node state byte.
        /// </summary>
        public NodeState NodeState
        {
            // The raw byte is cast without a range check. Values with no NodeState member come
            // through as unnamed enum values.
            get { return (NodeState)m_nodeState.Value; }
        }

        /// <summary>
        /// Gets the version byte.
        /// </summary>
        public byte Version
        {
            get { return m_version.Value; }
        }

        /// <summary>
        /// Gets the error log byte.
        /// </summary>
        public byte ErrorLog
        {
            get { return m_errorLog.Value; }
        }

        /// <summary>
        /// Gets the model number which identifies this product.
        /// </summary>
        public byte ModelNumber
        {
            get { return m_modelNumber.Value; }
        }
    }
}
