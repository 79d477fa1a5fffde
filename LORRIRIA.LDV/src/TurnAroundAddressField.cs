namespace LORRIRIA.LDV {

    /// <summary>
    /// Class for a 4-byte turnaround address.
    /// </summary>
    public sealed class TurnAroundAddressField : AddressField {
        /// <summary>
        /// Bytes 0 and 1 are not read by this view; the data is the timer and retry nibbles in
        /// bytes 2 and 3.
        /// </summary>
        private const byte LENGTH = 4;
        private BitField m_unackdRptTimer;
        private BitField m_retryCount;
        private BitField m_transmitTimerIndex;

        internal TurnAroundAddressField(Buffer buffer, int index, bool readOnly) :
                                        base(buffer, index, LENGTH, readOnly) {
            m_unackdRptTimer = new BitField(Buffer, 2, 4, 4);
            m_retryCount = new BitField(Buffer, 2, 0, 4);
            // The upper nibble of byte 3 is not read.
            m_transmitTimerIndex = new BitField(Buffer, 3, 0, 4);
        }

        /// <summary>
        /// Defaults readOnly to false.
        /// </summary>
        internal TurnAroundAddressField(Buffer buffer, int index) :
                                        this(buffer, index, false) {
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
        /// Gets the Transmit timer index field.
        /// </summary>
        public byte TransmitTimerIndex {
            get { return m_transmitTimerIndex.Value; }
        }
    }
}
