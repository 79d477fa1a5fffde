using System;
using System.IO;

namespace LORRIRIA.LDV
{
    /// <summary>
    /// This is a simple cast class used to parse receive Network Addresses.
    /// </summary>
    internal static class ReceiveAddressFactory
    {
        /// <summary>
        /// Parse will look at the first byte of the receive NetAddress and determine the specific type
        /// of NetAddress the it is.  If all things go well we return a more specific type of NetAddress object.
        /// </summary>
        /// <param name="reader">BinaryReader object from which to read message format.</param>
        /// <returns>A new instance of a receive NetAdress or derived class instance.</returns>
        public static NetAddress Create(BinaryReader reader)
        {
            NetAddress msg = null;
            // The address is always ADDRDTL_LENGTH (11) bytes, whatever its format. The type is
            // chosen from the low 6 bits of byte 0.
            byte[] ascii = reader.ReadBytes(LDV32.ADDRDTL_LENGTH);
            Buffer buffer = new Buffer(ascii);
            BitField _format = new BitField(buffer, 0, 0, 6);
            byte format = _format.Value;

            // Cast into the specific needed NetAddress format
            MemoryStream mstream = new MemoryStream(ascii);
            // The 11 bytes are replayed so the chosen address reads them from the start.
            reader = new BinaryReader(mstream);
            switch (format)
            {
                case ReceiveAddressFormat.Broadcast:
                    msg = new ReceiveBroacastAddress();
                    break;
                case ReceiveAddressFormat.Group:
                    msg = new ReceiveGroupAddress();
                    break;
                case ReceiveAddressFormat.NeuronID:
                    msg = new ReceiveNeuronIDAddress();
                    break;
                case ReceiveAddressFormat.SubnetNode:
                    msg = new ReceiveSubnetNodeAddress();
                    break;
                // An unknown format code becomes a NoNetAddress rather than an exception. Callers
                // should check AddressType for None.
                default:
                    msg = new NoNetAddress();
                    break;
            }
            msg.Read(reader);
            return msg;
        }
    }

    /// <summary>
    /// The base class for the ReceiveBroadcastAddress, ReceiveGroupAddress, ReceiveNeuronIDAddress, and
    /// ReceiveSubnetNodeAddress.  This class can not be instantiated directly only one of the derived types.
    /// </summary>
    public abstract class ReceiveAddress : NetAddress
    {
        #region Protected Members
        /// <summary>
        /// Byte 0 carries three fields: format in bits 0-5, flex domain in bit 6 and domain in bit
        /// 7. The zero indices all point at that one byte.
        /// </summary>
        protected const byte INDEX_DOMAIN = 0;
        protected const byte INDEX_FLEXDOMAIN = 0;
        protected const byte INDEX_FORMAT = 0;
        protected const byte INDEX_SRCSUBNET = 1;
        protected const byte INDEX_SRCNODE = 2;
        protected const byte INDEX_BYTE2RSVD = 2;
        #endregion /Protected Members

        #region Private Members
        private BitField m_format = null;
        private BitField m_flexDomain = null;
        private BitField m_domain = null;
        private ByteField m_srcSubnet = null;
        private BitField m_srcNode = null;
        private BitField m_srcByte2Rsvd = null;
        #endregion /Private Members

        #region Constructors
        /// <summary>
        /// Creates a NetAddress for Receiving messages.
        /// </summary>
        internal ReceiveAddress() { }
        #endregion /Constructors

        #region Implimentations
        /// <summary>
        /// Creates fields within byte stream based on legal messages.  For most purposes this section
        /// from driver to driver is identical so we put the common functionality in here and allow
        /// the derived classes to do the differences.
        /// </summary>
        protected override void CreateFields()
        {
            // The format bits must match the mask the receive factory uses (bits 0-5), or Validate
            // rejects what the factory selected.
            m_format = new BitField(this.Buffer, INDEX_FORMAT, 0, 6);
            m_flexDomain = new BitField(this.Buffer, INDEX_FLEXDOMAIN, 6, 1);
            m_domain = new BitField(this.Buffer, INDEX_DOMAIN, 7, 1);
            m_srcSubnet = new ByteField(this.Buffer, INDEX_SRCSUBNET);
            // Byte 2 holds the source node in bits 0-6, and bit 7 is reserved.
            m_srcNode = new BitField(this.Buffer, INDEX_SRCNODE, 0, 7);
            m_srcByte2Rsvd = new BitField(this.Buffer, INDEX_BYTE2RSVD, 7, 1);
        }
        /// <summary>
        /// This dump method also is a common method between all four receive multcasting protocols.
        /// </summary>
        /// <param name="builder"></param>
        protected void DumpFields(DumpBuilder builder)
        {
            builder.WriteLine("Domain..FormattedValue: 0x{0:X2}", this.Buffer[INDEX_DOMAIN]);
            builder.WriteLine("Domain: {0}", Domain);
            builder.WriteLine("FlexDomain: {0}", FlexDomain);
            builder.WriteLine("FormattedValue: {0}", Format);
            builder.WriteLine();
            builder.WriteLine("SrcSubnet: {0}", SrcSubnet);
            builder.WriteLine("SrcNode: {0}", SrcNode);
        }
        /// <summary>
        /// Initializes a receive address, we need to set RSVD bit to 0.
        /// </summary>
        protected override void Initialize()
        {
            // Only the reserved bit gets a default. The other fields keep whatever the caller set.
            m_srcByte2Rsvd.Value = 0;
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
        /// Validates the NetAddress
        /// </summary>
        protected override void Validate() { }
        #endregion impliments /ExplicitAddress

        #region Public Properties
        public bool Domain
        {
            get { return Convert.ToBoolean(m_domain.Value); }
            set { m_domain.Value = Convert.ToByte(value); }
        }
        public bool FlexDomain
        {
            get { return Convert.ToBoolean(m_flexDomain.Value); }
            set { m_flexDomain.Value = Convert.ToByte(value); }
        }
        public byte Format { get { return m_format.Value; } }
        public byte SrcNode
        {
            get { return m_srcNode.Value; }
            set { m_srcNode.Value = value; }
        }
        public byte SrcSubnet
        {
            get { return m_srcSubnet.Value; }
            set { m_srcSubnet.Value = value; }
        }
        #endregion /Public Properties
    }

