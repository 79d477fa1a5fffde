namespace LORRIRIA.LDV {

    /// <summary>
    /// Class for a 5-byte subnet/node address.
    /// </summary>
    public sealed class SubnetNodeAddressField : AddressField {
        /// <summary>
        /// Byte 0 is not read by this view; the address data sits in bytes 1-4.
        /// </summary>
        private const byte LENGTH = 5;
        private BitField m_domainRef;
        private BitField m_node;
        private BitField m_unackdRptTimer;
        private BitField m_retryCount;
        private BitField m_transmitTimerIndex;
        private ByteField m_subnet;

        internal SubnetNodeAddressField(Buffer buffer, int index, bool readOnly) :
                                        base(buffer, index, LENGTH, readOnly) {
            // The domain bit at bit 7 and the 7-bit node share byte 1, so node numbers range
            // 0-127.
            m_domainRef = new BitField(Buffer, 1, 7, 1);
            m_node = new BitField(Buffer, 1, 0, 7);
            // Byte 2 splits into the repeat timer in the upper nibble and the retry count in the
            // lower nibble.
            m_unackdRptTimer = new BitField(Buffer, 2, 4, 4);
            m_retryCount = new BitField(Buffer, 2, 0, 4);
            // Only the lower nibble of byte 3 is read.
            m_transmitTimerIndex = new BitField(Buffer, 3, 0, 4);
            m_subnet = new ByteField(Buffer, 4);
        }

        /// <summary>
        /// Defaults readOnly to false.
        /// </summary>
        internal SubnetNodeAddressField(Buffer buffer, int index) :
                                        this(buffer, index, false) {
        }

        /// <summary>
        /// Gets the Domain Index field.
        /// </summary>
        public byte DomainRef {
            get { return m_domainRef.Value; }
        }

        /// <summary>
        /// Gets the Node field.
        /// </summary>
        public byte Node {
            get { return m_node.Value; }
        }

        /// <summary>
        /// Gets the Unackd Timer index field.
        /// </summary>
        public byte UnackdRptTimer {
            get { return m_unackdRptTimer.Value; }
        }

        /// <summary>
        /// Gets the Retry Count index field.
        /// </summary>
        public byte RetryCount {
            get { return m_retryCount.Value; }
        }

        /// <summary>
        /// Gets the Transmit Timeout index field.
        /// </summary>
        public byte TransmitTimerIndex {
            get { return m_transmitTimerIndex.Value; }
        }

        /// <summary>
        /// Gets the Subnet field.
        /// </summary>
        public byte Subnet {
            get { return m_subnet.Value; }
        }
    }
}
