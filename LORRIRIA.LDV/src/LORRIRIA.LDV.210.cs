/*
 * Models LonWorks-style network data: SNVT value types that read and write fixed-size big-endian
 * records, response addresses chosen by a format bit, an application buffer made of four parts,
 * query ID messages, a store of NV configuration records, and small field accessors over a shared
 * Buffer. The field classes hold no copy of their data. Each reads and writes one byte, or two, of
 * a Buffer at a fixed index, so every field built on the same buffer edits the same bytes.
 * AppBuffer.Read parses the NI header first and uses its length to decide whether a message
 * header, an address and data follow. Write recomputes the lengths before writing the parts in
 * that same order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace LORRIRIA.LDV
{
    /// <summary>
    /// Holds a register value as a 6-byte record: a 32-bit raw count, a unit byte and a decimals
    /// byte. The real value is the raw count divided by ten to the power of decimals.
    /// </summary>
    public sealed class SNVTRegVal : SNVT
    {
        /// <summary>
        /// Four bytes of raw count, one of unit and one of decimals, in the order Read and Write
        /// use.
        /// </summary>
        private const byte SIZE = 6;

        /// <summary>
        /// Keeps bits 0 to 2, so any byte maps into 0..7.
        /// </summary>
        private const byte DECIMALS_MASK = 0x07;
        /// <summary>
        /// Lower bound for the range check in SetFormattedValue.
        /// </summary>
        private const byte DECIMALS_MIN = 0x00;
        /// <summary>
        /// The three low bits are kept from the wire or the property, so decimals run from 0 to
        /// 7, the same range the text form accepts.
        /// </summary>
        private const byte DECIMALS_MAX = DECIMALS_MASK;

        // The raw value to convert based on the number of decimals and units.
        private int m_rawValue = 0;

        /// <summary>
        /// Has no public setter. Only Read and the text form change it.
        /// </summary>
        private RegValUnitType m_unit = RegValUnitType.RVU_NONE;

        /// <summary>
        /// Every setter in this class masks or range-checks this field, so it stays within 0..7.
        /// </summary>
        private byte m_decimals = 0;

        #region Constructors

        internal SNVTRegVal(Buffer data)
            : base(data)
        {

        }

        public SNVTRegVal()
            : base()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the converted value.
        /// </summary>
        private double GetValue()
        {
            // The raw count is widened to double before dividing, so no integer truncation
            // happens. For example, raw 12345 with 2 decimals gives 12345 / 100 = 123.45.
            double value = m_rawValue;
            return value / Math.Pow(10.0f, m_decimals);
        }

        protected override String GetFormattedValue()
        {
            // The text form is raw count, unit name and decimals separated by single spaces, for
            // example "12345 RVU_NONE 2". SetFormattedValue parses this same layout back.
            return String.Format("{0} {1} {2}", m_rawValue, m_unit, m_decimals);
        }

        protected override void SetFormattedValue( String s )
        {
            // A null string is reported as ArgumentNullException before parsing starts, not as a
            // format error.
            if (null == s)
                throw new System.ArgumentNullException();

            bool isSuccess = false;

            // Any parse failure is swallowed here and reported once below as InvalidFormat.
            // Failures include fewer than three parts, a non-numeric count, an unknown unit name
            // and a decimals value above 255. Extra spaces between parts yield empty entries, so
            // text such as "1  RVU_NONE 2" also fails.
            try
            {
                string[] values = s.Trim().Split(' ');

                int rawValue = int.Parse(values[0]);
                RegValUnitType unit = (RegValUnitType)Enum.Parse(typeof(RegValUnitType),
                    values[1]);
                byte decimals = byte.Parse(values[2]);

                // The three fields are assigned only together, after every part has parsed and
                // decimals is in 0..7. A rejected string, such as one with decimals 8, leaves the
                // old value untouched.
                if (MathTool.InRange<byte>(decimals, DECIMALS_MIN, DECIMALS_MAX))
                {
                    isSuccess = true;
                    m_rawValue = rawValue;
                    m_unit = unit;
                    m_decimals = decimals;
                }
            }
            catch
            {
            }

            // Reached both when parsing threw and when decimals was out of range.
            if (false == isSuccess)
                throw new LDVException(ErrorMessage.InvalidFormat);
        }

        #endregion

        #region Implementation of ISNVT

        public override void Read(Stream stream)
        {            
            // The reader is not disposed, so the caller's stream is not closed by it.
            BinaryReader reader = new BinaryReader(stream);

            // Read order is raw count, then unit, then decimals. This is the same order Write
            // uses, for 6 bytes in all.
            m_rawValue = Endian.FromBig(reader.ReadInt32());
            // The unit byte is cast without checking that it is a defined RegValUnitType. An
            // unknown code is kept and formats as its number.
            m_unit = (RegValUnitType)reader.ReadByte();
            // Only the low three bits of the decimals byte are kept. The other bits of that byte
            // are dropped.
            m_decimals = (byte)(reader.ReadByte() & DECIMALS_MASK);
        }

        public override void Write(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);

            // Written in the same order Read consumes.
            writer.Write(Endian.ToBig(m_rawValue));
            writer.Write((byte)m_unit);
            // Decimals hold a value from 0 to 7 at this point, and it is written as it stands.
            writer.Write(m_decimals);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter masks instead of rejecting. For example, 9 is stored as 9 &amp; 7 = 1.
        /// </summary>
        public byte NumberOfDecimals
        {
            get { return m_decimals; }
            set { m_decimals = (byte)(value & DECIMALS_MASK); }
        }

        /// <summary>
        /// Gets the type of the SNVT.
        /// </summary>
        public override SNVTType SNVTType { get { return SNVTType.SNVT_reg_val; } }

        public int Raw
        {
            get { return m_rawValue; }
            // There is no range limit. Any int is accepted as the raw count.
            set { m_rawValue = value; }
        }

        public RegValUnitType Unit
        {
            get { return m_unit; }
        }

        public override byte Size { get { return SNVTRegVal.SIZE; } }

        #endregion        
    }

    /// <summary>
    /// Pressure in pascals as a signed 16-bit value. short.MaxValue doubles as the invalid marker.
    /// </summary>
    public sealed class SNVTPressP : SNVTBaseInt16
    {
        private const string UNITS = "Pa";

        public const short MinValue  = short.MinValue;
        public const short MaxValue  = short.MaxValue;
        /// <summary>
        /// Equal to MaxValue, so a stored 32767 formats as the invalid text and not as a number.
        /// </summary>
        public const short InvalidValue = short.MaxValue;

        #region Constructors

        internal SNVTPressP(Buffer data)
            : base(data)
        {

        }

        public SNVTPressP()
            : base()
        {
        }

        #endregion

        #region Methods
        
        protected override String GetFormattedValue()
        {
            // Compared through Value, which returns BaseValue unchanged.
            if (this.Value == InvalidValue)
                return SNVT.FORMATED_VALUE_INVALID;
            else
                return String.Format("{0}", this.Value);
        }

        /// <summary>
        /// Text that Int16.TryParse rejects, null included, is ignored silently and the old value
        /// is kept. SNVTRegVal and SNVTBaseUInt32 throw in the same case.
        /// </summary>
        protected override void SetFormattedValue( String s )
        {
            short value;

            if (Int16.TryParse(s, out value))
                this.BaseValue = value;
        }        

        #endregion

        #region Properties

        /// <summary>
        /// Gets the type of the SNVT.
        /// </summary>
        public override SNVTType SNVTType { get { return SNVTType.SNVT_press_p; } }

        public override string Units { get { return UNITS; } }
        
        [System.ComponentModel.DefaultValue(0.00)]
        [SNVTCategoryAttribute(SNVTCategory.Value)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true)]
        public short Value
        {
            get { return this.BaseValue; }

            // No range check is made, so the invalid marker can be stored directly.
            set
            {
                    this.BaseValue = value;
            }
        }        

        #endregion
    }

    /// <summary>
    /// A BTU amount as a float, clamped on every set to MinValue..MaxValue.
    /// </summary>
    public sealed class SNVTBtuF : SNVTBaseFloat
    {
        private const string UNITS = "BTU";

        public const float MinValue = 0.0F;
        public const float MaxValue = float.MaxValue;

        #region Constructors

        internal SNVTBtuF(Buffer data)
            : base(data)
        {

        }

        public SNVTBtuF()
            : base()
        {
        }

        #endregion

        #region Methods
        private float GetValue()
        {
            return this.BaseValue;
        }
                
        /// <summary>
        /// Clamps into range. For example, -5 becomes 0 and positive infinity becomes
        /// float.MaxValue. NaN fails both comparisons and is stored as it is.
        /// </summary>
        private void SetValue(float value)
        {
            if (value < MinValue)
                value = MinValue;

            if (value > MaxValue)
                value = MaxValue;

            this.BaseValue = value;
        }

        #region ISNVT Impl

        protected override String GetFormattedValue()
        {
            return String.Format("{0}", this.Value);
        }

        protected override void SetFormattedValue( String s )
        {
            // Single.Parse throws on null or non-numeric text, and the exception reaches the
            // caller. A parsed value then goes through the same clamp as the Value setter.
            SetValue(Single.Parse(s));
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Gets the type of the SNVT.
        /// </summary>
        public override SNVTType SNVTType { get { return SNVTType.SNVT_btu_f; } }
        
        public override string Units { get { return UNITS; } }

        [System.ComponentModel.DefaultValue(0.00)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [SNVTCategoryAttribute(SNVTCategory.Value)]
        public float Value
        {
            get { return this.GetValue(); }
            set { this.SetValue(value); }
        }

        #endregion
    }

    /// <summary>
    /// Maps the response address fields onto Buffer bytes 0 to 4. Byte 0 holds the domain and flex
    /// domain bits. Byte 1 is the source subnet, and byte 2 holds the source node in its low 7 bits
    /// and a format flag in bit 7. Bytes 3 and 4 repeat that layout for the destination.
    /// </summary>
    public abstract class ResponseAddress : NetAddress
    {
        /// <summary>
        /// Several indexes share one byte on purpose. The fields built in CreateFields tell them
        /// apart by bit position.
        /// </summary>
        protected const byte INDEX_FLEXDOMAIN = 0;
        protected const byte INDEX_DOMAIN = 0;
        protected const byte INDEX_SRCSUBNET = 1;
        protected const byte INDEX_SRCNODE = 2;
        protected const byte INDEX_SRCFORMAT = 2;
        protected const byte INDEX_DSTSUBNET = 3;
        protected const byte INDEX_DSTNODE = 4;
        protected const byte INDEX_DSTFORMAT = 4;

        private BitField m_flexDomain = null;
        private BitField m_domain = null;
        private ByteField m_srcSubnet = null;
        private BitField m_srcNode = null;
        private BitField m_srcFormat = null;
        private ByteField m_dstSubnet = null;
        private BitField m_dstNode = null;
        private BitField m_dstFormat = null;

        internal ResponseAddress() : base()
        {
        }

        /// <summary>
        /// Every field wraps this.Buffer, so property setters change the address bytes in place.
        /// The buffer must hold at least 5 bytes.
        /// </summary>
        protected override void CreateFields()
        {
            // Bit 6 with length 1 gives mask 0x40. The domain field below uses bit 7, mask 0x80.
            m_flexDomain = new BitField(this.Buffer, INDEX_FLEXDOMAIN, 6, 1);
            m_domain = new BitField(this.Buffer, INDEX_DOMAIN, 7, 1);
            m_srcSubnet = new ByteField(this.Buffer, INDEX_SRCSUBNET);
            // Bits 0 to 6 give mask 0x7F. Setting 200 stores 200 & 0x7F = 72, and bit 7 keeps the
            // format flag.
            m_srcNode = new BitField(this.Buffer, INDEX_SRCNODE, 0, 7);
            m_srcFormat = new BitField(this.Buffer, INDEX_SRCFORMAT, 7, 1);
            m_dstSubnet = new ByteField(this.Buffer, INDEX_DSTSUBNET);
            m_dstNode = new BitField(this.Buffer, INDEX_DSTNODE, 0, 7);
            m_dstFormat = new BitField(this.Buffer, INDEX_DSTFORMAT, 7, 1);
        }

        /// <summary>
        /// Protected, so only subclasses set the format bits, from Initialize.
        /// </summary>
        protected byte DstFormat
        {
            get { return m_dstFormat.Value; }
            set { m_dstFormat.Value = value; }
        }

        protected void DumpFields(DumpBuilder builder)
        {
            // Raw bytes come first, then each decoded field.
            DumpBytes(builder);

            // Format here is the source format bit.
            builder.WriteLine("FormattedValue: {0}", Format);
            builder.WriteLine("Domain: {0}", Domain);
            builder.WriteLine("FlexDomain: {0}", FlexDomain);
            builder.WriteLine("SrcSubnet: {0}", SrcSubnet);
            builder.WriteLine("SrcNode: {0}", SrcNode);
            builder.WriteLine("DstSubnet: {0}", DstSubnet);
            builder.WriteLine("DstNode: {0}", DstNode);
        }

        protected byte SrcFormat
        {
            get { return m_srcFormat.Value; }
            set { m_srcFormat.Value = value; }
        }

        public bool Domain
        {
            // Convert.ToBoolean treats any nonzero byte as true. The one-bit field yields 0 or 1.
            get { return Convert.ToBoolean(m_domain.Value); }
            set { m_domain.Value = Convert.ToByte(value); }
        }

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

        public bool FlexDomain
        {
            get { return Convert.ToBoolean(m_flexDomain.Value); }
            set { m_flexDomain.Value = Convert.ToByte(value); }
        }

        /// <summary>
        /// Read-only view of the source format bit, the same bit SrcFormat exposes.
        /// </summary>
        public byte Format { get { return m_srcFormat.Value; } }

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
    }

    /// <summary>
    /// Group form of the response address. It adds a group number at byte 5 and a member number in
    /// the low 6 bits of byte 6.
    /// </summary>
    public sealed class ResponseGroupAddress : ResponseAddress
    {
        private const byte INDEX_GROUP = 5;
        private const byte INDEX_MEMBER = 6;

        private ByteField m_group = null;
        private BitField m_member = null;

        public ResponseGroupAddress() : base()
        {
        }

        protected override void CreateFields()
        {
            // The base fields are created first. The buffer must reach byte 6, so it needs at
            // least 7 bytes.
            base.CreateFields();

            m_group = new ByteField(this.Buffer, INDEX_GROUP);
            // Bits 0 to 5 give mask 0x3F, so Member holds 0..63 and higher bits of a set value are
            // dropped.
            m_member = new BitField(this.Buffer, INDEX_MEMBER, 0, 6);
        }

        protected override void Initialize()
        {
            // Clears the source format bit, the one value Validate accepts.
            SrcFormat = 0;
        }

        protected override void Validate()
        {
            // Any address whose source format bit is 1 is rejected.
            if (SrcFormat == 0)
                return;

            throw new LDVException(ErrorMessage.InvalidResponseGroupAddress);
        }

        // IDumpable
        public override void Dump(DumpBuilder builder)
        {
            builder.WriteLine("--- ResponseGroupAddress ---");
            DumpFields(builder);
            builder.WriteLine("Group: {0}", Group);
            builder.WriteLine("Member: {0}", Member);
        }

        public override NetAddressType AddressType { get { return NetAddressType.ResponseGroup; } }

        public byte Group
        {
            get { return m_group.Value; }
            set { m_group.Value = value; }
        }

        public byte Member
        {
            get { return m_member.Value; }
            set { m_member.Value = value; }
        }
    }

    /// <summary>
    /// Subnet/node form of the response address. It uses only the common fields.
    /// </summary>
    public sealed class ResponseSubnetNodeAddress : ResponseAddress
    {
        public ResponseSubnetNodeAddress() : base()
        {
        }

        protected override void Initialize()
        {
            // Both format bits are set to 1.
            SrcFormat = 1;
            DstFormat = 1;
        }

        protected override void Validate()
        {
            // Passes if either bit is 1 and throws only when both are 0. For example, source 0
            // with destination 1 passes.
            if (SrcFormat == 1)
                return;

            if (DstFormat == 1)
                return;

            throw new LDVException(ErrorMessage.InvalidResponseSubnetNodeAddress);
        }

        // IDumpable
        public override void Dump(DumpBuilder builder)
        {
            builder.WriteLine("--- ResponseSubnetNodeAddress ---");
            DumpFields(builder);
        }

        public override NetAddressType AddressType { get { return NetAddressType.ResponseSubnetNode; } }
    }

    internal static class ResponseAddressFactory
    {
        /// <summary>
        /// Reads ADDRDTL_LENGTH bytes once and peeks at bit 7 of byte 2. It then replays the same
        /// bytes through a new reader, so the chosen address parses from its first byte. The
        /// caller's reader advances by exactly what ReadBytes returned.
        /// </summary>
        public static NetAddress Create(BinaryReader reader)
        {
            NetAddress addr = null;

            byte[] bytes = reader.ReadBytes(LDV32.ADDRDTL_LENGTH);
            Buffer buffer = new Buffer(bytes);
            BitField srcFormat = new BitField(buffer, 2, 7, 1);
            BitField dstFormat = new BitField(buffer, 4, 7, 1);

            ResponseAddressFormat format = (ResponseAddressFormat)srcFormat.Value;

            // The parameter is reassigned to a reader over the copied bytes, so the address never
            // reads past them.
            MemoryStream stream = new MemoryStream(bytes);
            reader = new BinaryReader(stream);

            switch (format)
            {
                case ResponseAddressFormat.Group:
                    addr = new ResponseGroupAddress();
                    break;
                case ResponseAddressFormat.SubnetNode:
                    addr = new ResponseSubnetNodeAddress();
                    break;
                // Any other format value yields NoNetAddress, which still consumes the copied
                // bytes.
                default:
                    addr = new NoNetAddress();
                    break;
            }

            addr.Read(reader);

            return addr;
        }
    }


    #region Application buffer

    /// <summary>
    /// One NI application buffer made of four parts in wire order: NI header, message header,
    /// network address and message data. Empty placeholder objects fill each part at construction,
    /// and the property setters reject null, so the parts stay non-null for Write and Dump.
    /// </summary>
    public sealed class AppBuffer : LDVLicensedObject
    {
        private NIHeader m_niHeader = null;
        private MsgHeader m_msgHeader = null;
        private NetAddress m_netAddress = null;
        private MsgData m_msgData = null;

        #region Constructors

        public AppBuffer()
            : base()
        {
            Initialize();
        }

        /// <summary>
        /// Sets the queue and command on the NI header and keeps the placeholders for the other
        /// parts.
        /// </summary>
        public AppBuffer(NIQueue queue, NIQueueCommand queueCommand)
        {
            Initialize();

            m_niHeader.SetCommand(queue, queueCommand);
        }

        /// <summary>
        /// Parses at once, so any exception from Read reaches the caller of this constructor.
        /// </summary>
        public AppBuffer(byte[] buffer)
        {
            Initialize();

            MemoryStream stream = new MemoryStream(buffer);
            Read(stream);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Placeholders let Dump, Write and the length updates run on a buffer that was never read.
        /// </summary>
        private void Initialize()
        {
            m_niHeader = new NIHeader();
            m_msgHeader = new NoMsgHeader();
            m_netAddress = new NoNetAddress();
            m_msgData = new NoMsgData();
        }

        /// <summary>
        /// The NI length is the sum of the three later parts. For example, parts of 2, 11 and 4
        /// bytes give 17.
        /// </summary>
        private void UpdateNIHeaderLength()
        {
            // Reset first because the sum is built with +=. Without the reset, each Write would
            // add onto the previous total.
            m_niHeader.Length = 0;
            m_niHeader.Length += m_msgHeader.BufferLength;
            m_niHeader.Length += m_netAddress.BufferLength;
            m_niHeader.Length += m_msgData.BufferLength;
        }

        /// <summary>
        /// Only an explicit header carries its own length, which covers address plus data but not
        /// the header itself. Other header types are left unchanged.
        /// </summary>
        private void UpdateMsgHeaderLength()
        {
            if (m_msgHeader.HeaderType == MsgHeaderType.Explicit)
            {
                ExplicitMsgHeader hdr = m_msgHeader as ExplicitMsgHeader;

                hdr.Length = 0;
                hdr.Length += m_netAddress.BufferLength;
                hdr.Length += m_msgData.BufferLength;
            }
        }

        #region IDumpable Impl

        public void Dump(DumpBuilder builder)
        {
 	        builder.WriteLine("--- AppBuffer ---");

            builder.Indent();

            // Dumps the parts in the same order as the wire layout.
            m_niHeader.Dump(builder);
            builder.WriteLine();
            m_msgHeader.Dump(builder);
            builder.WriteLine();
            m_netAddress.Dump(builder);
            builder.WriteLine();
            m_msgData.Dump(builder);
            builder.WriteLine();

            builder.Unindent();
        }

        #endregion

        public static AppBuffer Parse(Stream stream)
        {
            // Read errors propagate. TryParse is the non-throwing form.
            AppBuffer buff = new AppBuffer();

            buff.Read(stream);

            return buff;
        }

        public void Read(Stream stream)
        {
            // stream.Length is the total length, not the bytes left from the current position.
            if (!stream.CanRead)
                throw new LDVException(ErrorMessage.StreamNotReadable);

            if (stream.Length < 2)
                throw new LDVException(ErrorMessage.StreamToSmall);

            BinaryReader reader = new BinaryReader(stream);

            int dataLength = 0;
            m_niHeader.Read(reader);

            // From here dataLength counts the bytes still expected after the NI header.
            dataLength = m_niHeader.Length;

            // When the NI length leaves nothing beyond a message header, the method returns early.
            // The header, address and data then keep their current values, the placeholders on a
            // fresh buffer.
            if (dataLength <= LDV32.MSGHDR_LENGTH)
                return;

            m_msgHeader = MsgHeaderFactory.Parse(reader);
            dataLength -= LDV32.MSGHDR_LENGTH;

            // An address is parsed only if enough bytes remain for one. The NI queue picks the
            // factory: Incoming uses receive addresses, Response uses ResponseAddressFactory, and
            // any other queue uses send addresses.
            if (dataLength >= LDV32.ADDRDTL_LENGTH)
            {
                if (m_niHeader.Queue == NIQueue.Incoming)
                {
                    m_netAddress = ReceiveAddressFactory.Create(reader);
                }
                else if (m_niHeader.Queue == NIQueue.Response)
                {
                    m_netAddress = ResponseAddressFactory.Create(reader);
                }
                else
                {
                    m_netAddress = SendAddressFactory.Create(reader);
                }

                // Subtracts the address's own reported length, not ADDRDTL_LENGTH.
                dataLength -= m_netAddress.BufferLength;
            }

            // Whatever count remains is narrowed to a byte and passed as the data length.
            m_msgData = MsgDataFactory.Parse((byte)dataLength, reader);
        }

        public static bool TryParse(Stream stream, out AppBuffer appBuffer)
        {
            // Any exception from construction or Read is caught and turned into a false result
            // with a null buffer.
            try
            {
                appBuffer = new AppBuffer();
                appBuffer.Read(stream);

                return true;
            }
            catch
            {
                appBuffer = null;
                return false;
            }
        }

        public static bool TryParse(byte[] bytes, out AppBuffer appBuffer)
        {
            // The MemoryStream is built before the try block is entered. A null array therefore
            // throws ArgumentNullException to the caller instead of returning false.
            return TryParse(new MemoryStream(bytes), out appBuffer);
        }

        public void Write(Stream stream)
        {
            if (!stream.CanWrite)
                throw new LDVException(ErrorMessage.StreamNotWritable);

            BinaryWriter writer = new BinaryWriter(stream);

            // The NI length is recomputed before the NI header is written, so it reflects the
            // parts as they are now.
            UpdateNIHeaderLength();

            m_niHeader.Write(writer);

            // The explicit header length is updated next, before that header is written.
            UpdateMsgHeaderLength();

            // Parts are written in the same order Read parses them.
            m_msgHeader.Write(writer);
            m_netAddress.Write(writer);
            m_msgData.Write(writer);
        }

        #endregion

        #region Properties

        public NIHeader NIHeader { get { return m_niHeader; } }

        public MsgHeader MsgHeader
        {
            get { return m_msgHeader; }
            // Rejecting null keeps Write, Dump and the length updates from meeting an empty part.
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                m_msgHeader = value;
            }
        }

        public NetAddress NetAddress
        {
            get { return m_netAddress; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                m_netAddress = value;
            }
        }

        public MsgData MsgData
        {
            get { return m_msgData; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                m_msgData = value;
            }
        }

        /// <summary>
        /// Gets the buffer as a stream of bytes.
        /// </summary>
        public byte[] ToBytes
        {
            get
            {
                // A MemoryStream over a fixed array cannot grow, so content longer than
                // MAX_APPBUFFER_LENGTH throws NotSupportedException. The array is then trimmed to
                // the bytes actually written.
                byte[] bytes = new byte[LDV32.MAX_APPBUFFER_LENGTH];
                MemoryStream stream = new MemoryStream(bytes);

                Write(stream);

                Array.Resize<byte>(ref bytes, (int)stream.Position);
                return bytes;
            }
        }
        #endregion

        #region Convenience Methods and their properties

        /// <summary>
        /// Only explicit and network variable headers carry a completion code. Every other header
        /// type yields CompletionCode.Invalid.
        /// </summary>
        private CompletionCode GetCompletionCode()
        {
            if (this.MsgHeader.HeaderType == MsgHeaderType.Explicit)
            {
                ExplicitMsgHeader hdr = this.MsgHeader as ExplicitMsgHeader;

                return hdr.CompletionCode;
            }
            else if (this.MsgHeader.HeaderType == MsgHeaderType.NetVar)
            {
                NetVarMsgHeader hdr = this.MsgHeader as NetVarMsgHeader;

                return hdr.CompletionCode;
            }

            return CompletionCode.Invalid;
        }

        public CompletionCode CompletionCode
        {
            get { return GetCompletionCode(); }
        }

        /// <summary>
        /// Only an explicit header has a service type. Every other header type yields
        /// ServiceType.Invalid.
        /// </summary>
        private ServiceType GetServiceType()
        {
            if (this.MsgHeader.HeaderType == MsgHeaderType.Explicit)
            {
                ExplicitMsgHeader hdr = this.MsgHeader as ExplicitMsgHeader;

                return hdr.ServiceType;
            }

            return ServiceType.Invalid;
        }

        public ServiceType ServiceType
        {
            get { return GetServiceType(); }
        }

        /// <summary>
        /// Only the four send address types carry a repeat timer. Every other address type,
        /// including response and receive addresses, yields 0xFF.
        /// </summary>
        private byte GetRepeatTimer()
        {
            switch (this.NetAddress.AddressType)
            {
                case NetAddressType.SendBroadcast:
                    SendBroadcastAddress send = this.NetAddress as SendBroadcastAddress;

                    return send.RepeatTimer;
                case NetAddressType.SendGroup:
                    SendGroupAddress group = this.NetAddress as SendGroupAddress;

                    return group.RptTimer;
                case NetAddressType.SendNeuronID:
                    SendNeuronIDAddress id = this.NetAddress as SendNeuronIDAddress;

                    return id.RptTimer;
                case NetAddressType.SendSubnetNode:
                    SendSubnetNodeAddress sn = this.NetAddress as SendSubnetNodeAddress;

                    return sn.RptTimer;
                default:
                    return 0xFF;
            }
        }

        public byte RepeatTimer
        {
            get { return GetRepeatTimer(); }
        }

        public bool IsCompletionEvent
        {
            get
            {
                // Both Succeeded and Failed count as a completion event. Any other code does not.
                switch (this.CompletionCode)
                {
                    case CompletionCode.Succeeded:
                        return true;
                    case CompletionCode.Failed:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public bool IsIncomingMsg
        {
            get { return this.NIHeader.Queue == NIQueue.Incoming; }
        }

        /// <summary>
        /// Requires the Response queue. For explicit and network variable headers, the header's own
        /// Response flag must also be set. For other header types the queue alone decides.
        /// </summary>
        public bool IsResponseMsg
        {
            get
            {
                bool ret = (this.NIHeader.Queue == NIQueue.Response);

                switch (this.MsgHeader.HeaderType)
                {
                    case MsgHeaderType.Explicit:
                        ExplicitMsgHeader em = this.MsgHeader as ExplicitMsgHeader;
                        ret &= em.Response;
                        break;
                    case MsgHeaderType.NetVar:
                        NetVarMsgHeader nv = this.MsgHeader as NetVarMsgHeader;
                        ret &= nv.Response;
                        break;
                    default:
                        break;
                }

                return ret;
            }
        }

        public bool IsRequestMsg
        {
            // Goes through ServiceType, so only an explicit header can make this true.
            get { return this.ServiceType == ServiceType.Request; }
        }

        #endregion
    }

    #endregion

    #region SNVT Unsigned 32 types

    /// <summary>
    /// Base for SNVTs stored as one unsigned 32-bit value, 4 bytes on the wire in the same byte
    /// handling as SNVTRegVal's raw count.
    /// </summary>
    public abstract class SNVTBaseUInt32 : SNVT
    {
        protected const byte SIZE = 4;
        protected const uint VALUE_MIN = uint.MinValue;
        protected const uint VALUE_MAX = uint.MaxValue;
        protected const uint VALUE_DEFAULT = 0;

        private uint m_value;

        #region Constructors

        internal SNVTBaseUInt32(Buffer data)
            : base(data)
        {
        }

        internal SNVTBaseUInt32()
            : base()
        {
            m_value = VALUE_DEFAULT;
        }

        #endregion

        #region Methods

        protected override String GetFormattedValue()
        {
            return String.Format("{0}", m_value);
        }

        /// <summary>
        /// Bad text or null makes uint.TryParse return false, which is reported as InvalidFormat.
        /// The old value is kept.
        /// </summary>
        protected override void SetFormattedValue(String s)
        {
            uint val = 0;

            if (!uint.TryParse(s, out val))
                throw new LDVException(ErrorMessage.InvalidFormat);

            m_value = val;
        }

        #endregion

        #region Properties

        protected uint BaseValue
        {
            get { return m_value; }
            set { m_value = value; }
        }
        #endregion

        #region Implementation of ISNVT

        public override void Read(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            // Reads exactly 4 bytes and leaves the stream open.
            m_value = Endian.FromBig(reader.ReadUInt32());
        }

        public override void Write(Stream stream)
        {
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(Endian.ToBig(m_value));
        }

        #endregion

        #region Properties

        public override byte Size { get { return SNVTBaseUInt32.SIZE; } }

        #endregion
    }

    #endregion
}

namespace LORRIRIA.LDV.Messages
{
    #region Query ID

    /// <summary>
    /// A 2-byte explicit message: a command byte at offset 0 and a selector at offset 1.
    /// </summary>
    public sealed class QueryIDMsg : ExplicitMsg
    {
        private const byte LENGTH = 2;

        private ByteField m_command;
        private ByteField m_selector;

        #region Constructors

        internal QueryIDMsg(ExplicitMsg msg)
            : base(msg)
        {
        }

        /// <summary>
        /// Writes through fields that CreateFields assigns. Those fields must exist by the time the
        /// base constructor returns.
        /// </summary>
        public QueryIDMsg(Selector selector)
            : base(LENGTH)
        {
            m_command.Value = (byte)Command.QueryID;
            m_selector.Value = (byte)selector;
        }

        #endregion

        #region Methods

        /// <summary>
        /// When the buffer is not exactly 2 bytes, the fields stay null and the mismatch is
        /// reported by Validate.
        /// </summary>
        protected override void CreateFields()
        {
            base.CreateFields();

            if (Buffer.Length != LENGTH)
                return;                        

            m_command = new ByteField(Buffer, 0);
            m_selector = new ByteField(Buffer, 1);
        }

        protected override void Validate()
        {
            base.Validate();

            // Requires an exact length, so both shorter and longer payloads are rejected.
            if (Buffer.Length != LENGTH)
                throw new LDVException(ErrorMessage.InvalidData);
        }

        #endregion
    }

    /// <summary>
    /// A 15-byte response: a command byte at 0, the neuron ID starting at 1 and the program ID
    /// starting at 7.
    /// </summary>
    public sealed class QueryIDResponse : ExplicitResponse
    {
        private const byte LENGTH = 15;

        private ByteField m_command;
        private NeuronIDField m_neuronID;
        private ProgramIDField m_programID;

        #region Constructors

        public QueryIDResponse(ExplicitMsg msg)
            : base(msg)
        {
        }

        #endregion

        #region Methods

        protected override void CreateFields()
        {
            base.CreateFields();

            // With any other length the fields stay null and Validate reports the mismatch.
            if (Buffer.Length != LENGTH)
                return;
                    
            m_command = new ByteField(Buffer, 0);
            m_neuronID = new NeuronIDField(Buffer, 1);
            m_programID = new ProgramIDField(Buffer, 7);
        }

        protected override void Validate()
        {
            base.Validate();

            if (Buffer.Length != LENGTH)
                throw new LDVException(ErrorMessage.InvalidData);
        }

        #endregion

        #region Properties
                      
        public NeuronID NeuronID { get { return m_neuronID.Value; } }

        public ProgramID ProgramID { get { return m_programID.Value; } }

        #endregion
    }

    #endregion
}

namespace LORRIRIA.LDV
{
    #region NvConfigData Class

    /// <summary>
    /// Collects NV configuration records keyed by NV index and exposes them through a read-only
    /// collection.
    /// </summary>
    public sealed class NvConfigData
    {
        #region NvConfigRecord Class

        /// <summary>
        /// A snapshot of one NV configuration response plus its NV and primary indexes. Every value
        /// is copied out at construction and has no setter.
        /// </summary>
        public sealed class NvConfigRecord
        {
            private ushort m_nvIndex;
            private ushort m_primaryIndex;
            private byte m_addrTableIndex;
            private bool m_authenticated;
            private Direction m_direction;
            private ushort m_selector;
            private bool m_priority;
            private ServiceType m_service;
            private bool m_turnAround;

            #region Constructors

            internal NvConfigRecord(ushort nvIndex, ushort primaryIndex,
                LORRIRIA.LDV.Messages.QueryNvConfigResponse response)
            {
                // A null response is rejected before any field is read.
                if (null == response)
                    throw new System.ArgumentNullException();

                m_nvIndex = nvIndex;
                m_primaryIndex = primaryIndex;
                m_addrTableIndex = response.AddrTableIndex;
                m_authenticated = response.Authenticated;
                m_direction = response.Direction;
                m_selector = response.Selector;
                m_priority = response.Priority;
                m_service = response.Service;
                m_turnAround = response.TurnAround;
            }

            public NvConfigRecord(NvConfigRecord record)
            {
                m_nvIndex = record.m_nvIndex;
                m_primaryIndex = record.m_primaryIndex;
                m_addrTableIndex = record.m_addrTableIndex;
                m_authenticated = record.m_authenticated;
                m_direction = record.m_direction;
                m_selector = record.m_selector;
                m_priority = record.m_priority;
                m_service = record.m_service;
                m_turnAround = record.m_turnAround;
            }

            #endregion

            #region Methods

            /// <summary>
            /// Every field is a value type, so the copy shares nothing with the source.
            /// </summary>
            public NvConfigRecord Copy()
            {
                return new NvConfigRecord(this);
            }

            #endregion

            #region Properties

            public byte AddrTableIndex { get { return m_addrTableIndex; } }

            public bool Authenticated { get { return m_authenticated; } }

            public Direction Direction { get { return m_direction; } }

            public ushort NvIndex { get { return m_nvIndex; } }

            public ushort Selector { get { return m_selector; } }

            public ushort PrimaryIndex { get { return m_primaryIndex; } }

            public bool Priority { get { return m_priority; } }

            public ServiceType Service { get { return m_service; } }

            public bool TurnAround { get { return m_turnAround; } }

            #endregion
        }

        #endregion

        #region NvConfigCollection Class

        /// <summary>
        /// Wraps the dictionary it is given without copying it. Entries added to that dictionary
        /// later show through this view.
        /// </summary>
        public sealed class NvConfigCollection : ReadOnlyDictionary<ushort, NvConfigRecord>
        {
            public NvConfigCollection(
                System.Collections.Generic.Dictionary<ushort, NvConfigRecord> dictionary)
                : base(dictionary)
            {
            }
        }

        #endregion

        private System.Collections.Generic.Dictionary<ushort, NvConfigRecord>
            m_nvConfigList;
        /// <summary>
        /// The view over m_nvConfigList, created once and handed out by NvConfigRecords.
        /// </summary>
        private NvConfigCollection m_nvConfigCollection;

        #region Constructors

        internal NvConfigData()
        {
            // 10 is only the initial capacity, and the dictionary grows as records are added.
            m_nvConfigList = new System.Collections.Generic.Dictionary<ushort, NvConfigRecord>(10);
            m_nvConfigCollection = new NvConfigCollection(m_nvConfigList);
        }

        #endregion

        #region Methods

        internal void Add(ushort nvIndex, ushort primaryIndex, LORRIRIA.LDV.Messages.QueryNvConfigResponse response)
        {
            // Dictionary.Add throws ArgumentException on a repeated nvIndex. A null response
            // throws inside the record constructor, before anything is added.
            m_nvConfigList.Add(nvIndex, new NvConfigRecord(nvIndex, primaryIndex, response));
        }

        #endregion

        #region Properties

        public NvConfigCollection NvConfigRecords { get { return m_nvConfigCollection; } }

        #endregion
    }

    #endregion
    
    #region Bit field

    /// <summary>
    /// A view on a run of bits inside one byte of a Buffer. Reads and writes go straight to that
    /// byte and leave its other bits unchanged.
    /// </summary>
    public sealed class BitField
    {
        private Buffer m_buffer;
        private int m_index;
        private byte m_startBit;
        private byte m_length;
        private byte m_mask;

        internal BitField(Buffer buffer, int index, byte startBit, byte length)
        {
            // These checks run only in debug builds. In release, only the length clamp below
            // applies.
            System.Diagnostics.Debug.Assert(buffer != null, "bytes = null");
            System.Diagnostics.Debug.Assert(index < buffer.Length, "index > bytes.Length");
            System.Diagnostics.Debug.Assert(startBit <= 7, "startBit > 7");
            System.Diagnostics.Debug.Assert(length <= 8, "length > 8");

            if (length > 8)
                length = 8;

            m_buffer = buffer;
            m_index = index;
            m_startBit = startBit;
            m_length = length;
            m_mask = GetMask(m_startBit, m_length);
        }

        /// <summary>
        /// Starts from the bit at startBit and, once per unit of length, shifts the mask left and
        /// ORs that bit back in. For startBit 2 and length 3 the loop gives 0x04, 0x0C, then 0x1C,
        /// which is bits 2 to 4. Bits past bit 7 are cut off by the byte cast, and length 0 gives
        /// mask 0.
        /// </summary>
        private byte GetMask(byte startBit, byte length)
        {
            const int mask = 0x01;

            int bits = 0;
            int temp = 0;

            if (length > 8)
                length = 8;

            bits = 0;
            temp = (mask << startBit);

            for (int i = 0; i < length; i++)
            {
                bits = ((bits << 1) | temp);
            }

            return (byte)bits;
        }        

        private byte GetValue()
        {
            // For example, with byte 0xB5, mask 0x80 and startBit 7, the value is 0x80 >> 7 = 1.
            int i = m_buffer[m_index];

            i &= m_mask;
            i = i >> m_startBit;

            return (byte)i;
        }

        private void SetValue(byte value)
        {
            int current = m_buffer[m_index];

            // Clears only the field's bits, so the rest of the byte survives.
            current &= ~m_mask;

            int set = value;

            set = set << m_startBit;
            // Value bits beyond the field are dropped. Setting 3 into a 1-bit field at bit 7 gives
            // 0x180 & 0x80 = 0x80, which reads back as 1.
            set &= m_mask;

            m_buffer[m_index] = (byte)(set | current);
        }

        public byte Value
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }
    }

    #endregion

    #region ByteField

    /// <summary>
    /// A read/write view on a whole byte of a Buffer at a fixed index.
    /// </summary>
    public sealed class ByteField
    {
        private Buffer m_buffer;
        private int m_index;

        internal ByteField(Buffer buffer, int index)
        {
            System.Diagnostics.Debug.Assert(buffer != null, "bytes = null");
            System.Diagnostics.Debug.Assert(index < buffer.Length, "index > bytes.Length");

            m_buffer = buffer;
            m_index = index;
        }

        public byte Value
        {
            get { return m_buffer[m_index]; }
            set { m_buffer[m_index] = value; }
        }
    }

    #endregion

    #region SByteField

    /// <summary>
    /// Like ByteField, but the byte is reinterpreted as signed. For example, 0xFF reads as -1, and
    /// -1 is stored as 0xFF.
    /// </summary>
    public sealed class SByteField
    {
        private Buffer m_buffer;
        private int m_index;

        internal SByteField(Buffer buffer, int index)
        {
            System.Diagnostics.Debug.Assert(buffer != null, "bytes = null");
            System.Diagnostics.Debug.Assert(index < buffer.Length, "index > bytes.Length");

            m_buffer = buffer;
            m_index = index;
        }

        public sbyte Value
        {
            get { return (sbyte)m_buffer[m_index]; }
            set { m_buffer[m_index] = (byte)value; }
        }
    }

    #endregion

    #region UInt16Field

    /// <summary>
    /// A view on two bytes of a Buffer, read and written with the byte at index as the high byte.
    /// </summary>
    public sealed class UInt16Field
    {
        private Buffer m_buffer;
        private int m_index;

        internal UInt16Field(Buffer buffer, int index)
        {
            System.Diagnostics.Debug.Assert(buffer != null, "bytes = null");
            System.Diagnostics.Debug.Assert(index < buffer.Length, "index > bytes.Length");
            // Both bytes must lie inside the buffer. This check also runs only in debug builds.
            System.Diagnostics.Debug.Assert((index + 1) < buffer.Length, "sent to small");

            m_buffer = buffer;
            m_index = index;
        }

        private ushort GetValue()
        {
            // Each pass shifts the bytes read so far up by 8 bits and adds the next byte. For
            // example, bytes 0x12 and 0x34 give 0x1234.
            ushort i = 0;

            for (int j = 0; j <= 1; j++ )
            {
                i <<= 8;
                i |= m_buffer[m_index + j];
            }

            return i;
        }

        private void SetValue(ushort value)
        {
            // Stores the low byte at index + 1 first, then shifts to store the high byte at index.
            // This mirrors the order GetValue reads.
            for (int i = 1; i >= 0; i--)
            {
                m_buffer[m_index + i] = (byte)(value & 0xFF);
                value >>= 8;
            }
        }

        public ushort Value
        {
            get { return GetValue(); }
            set { SetValue(value); }
        }
    }

    #endregion

    #region Int16Field

    /// <summary>
    /// A signed view over UInt16Field that reinterprets the same two bytes as two's complement. For
    /// example, 0x8000 reads as -32768 and -1 is stored as 0xFFFF.
    /// </summary>
    public sealed class Int16Field
    {
        private UInt16Field m_uint16;

        internal Int16Field(Buffer buffer, int index)
        {
            System.Diagnostics.Debug.Assert(buffer != null, "bytes = null");
            System.Diagnostics.Debug.Assert(index < buffer.Length, "index > bytes.Length");
            System.Diagnostics.Debug.Assert((index + 1) < buffer.Length, "sent to small");

            m_uint16 = new UInt16Field(buffer, index);
        }

        public short Value
        {
            get { return (short)m_uint16.Value; }
            set { m_uint16.Value = (ushort)value; }
        }
    }

    #endregion
}