    /// <summary>
    /// The NetAddress format used to receive Broadcast messages in an LDV or NodeBuilder message.
    /// </summary>
    public sealed class ReceiveBroacastAddress : ReceiveAddress
    {
        #region Private Members
        /// <summary>
        /// Bytes 0-2 belong to the shared receive header, so destination data starts at byte 3.
        /// </summary>
        private const byte INDEX_DSTSUBNET = 3;
        private ByteField m_dstSubnet = null;
        #endregion /Private Members

        #region Constructors
        public ReceiveBroacastAddress() { }
        #endregion /Constructors

        /// <summary>
        /// Name of this class type.
        /// </summary>
        public override NetAddressType AddressType { get { return NetAddressType.ReceiveBroadcast; } }
        /// <summary>
        /// Creates fields within byte stream based on legal messages.  Since this protocol defines two fields dstSubnet
        /// and dstNode.  The other two fields of format and flex domain were taken care of in the base class.
        /// </summary>
        protected override void CreateFields()
        {
            // The base fields must exist before this override adds its own, because they share the
            // same buffer.
            base.CreateFields();
            m_dstSubnet = new ByteField(this.Buffer, INDEX_DSTSUBNET);
        }

        /// <summary>
        /// Initialization needs to call our base type to hookup base fields.  We need to set the current
        /// format byte stats.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // Writing stamps this format code, so Validate on the write path passes.
            SetFormat(ReceiveAddressFormat.Broadcast);
        }

        protected override void Validate()
        {
            base.Validate();
            // Rejects a parsed address whose format code does not match this type.
            if (this.Format != ReceiveAddressFormat.Broadcast)
            {
                throw new LDVException(ErrorMessage.InvalidReceiveBroadcastAddress);
            }
        }

        #region Dump
        public override void Dump(DumpBuilder builder)
        {
            builder.WriteLine("--- ReceiveBroadcastAddress ---");
            DumpFields(builder);
            builder.WriteLine("DstSubnet: {0}", DstSubnet);
        }
        #endregion

        #region Public Properties
        public byte DstSubnet
        {
            get { return m_dstSubnet.Value; }
            set { m_dstSubnet.Value = value; }
        }
        #endregion /Public Properties
    }

    /// <summary>
    /// The NetAddress format used to receive Group messages in an LDV or NodeBuilder message.
    /// </summary>
    public sealed class ReceiveGroupAddress : ReceiveAddress
    {
        #region Private Members
        private const byte INDEX_DSTGROUP = 3;
        private ByteField m_dstGroup = null;
        #endregion /Private Members

        #region Constructors
        public ReceiveGroupAddress() { }
        #endregion /Constructors

        /// <summary>
        /// Name of this class type.
        /// </summary>
        public override NetAddressType AddressType { get { return NetAddressType.ReceiveGroup; } }
        /// <summary>
        /// Creates fields within byte stream based on legal messages.  Since this protocol defines two fields dstSubnet
        /// and dstNode.  The other two fields of format and flex domain were taken care of in the base class.
        /// </summary>
        protected override void CreateFields()
        {
            base.CreateFields();
            m_dstGroup = new ByteField(this.Buffer, INDEX_DSTGROUP);
        }

        /// <summary>
        /// Initialization needs to call our base type to hookup base fields.  We need to set the current
        /// format byte stats.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            SetFormat(ReceiveAddressFormat.Group);
        }
        protected override void Validate()
        {
            base.Validate();
            if (this.Format != ReceiveAddressFormat.Group)
            {
                throw new LDVException(ErrorMessage.InvalidReceiveGroupAddress);
            }
        }

