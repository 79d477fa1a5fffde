using System;
using System.IO;

namespace LORRIRIA.LDV
{
    /// <summary>
    /// This is a simple cast class used to parse send Network Addresses.
    /// </summary>
    internal static class SendAddressFactory
    {
        /// <summary>
        /// Parse will look at the first byte of the send NetAddress and determine the specific type
        /// of NetAddress the it is.  If all things go well we return a more specific type of NetAddress object.
        /// </summary>
        /// <param name="reader">BinaryReader object from which to read message from.</param>
        /// <returns>A new instance of a send NetAdress or derived class instance.</returns>
        public static NetAddress Create(BinaryReader reader)
        {
            NetAddress msg = null;
            // Send addresses are also 11 bytes. Here the format sits in bits 1-5 of byte 1, unlike
            // the receive layout.
            byte[] ascii = reader.ReadBytes(LDV32.ADDRDTL_LENGTH);
            Buffer buffer = new Buffer(ascii);
            BitField _format = new BitField(buffer, 0, 1, 5);
            byte format = _format.Value;

            // Cast into the specific needed NetAddress format
            MemoryStream mstream = new MemoryStream(ascii);
            reader = new BinaryReader(mstream);
            switch (format)
            {
                case SendSubnetNodeAddress.INDEX_SUBNETNODE:
                    msg = new SendSubnetNodeAddress();
                    break;
                case SendGroupAddress.INDEX_GROUP:
                    msg = new SendGroupAddress();
                    break;
                case SendNeuronIDAddress.INDEX_NEURONID:
                    msg = new SendNeuronIDAddress();
                    break;
                case SendBroadcastAddress.INDEX_BROADCAST:
                    msg = new SendBroadcastAddress();
                    break;
                // An unrecognised code yields NoNetAddress, not an exception.
                default:
                    msg = new NoNetAddress();
                    break;
            }
            msg.Read(reader);
            return msg;
        }
    }

    /// <summary>
    /// The base class for the SendBroadcastAddress, SendGroupAddress, SendNeuronIDAddress, and
    /// SendSubnetNodeAddress.  This class can not be instantiated directly only one of the derived types.
    /// </summary>
    public abstract class SendAddress : NetAddress
    {
        #region Protected Members
        /// <summary>
        /// Byte 0 carries the transmit timer in bits 0-1 and the address mode in bit 7. Byte 1
        /// carries authenticated, reserved and format. Byte 2 carries domain, service and retry
        /// count. Byte 3 carries acknowledge request and priority.
        /// </summary>
        protected const byte INDEX_ADDRMODE = 0;
        protected const byte INDEX_ALT_REP = 0;
        protected const byte INDEX_TRANSMITTIMER = 0;
        protected const byte INDEX_AUTHENTICATED = 1;
        protected const byte INDEX_BYTE1RSVD = 1;
        protected const byte INDEX_FORMAT = 1;
        protected const byte INDEX_DOMAIN = 2;
        protected const byte INDEX_SERVICE = 2;
        protected const byte INDEX_RETRYCOUNT = 2;
        protected const byte INDEX_ACKREQUEST = 3;
        protected const byte INDEX_PRIORITY = 3;
        #endregion /Protected Members

        #region Private Members
        private ByteField m_altRep = null;
        private BitField m_transmitTimer = null;
        private BitField m_addrMode = null;
        private BitField m_authenticated = null;
        private BitField m_byte1Rsvd = null;
        private BitField m_format = null;
        private BitField m_domain = null;
        private BitField m_service = null;
        private BitField m_retryCount = null;
        private BitField m_ackReq = null;
        private BitField m_priority = null;
        #endregion /Private Members

        #region Constructors
        /// <summary>
        /// Creates a NetAddress for sending messages.
        /// </summary>
        /// <param name="size">Size of the underling message.</param>
        internal SendAddress(byte size) : base(size) { }
        #endregion /Constructors

