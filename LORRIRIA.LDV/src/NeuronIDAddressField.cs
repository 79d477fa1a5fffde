namespace LORRIRIA.LDV {

    /// <summary>
    /// Class for an 11-byte Neuron ID address.
    /// </summary>
    public sealed class NeuronIDAddressField : AddressField {
        /// <summary>
        /// Five header bytes plus the six-octet ID starting at byte 5 fill all 11 bytes.
        /// </summary>
        private const byte LENGTH = 11;
        private BitField m_domainRef;
        private BitField m_retryCount;
        private BitField m_transmitTimerIndex;
        private ByteField m_subnet;
        private NeuronIDField m_neuronID;

        internal NeuronIDAddressField(Buffer buffer, int index, bool readOnly) :
                                      base(buffer, index, LENGTH, readOnly) {
            m_domainRef = new BitField(Buffer, 1, 7, 1);
            // Only the lower nibbles of bytes 2 and 3 are read. Byte 0 and bits 0-6 of byte 1 are
            // not read by this view.
            m_retryCount = new BitField(Buffer, 2, 0, 4);
            m_transmitTimerIndex = new BitField(Buffer, 3, 0, 4);
            m_subnet = new ByteField(Buffer, 4);
            m_neuronID = new NeuronIDField(Buffer, 5);
        }

        /// <summary>
        /// Defaults readOnly to false.
        /// </summary>
        internal NeuronIDAddressField(Buffer buffer, int index) :
                                      this(buffer, index, false) {
        }

        /// <summary>
        /// Gets the Domain Ref field.
        /// </summary>
        public byte DomainRef {
            get { return m_domainRef.Value; }
        }

        /// <summary>
        /// Gets the Retry Count field.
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
        /// Gets the Neuron Subnet field.
        /// </summary>
        public byte Subnet {
            get { return m_subnet.Value; }
        }

        /// <summary>
        /// Gets the Neuron ID field.
        /// </summary>
        public NeuronID NeuronID {
            get { return m_neuronID.Value; }
        }
    }
}
