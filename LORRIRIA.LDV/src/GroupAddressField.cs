namespace LORRIRIA.LDV {

    /// <summary>
    /// Class for a 5-byte group address.
    /// </summary>
    public sealed class GroupAddressField : AddressField {
        private const byte LENGTH = 5;
        private BitField m_groupSize;
        private BitField m_domainRef;
        private BitField m_memberNumber;
        private BitField m_unackdRptTimer;
        private BitField m_retryCount;
        private BitField m_receiveTimerIndex;
        private BitField m_transmitTimerIndex;
        private ByteField m_group;

        internal GroupAddressField(Buffer buffer, int index, bool readOnly) :
                                   base(buffer, index, LENGTH, readOnly) {
            // Byte 0 holds the group size in bits 0-5. Byte 1 holds the domain bit at bit 7 and a
            // 7-bit member number, so members range 0-127.
            m_groupSize = new BitField(Buffer, 0, 0, 6);
            m_domainRef = new BitField(Buffer, 1, 7, 1);
            m_memberNumber = new BitField(Buffer, 1, 0, 7);
            m_unackdRptTimer = new BitField(Buffer, 2, 4, 4);
            m_retryCount = new BitField(Buffer, 2, 0, 4);
            // Byte 3 holds both timer indices: receive in the upper nibble, transmit in the lower
            // nibble.
            m_receiveTimerIndex = new BitField(Buffer, 3, 4, 4);
            m_transmitTimerIndex = new BitField(Buffer, 3, 0, 4);
            // The whole of byte 4 is the group number.
            m_group = new ByteField(Buffer, 4);
        }

        /// <summary>
        /// Defaults readOnly to false.
        /// </summary>
        internal GroupAddressField(Buffer buffer, int index) :
                                   this(buffer, index, false) {
        }

        /// <summary>
        /// Gets the Group Size field.
        /// </summary>
        public byte GroupSize {
            get { return m_groupSize.Value; }
        }

        /// <summary>
        /// Gets the Domain Index field.
        /// </summary>
        public byte DomainRef {
            get { return m_domainRef.Value; }
        }

        /// <summary>
        /// Gets the Member Number field.
        /// </summary>
        public byte MemberNumber {
            get { return m_memberNumber.Value; }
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
        /// Gets the Receive Timeout index field.
        /// </summary>
        public byte ReceiveTimerIndex {
            get { return m_receiveTimerIndex.Value; }
        }

        /// <summary>
        /// Gets the Transmit Timeout index field.
        /// </summary>
        public byte TransmitTimerIndex {
            get { return m_transmitTimerIndex.Value; }
        }

        /// <summary>
        /// Gets the Group address field.
        /// </summary>
        public byte Group {
            get { return m_group.Value; }
        }
    }
}