        #region Dump
        public override void Dump(DumpBuilder builder)
        {
            builder.WriteLine("--- ReceiveGroupAddress ---");
            DumpFields(builder);
            builder.WriteLine("Group: {0}", Group);
        }
        #endregion

        #region Public Properties
        public byte Group
        {
            get { return m_dstGroup.Value; }
            set { m_dstGroup.Value = value; }
        }
        #endregion /Public Properties
    }

    /// <summary>
    /// The NetAddress format used to receive neuron ID messages in an LDV or NodeBuilder message.
    /// </summary>
    public sealed class ReceiveNeuronIDAddress : ReceiveAddress
    {
        #region Private Members
        private const byte INDEX_DSTSUBNET = 3;
        /// <summary>
        /// The Neuron ID field starts at byte 4, after the destination subnet in byte 3.
        /// </summary>
        private const byte INDEX_DSTNEURONID = 4;
        private ByteField m_dstSubnet = null;
        private NeuronIDField m_dstNeuronID = null;
        #endregion /Private Members

        #region Constructors
        public ReceiveNeuronIDAddress() { }
        #endregion /Constructors

        /// <summary>
        /// Name of this class type.
        /// </summary>
        public override NetAddressType AddressType { get { return NetAddressType.ReceiveNeuronID; } }
        /// <summary>
        /// Creates fields within byte stream based on legal messages.  Since this protocol defines two fields dstSubnet
        /// and dstNeuronID.  The other two fields of format and flex domain were taken care of in the base class.
        /// </summary>
        protected override void CreateFields()
        {
            base.CreateFields();
            m_dstSubnet = new ByteField(this.Buffer, INDEX_DSTSUBNET);
            m_dstNeuronID = new NeuronIDField(this.Buffer, INDEX_DSTNEURONID);
        }

        /// <summary>
        /// Initialization needs to call our base type to hookup base fields.  We need to set the current
        /// format byte stats.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            SetFormat(ReceiveAddressFormat.NeuronID);
        }
        protected override void Validate()
        {
            base.Validate();
            if (this.Format != ReceiveAddressFormat.NeuronID)
            {
                throw new LDVException(ErrorMessage.InvalidReceiveNeuronIDAddress);
            }
        }

        #region Dump
        public override void Dump(DumpBuilder builder)
        {
            builder.WriteLine("--- ReceiveNeuronIDAddress ---");
            DumpFields(builder);
            builder.WriteLine("DstSubnet: {0}", DstSubnet);
            builder.WriteLine("DstNeuronID: {0}", DstNeuronID);
        }
        #endregion

        #region Public Properties
        public byte DstSubnet
        {
            get { return m_dstSubnet.Value; }
            set { m_dstSubnet.Value = value; }
        }
        public NeuronIDField DstNeuronID { get { return m_dstNeuronID; } }
        #endregion /Public Properties
    }

    /// <summary>
    /// The NetAddress format used to receive Subnet/Node messages in an LDV or NodeBuilder message.
    /// </summary>
    public sealed class ReceiveSubnetNodeAddress : ReceiveAddress
    {
        #region Private Members
        private const byte INDEX_DSTSUBNET = 3;
        /// <summary>
        /// The destination node follows the destination subnet in byte 4.
        /// </summary>
        private const byte INDEX_DSTNODE = 4;
        private ByteField m_dstSubnet = null;
        private ByteField m_dstNode = null;
        #endregion /Private Members

        #region Constructors
        public ReceiveSubnetNodeAddress() { }
        #endregion /Constructors

        /// <summary>
        /// Name of this class type.
        /// </summary>
        public override NetAddressType AddressType { get { return NetAddressType.ReceiveSubnetNode; } }
        /// <summary>
        /// Creates fields within byte stream based on legal messages.  Since this protocol defines two fields dstSubnet
        /// and dstNode.  The other two fields of format and flex domain were taken care of in the base class.
        /// </summary>
        protected override void CreateFields()
        {
            base.CreateFields();
            m_dstSubnet = new ByteField(this.Buffer, INDEX_DSTSUBNET);
            m_dstNode = new ByteField(this.Buffer, INDEX_DSTNODE);
        }

        /// <summary>
        /// Initialization needs to call our base type to hookup base fields.  We need to set the current
        /// format byte stats.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            SetFormat(ReceiveAddressFormat.SubnetNode);
        }
        protected override void Validate()
        {
            base.Validate();
            if (this.Format != ReceiveAddressFormat.SubnetNode)
            {
                throw new LDVException(ErrorMessage.InvalidReceiveSubnetNodeAddress);
            }
        }

        #region Dump
        public override void Dump(DumpBuilder builder)
        {
            builder.WriteLine("--- ReceiveSubnetNodeAddress ---");
            DumpFields(builder);
            builder.WriteLine("DstSubnet: {0}", DstSubnet);
            builder.WriteLine("DstNode: {0}", DstNode);
        }
        #endregion

        #region Public Properties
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