        #region Protected Members
        /// <summary>
        /// Creates fields within byte stream based on legal messages.  For most purposes this section
        /// from driver to driver is identical so we put the common functionality in here and allow
        /// the derived classes to do the differences.
        /// </summary>
        protected override void CreateFields()
        {
            m_altRep = new ByteField(this, INDEX_ALT_REP);
            m_transmitTimer = new BitField(this, INDEX_TRANSMITTIMER, 0, 2);
            m_addrMode = new BitField(this, INDEX_ADDRMODE, 7);
            m_authenticated = new BitField(this, INDEX_AUTHENTICATED, 7);
            m_byte1Rsvd = new BitField(this, INDEX_BYTE1RSVD, 6);
            // These format bits must match the mask the send factory uses.
            m_format = new BitField(this, INDEX_FORMAT, 1, 5);
            m_domain = new BitField(this, INDEX_DOMAIN, 7, 1);
            m_service = new BitField(this, INDEX_SERVICE, 4, 3);
            m_retryCount = new BitField(this, INDEX_RETRYCOUNT, 0, 4);
            m_ackReq = new BitField(this, INDEX_ACKREQUEST, 4, 2);
            m_priority = new BitField(this, INDEX_PRIORITY, 7);
        }
        /// <summary>
        /// Dump fields method is a common section to all four versions so the members of this instance are written
        /// out to the builder.
        /// </summary>
        /// <param name="builder"></param>
        protected void DumpFields(DumpBuilder builder)
        {
            builder.WriteLine("AddrMode: {0}", AddrMode);
            builder.WriteLine("Authenticated: {0}", Authenticated);
            builder.WriteLine("Domain: {0}", Domain);
            builder.WriteLine("Priority: {0}", Priority);
            builder.WriteLine("Format: {0}", Format);
            builder.WriteLine("Service: {0}", Service);
            builder.WriteLine("RetryCount: {0}", RetryCount);
            builder.WriteLine("AckRequest: {0}", AckRequest);
        }
        /// <summary>
        /// Initialize prepares a freshly created instance for write operations.  Work has to be done here since the
        /// Buffer has been allocated but non of the fields work on the data yet.  This sets up default settings
        /// for various members.
        /// </summary>
        protected override void Initialize()
        {
            // We want to set default setting for NetworkAddress fields
            m_authenticated.Value = 0;
            // Fields the caller set before Write stay as they were, apart from the ones reset in
            // this method.
            m_byte1Rsvd.Value = 0;
            m_domain.Value = 0;
            m_service.Value = 0;
            m_priority.Value = 0;

            // Trick because EnumerationBit wasn't initially setup to use byte type converters.
            m_transmitTimer.Value = (byte)TransmitTimer.MIP_Specific;
        }
        /// <summary>
        /// Sets the format member of the NetAddress string...basically the addressing mode byte.
        /// </summary>
        /// <param name="format"></param>
        protected void SetFormat(byte format)
        {
            m_format.Value = format;
        }
        /// <summary>
        /// Validates the NetAddress but there is nothing in this abstract class to validate.
        /// </summary>
        protected override void Validate()
        {
        }
        #endregion /Protected Members

        #region Public Properties
        public AddressMode AddrMode { get { return (AddressMode)m_addrMode.Value; } }
        public bool Authenticated
        {
            get { return Convert.ToBoolean(m_authenticated.Value); }
            set { m_authenticated.Value = Convert.ToByte(value); }
        }
        public byte RetryCount
        {
            get { return m_retryCount.Value; }
            set { m_retryCount.Value = value; }
        }
        public TransmitTimer TransmitTimer
        {
            get { return (TransmitTimer)m_transmitTimer.Value; }
            set { m_transmitTimer.Value = (byte)value; }
        }
        public bool Priority
        {
            get { return Convert.ToBoolean(m_priority.Value); }
            set { m_priority.Value = Convert.ToByte(value); }
        }
        public bool Domain
        {
            get { return Convert.ToBoolean(m_domain.Value); }
            set { m_domain.Value = Convert.ToByte(value); }
        }
        public AcknowledgeRequest AckRequest
        {
            get { return (AcknowledgeRequest)m_ackReq.Value; }
            set { m_ackReq.Value = (Byte)value; }
        }
        public byte AltRepeat
        {
            get { return m_altRep.Value; }
            set { m_altRep.Value = value; }
        }
        /// <summary>
        /// Gets the numeric value representing the class for a particular NetAddress object.  There is one constant
        /// for each of the derived NetAddress types.
        /// </summary>
        public byte Format
        {
            get { return m_format.Value; }
        }
        public ServiceType Service
        {
            get { return (ServiceType)m_service.Value; }
            set
            {
                // Setting Service also overwrites RetryCount and AckRequest. Set those properties
                // afterwards if other values are needed.
                if (value == ServiceType.Turnaround)
                {
                    // A turnaround service gets retry count 15 (0x0F) and acknowledgement. Every
                    // other service gets 0 retries and no acknowledgement.
                    m_retryCount.Value = 0x0F;
                    m_ackReq.Value = (Byte)AcknowledgeRequest.Acknowledge;
                }
                else
                {
                    m_retryCount.Value = 0;
                    m_ackReq.Value = (Byte)AcknowledgeRequest.Unacknowledge;
                }
                m_service.Value = (byte)value;
            }
        }
        #endregion /Public Properties
    }
 
    /// <summary>
    /// This NetAddress class is to be used to send broadcast messages.  This object controls the send
    /// network address format of the message.
    /// </summary>
    public sealed class SendBroadcastAddress : SendAddress
    {
        #region Private Members
        private DomainIndex m_domainIndex = null;
        private ByteField m_dstSubnet = null;
        #endregion /Private Members

        /// <summary>
        /// Creates a SendBroadcastAddress instance.
        /// </summary>
        public SendBroadcastAddress() : base(11) { }

        /// <summary>
        /// Name of this class type.
        /// </summary>
        public override NetAddressType AddressType { get { return NetAddressType.SendBroadcast; } }

        #region SendAddress Impl.
        /// <summary>
        /// Creates fields within byte stream.  Since this protocol defines two fields dstSubnet
        /// and DomainIndex this method will create those two fields the other fields will be handled
        /// by the base class.
        /// </summary>
        protected override void CreateFields()
        {
            base.CreateFields();

            // Create our specific fields to this class type
            m_domainIndex = new DomainIndex(this, INDEX_DOMAIN);
            m_dstSubnet = new ByteField(this, 3);
        }
        /// <summary>
        /// Initializes a freshly created instance for write operations.  We need to set the format of this
        /// address since it is broadcast format.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            SetFormat(INDEX_BROADCAST);
        }
        protected override void Validate()
        {
            base.Validate();
            if (Format != INDEX_BROADCAST)
            {
                throw new LDVException(ErrorMessage.InvalidSendBroadcastAddress);
            }
        }
        #endregion /SendAddress Impl.

        #region Dump
        public override void Dump(DumpBuilder builder)
        {
            builder.WriteLine("--- SendBroadcastAddress ---");
            DumpFields(builder);
            builder.WriteLine("{ SendBroadcastAddress");
            builder.WriteLine("Domain Index: {0}", DomainIndex);
            builder.WriteLine("Dst. Subnet: {0}", DstSubnet);
            builder.WriteLine("}");
        }
        #endregion

        #region Public Properties
        public DomainIndex DomainIndex { get { return m_domainIndex; } }
        public byte DstSubnet
        {
            get { return m_dstSubnet.Value; }
            set { m_dstSubnet.Value = value; }
        }
        #endregion /Public Properties
    }

    /// <summary>
    /// The SendGroupAddress class is to be used to send group messages.  This object controls the send
    /// network address format of the message.
    /// </summary>
    public sealed class SendGroupAddress : SendAddress
    {
        #region Private Members
        private DomainIndex m_domainIndex = null;
        private ByteField m_group = null;
        #endregion /Private Members

        /// <summary>
        /// Creates a SendGroupAddress instance.
        /// </summary>
        public SendGroupAddress() : base(11) { }

        /// <summary>
        /// Name of this class type.
        /// </summary>
        public override NetAddressType AddressType { get { return NetAddressType.SendGroup; } }

        #region SendAddress Impl.
        /// <summary>
        /// Creates fields within byte stream.  Since this protocol defines two fields Group
        /// and DomainIndex this method will create those two fields the other fields will be handled
        /// by the base class.
        /// </summary>
        protected override void CreateFields()
        {
            base.CreateFields();

            // Create our specific fields to this class type
            m_domainIndex = new DomainIndex(this, INDEX_DOMAIN);
            m_group = new ByteField(this, 3);
        }
        /// <summary>
        /// Initializes a freshly created instance for write operations.  We need to set the format of this
        /// address since it is group format.  Format = 1.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // A literal 1 is used here, which equals INDEX_GROUP, the value Validate checks for.
            SetFormat(1);
        }
        protected override void Validate()
        {
            base.Validate();
            if (Format != INDEX_GROUP)
            {
                throw new LDVException(ErrorMessage.InvalidSendGroupAddress);
            }
        }
        #endregion /SendAddress Impl.

        #region Dump
        public override void Dump(DumpBuilder builder)
        {
            builder.WriteLine("--- SendGroupAddress ---");
            DumpFields(builder);
            builder.WriteLine("{ SendGroupAddress");
            builder.WriteLine("Domain Index: {0}", DomainIndex);
            builder.WriteLine("Group: {0}", Group);
            builder.WriteLine("}");
        }
        #endregion

        #region Public Properties
        public DomainIndex DomainIndex { get { return m_domainIndex; } }
        /// <summary>
        /// Get/sets the group id associated with this SendGroupAddress object.
        /// </summary>
        public byte Group
        {
            get { return m_group.Value; }
            set { m_group.Value = value; }
        }
        #endregion /Public Properties
    }

    /// <summary>
    /// The SendNeuronIDAddress class is to be used to send neuron id messages.  This object controls the send
    /// network address format of the message.
    /// </summary>
    public sealed class SendNeuronIDAddress : SendAddress
    {
        #region Private Members
        private DomainIndex m_domainIndex = null;
        private ByteField m_dstSubnet = null;
        private NeuronIDField m_dstNeuronID = null;
        #endregion /Private Members

        #region Constructors
        /// <summary>
        /// Creates a SendNeuronIDAddress instance.
        /// </summary>
        public SendNeuronIDAddress() : base(11) { }
        #endregion /Constructors

        /// <summary>
        /// Name of this class type.
        /// </summary>
        public override NetAddressType AddressType { get { return NetAddressType.SendNeuronID; } }

        #region SendAddress Impl.
        /// <summary>
        /// Creates fields within byte stream.  Since this protocol defines two fields dstSubnet and dstNeuronID
        /// this method will create those two fields the other fields will be handled by the base class.
        /// </summary>
        protected override void CreateFields()
        {
            base.CreateFields();

            // Create our specific fields to this class type
            m_domainIndex = new DomainIndex(this, INDEX_DOMAIN);
            m_dstSubnet = new ByteField(this, 3);
            // The Neuron ID field starts at byte 4, after the subnet in byte 3.
            m_dstNeuronID = new NeuronIDField(this, 4);
        }
        /// <summary>
        /// Initializes a freshly created instance for write operations.  We need to set the format of this
        /// address since this class is of type neuron id format.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // A literal 3 is used here, which equals INDEX_NEURONID, the value Validate checks
            // for.
            SetFormat(3);
        }
        protected override void Validate()
        {
            base.Validate();
            if (Format != INDEX_NEURONID)
            {
                throw new LDVException(ErrorMessage.InvalidSendNeuronIDAddress);
            }
        }
        #endregion /SendAddress Impl.

        #region Dump
        public override void Dump(DumpBuilder builder)
        {
            builder.WriteLine("--- SendNeuronIDAddress ---");
            DumpFields(builder);
            builder.WriteLine("{ SendNeuronIDAddress");
            builder.WriteLine("Domain Index: {0}", DomainIndex);
            builder.WriteLine("Dst. Subnet: {0}", DstSubnet);
            builder.WriteLine("Dst Neuron ID: {0}", DstNeuronID);
            builder.WriteLine("}");
        }
        #endregion

        #region Public Properties
        public DomainIndex DomainIndex { get { return m_domainIndex; } }
        public byte DstSubnet
        {
            get { return m_dstSubnet.Value; }
            set { m_dstSubnet.Value = value; }
        }
        public NeuronIDField DstNeuronID { get { return m_dstNeuronID; } }
        #endregion /Public Properties
    }

    /// <summary>
    /// The SendSubnetNodeAddress class is to be used to send subnet-node id messages.  This object controls the send
    /// network address format of the message.
    /// </summary>
    public sealed class SendSubnetNodeAddress : SendAddress
    {
        #region Private Members
        private DomainIndex m_domainIndex = null;
        private ByteField m_dstSubnet = null;
        private ByteField m_dstNode = null;
        #endregion /Private Members

        #region Constructors
        /// <summary>
        /// Creates a SendSubnetNodeAddress instance.
        /// </summary>
        public SendSubnetNodeAddress() : base(11) { }
        #endregion /Constructors

        /// <summary>
        /// Name of this class type.
        /// </summary>
        public override NetAddressType AddressType { get { return NetAddressType.SendSubnetNode; } }

        #region SendAddress Impl.
        /// <summary>
        /// Creates fields within byte stream.  Since this protocol defines two fields dstSubnet and dstNode
        /// this method will create those two fields the other fields will be handled by the base class.
        /// </summary>
        protected override void CreateFields()
        {
            base.CreateFields();

            // Create our specific fields to this class type
            m_domainIndex = new DomainIndex(this, INDEX_DOMAIN);
            m_dstSubnet = new ByteField(this, 3);
            m_dstNode = new ByteField(this, 4);
        }
        /// <summary>
        /// Initializes a freshly created instance for write operations.  We need to set the format of this
        /// address since this class is for subnet-node messages.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            SetFormat(INDEX_SUBNETNODE);
        }
        protected override void Validate()
        {
            base.Validate();
            if (this.Format != INDEX_SUBNETNODE)
            {
                throw new LDVException(ErrorMessage.InvalidSendSubnetNodeAddress);
            }
        }
        #endregion /SendAddress Impl.

        #region Dump
        public override void Dump(DumpBuilder builder)
        {
            builder.WriteLine("--- SendSubnetNodeAddress ---");
            DumpFields(builder);
            builder.WriteLine("{ SendSubnetNodeAddress");
            builder.WriteLine("Domain Index: {0}", DomainIndex);
            builder.WriteLine("Dst. Subnet: {0}", DstSubnet);
            builder.WriteLine("Dst. Node: {0}", DstNode);
            builder.WriteLine("}");
        }
        #endregion

        #region Public Properties
        public DomainIndex DomainIndex { get { return m_domainIndex; } }
        public byte DstNode
        {
            get { return m_dstNode.Value; }
            set { m_dstNode.Value = value; }
        }
        public byte DstSubnet
        {
            get { return m_dstSubnet.Value; }
            set { m_dstSubnet.Value = value; }
        }
        #endregion /Public Properties
    }
}
