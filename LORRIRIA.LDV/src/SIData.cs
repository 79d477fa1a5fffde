/*
 * Parses a node's self-installation data block one byte at a time through a chain of small state
 * machines. SIData.Parse(byte) walks through the header, the descriptor records, the node
 * self-documentation string, the extension records and the alias record, and hands each byte to
 * the nested parser for the current section. Descriptor records and extension records arrive in
 * separate sections. Descriptors flagged as having an extension are therefore held in a FIFO queue
 * and paired, in order, with extension records as those complete; each finished descriptor is
 * added to a name-keyed sorted list and announced through DescriptorLoaded. A running byte count
 * is compared with the header's Length so trailing bytes are discarded before Complete. Any
 * section error moves SIData to Error, after which Parse and the data properties throw
 * LDVException; Parse(Stream) drives the byte parser and stops at end of stream or on completion.
 */
using System;
using System.Collections.Generic;

namespace LORRIRIA.LDV
{
    /// <summary>
    /// Represents the self-installation data from a node.
    /// </summary>
    public sealed class SIData : LDVLicensedObject
    {
        #region Fields

        /// <summary>
        /// Top-level parse position. It starts at Initialize so the first byte resets the counters;
        /// Error and Complete are terminal because Parse checks both before doing anything else.
        /// </summary>
        private State m_state = State.Initialize;
        /// <summary>
        /// Number of bytes fed to Parse since the first one, counting that first byte as 1 and
        /// header bytes included; compared with the header's Length to decide when the block ends.
        /// </summary>
        private ushort m_byteCount;
        /// <summary>
        /// Index given to the next descriptor record created. Once a record is started it equals
        /// how many have been started, and equality with NumNetVars ends the descriptor section.
        /// </summary>
        private ushort m_descriptorIndex = 0;
        /// <summary>
        /// Descriptor currently being assembled from its two bytes; it is null between records, so
        /// the next byte creates a new one.
        /// </summary>
        private DescriptorRecord m_descriptor;
        /// <summary>
        /// One-byte buffer reused to decode each self-documentation byte through the ASCII
        /// encoding; allocated lazily together with m_stringBuilder and released when the
        /// terminating zero byte arrives.
        /// </summary>
        private byte[] m_stringBytes;
        private System.Text.StringBuilder m_stringBuilder;
        /// <summary>
        /// Number of extension records still expected. It is raised once per completed descriptor
        /// whose extension flag is set and lowered once per completed extension record.
        /// </summary>
        private int m_extensionRecordCount;
        /// <summary>
        /// Extension record in progress during the ExtensionRecords section; null between records.
        /// </summary>
        private ExtensionRecord m_extension;
        /// <summary>
        /// Completed descriptors not yet published. A descriptor flagged for an extension blocks
        /// the head of this queue until an extension record is available, so later descriptors wait
        /// behind it and publication order matches index order.
        /// </summary>
        private Queue<DescriptorRecord> m_descriptorQueue = null;
        /// <summary>
        /// Completed extension records waiting to be paired with the flagged descriptor at the head
        /// of m_descriptorQueue.
        /// </summary>
        private Queue<ExtensionRecord> m_extensionQueue = null;
        /// <summary>
        /// Published descriptors keyed by Name, which is the extension record's name when one is
        /// present and flagged, otherwise nv followed by the index.
        /// </summary>
        private SortedList<string, DescriptorRecord> m_descriptorList;
        /// <summary>
        /// Read-only collection returned by the Descriptors property, built once in the constructor
        /// over m_descriptorList.
        /// </summary>
        private DescriptorCollection m_descriptors;
        /// <summary>
        /// Published extension records, in the order they were paired with descriptors.
        /// </summary>
        private List<ExtensionRecord> m_extensionList;
        private ExtensionCollection m_extensions;
        /// <summary>
        /// Header parser; its Length and NumNetVars values drive the section changes in Parse.
        /// </summary>
        private SIHeader m_header = null;
        /// <summary>
        /// Node self-documentation text; stays empty until the terminating zero byte of the NodeSD
        /// section is read.
        /// </summary>
        private string m_nodeSD = string.Empty;
        private AliasRecord m_alias = null;
        private ExtendedHeader m_extendedHeader = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SIData class.
        /// </summary>
        public SIData()
        {
            // The capacities of 100 only presize the collections; larger counts still fit.
            m_descriptorQueue = new Queue<DescriptorRecord>(100);
            m_extensionQueue = new Queue<ExtensionRecord>(100);
            m_header = new SIHeader();
            m_descriptorList = new SortedList<string, DescriptorRecord>(100);
            // The public collections are created once, over the same internal list and sorted list
            // instances that ProcessDescriptors fills.
            m_descriptors = new DescriptorCollection(m_descriptorList);
            m_extensionList = new List<ExtensionRecord>(100);
            m_extensions = new ExtensionCollection(m_extensionList);
            m_alias = new AliasRecord();
            m_extendedHeader = new ExtendedHeader();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether there was an error loading the 
        /// self-installation data.
        /// </summary>
        public bool HasError
        {
            get { return m_state == State.Error; }
        }

        /// <summary>
        /// Gets the self-installation header.
        /// </summary>
        public SIHeader Header
        {
            get
            {
                // This check only rejects a failed parse; the header's own properties still throw
                // NotCompletelyLoaded until the header section has finished.
                this.CheckNoError();
                return m_header;
            }
        }

        /// <summary>
        /// Gets a value indicating whether all self-installation header has 
        /// been loaded.
        /// </summary>
        public bool IsComplete
        {
            // Becomes true only after the alias record and any trailing bytes up to the header's
            // Length have been consumed.
            get { return m_state == State.Complete; }
        }

        /// <summary>
        /// Gets the node's self-documentation string.
        /// </summary>
        public string NodeSelfDocumentation
        {
            get
            {
                this.CheckNoError();
                return m_nodeSD;
            }
        }

        /// <summary>
        /// Gets the descriptors.
        /// </summary>
        public DescriptorCollection Descriptors
        {
            get
            {
                this.CheckNoError();
                // Records appear only as ProcessDescriptors publishes them, so during parsing a
                // descriptor still waiting for its extension record is not yet listed.
                return m_descriptors;
            }
        }

        /// <summary>
        /// Gets the extensions.
        /// </summary>
        public ExtensionCollection Extensions
        {
            get
            {
                this.CheckNoError();
                // Holds copies of extension records linked to their descriptors, added as each
                // pairing is made.
                return m_extensions;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Called when a descriptor has been fully loaded.
        /// </summary>
        public event DescriptorEventHandler DescriptorLoaded;

        #endregion

        #region Methods

        /// <summary>
        /// Guard used by Parse and the data properties. Once any section fails the object stays in
        /// Error, and every later call through here throws SIDataHasErrors.
        /// </summary>
        private void CheckNoError()
        {
            if (this.HasError)
                throw new LDVException(ErrorMessage.SIDataHasErrors);
        }

        /// <summary>
        /// Rejects bytes after the block is complete. No path leaves Complete, so another block
        /// needs a new SIData.
        /// </summary>
        private void CheckNotComplete()
        {
            if (this.IsComplete)
                throw new LDVException(ErrorMessage.SIDataAlreadyComplete);
        }

        /// <summary>
        /// Raises DescriptorLoaded synchronously inside Parse and swallows any exception a handler
        /// throws, so a handler exception does not propagate out of Parse and leave the queues
        /// half-processed.
        /// </summary>
        private void FireDescriptorLoaded(DescriptorRecord descriptor)
        {
            try
            {
                if (this.DescriptorLoaded != null)
                    this.DescriptorLoaded(this, new DescriptorEventArgs(descriptor));
            }
            catch { }
        }

        /// <summary>
        /// Publishes queued descriptors in FIFO order. A descriptor without the extension flag
        /// moves straight into m_descriptorList. A flagged one is paired with the oldest queued
        /// extension record; if none has arrived the method returns, leaving it and everything
        /// behind it queued. Called after every completed descriptor and every completed extension
        /// record.
        /// </summary>
        private void ProcessDescriptors()
        {
            while (m_descriptorQueue.Count > 0)
            {
                DescriptorRecord d = m_descriptorQueue.Peek();

                if (d.HasExtensionRecord)
                {
                    if (m_extensionQueue.Count == 0)
                        return;

                    // Example: descriptors 0 (flagged), 1 (plain) and 2 (flagged) all stay queued
                    // through the descriptor section. When the first extension record completes, 0
                    // is published with it and then 1; 2 waits for the second extension record.
                    d = m_descriptorQueue.Dequeue();
                    ExtensionRecord e = m_extensionQueue.Dequeue();
                    // The descriptor is rebuilt with the extension attached, and a copy of the
                    // extension linked to that rebuilt descriptor goes into the extension list;
                    // the rebuilt descriptor is the one published.
                    d = new DescriptorRecord(d, e);
                    m_extensionList.Add(new ExtensionRecord(e, d));
                    // SortedList.Add throws ArgumentException on a duplicate key, so two
                    // descriptors resolving to the same Name make this throw out of Parse.
                    m_descriptorList.Add(d.Name, d);
                    this.FireDescriptorLoaded(d);
                }
                else
                {
                    d = m_descriptorQueue.Dequeue();
                    m_descriptorList.Add(d.Name, d);
                    this.FireDescriptorLoaded(d);
                }
            }
        }

        /// <summary>
        /// Processes some incoming data relating to the self-installation data.
        /// </summary>
        /// <param name="data">The data to process.</param>
        public void Parse(byte data)
        {
            // Both checks run before any state change, so a byte offered in Error or Complete
            // throws and is not counted.
            this.CheckNoError();
            this.CheckNotComplete();

            // Counted before dispatch. The Initialize case resets the count to 0 and parses the
            // byte again, which counts that first byte as 1.
            ++m_byteCount;

            switch (m_state)
            {
                case State.Initialize:
                {
                    // Reset so a fresh block starts from descriptor index 0 with no pending
                    // extension records; the recursive call then handles this same byte as the
                    // first header byte.
                    m_byteCount = 0;
                    m_descriptorIndex = 0;
                    m_extensionRecordCount = 0;
                    m_state = State.Header;
                    this.Parse(data);
                    break;
                }

                case State.Header:
                {
                    // The header takes 5 bytes for version 0 or 6 for version 1; after it,
                    // NumNetVars decides whether a descriptor section exists.
                    m_header.Parse(data);

                    if (m_header.HasError)
                        m_state = State.Error;

                    // Read only once the header is complete, since NumNetVars throws on an
                    // incomplete header. With zero network variables the descriptor section is
                    // skipped and the next byte starts the self-documentation string.
                    if (m_header.IsComplete)
                        m_state = m_header.NumNetVars == 0 ?
                            State.NodeSD : State.DescriptorRecords;

                    break;
                }

                case State.DescriptorRecords:
                {
                    // Each descriptor takes two bytes, flags then type, so a new record is created
                    // on every other byte of this section and numbered from m_descriptorIndex.
                    if (m_descriptor == null)
                        m_descriptor = new DescriptorRecord(m_descriptorIndex++);

                    m_descriptor.Parse(data);

                    if (m_descriptor.IsComplete)
                    {
                        // The extension flag is read only after the record completes. Each flagged
                        // descriptor adds one extension record that must follow the
                        // self-documentation string.
                        if (m_descriptor.HasExtensionRecord)
                            ++m_extensionRecordCount;

                        m_descriptorQueue.Enqueue(m_descriptor);
                        m_descriptor = null;
                        this.ProcessDescriptors();

                        // Example: with NumNetVars 3 the section ends after 6 bytes, when the
                        // third record completes and the index has reached 3.
                        if (m_descriptorIndex == m_header.NumNetVars)
                            m_state = State.NodeSD;
                    }
                    break;
                }

                case State.NodeSD:
                {
                    // Allocated on the first byte of the string and set back to null on the
                    // terminator, so a null builder marks the start of a new string.
                    if (m_stringBuilder == null)
                    {
                        m_stringBytes = new byte[1];
                        m_stringBuilder = new System.Text.StringBuilder(1000);
                    }

                    // Bytes are appended until a zero byte. The 256th character switches to Error
                    // at once, so the text holds at most 255 characters. Non-ASCII bytes are
                    // decoded through the ASCII encoding's fallback.
                    if (data != '\0')
                    {
                        m_stringBytes[0] = data;
                        m_stringBuilder.Append(System.Text.Encoding.ASCII.GetChars(m_stringBytes));

                        if (m_stringBuilder.Length > 255)
                            m_state = State.Error;
                    }
                    else
                    {
                        m_nodeSD = m_stringBuilder.ToString();

                        m_stringBytes = null;
                        m_stringBuilder = null;
                        // Extension records follow only if at least one descriptor was flagged;
                        // otherwise the alias record comes next.
                        m_state = m_extensionRecordCount > 0 ?
                            State.ExtensionRecords : State.AliasRecord;
                    }
                    break;
                }

                case State.ExtensionRecords:
                {
                    // A record's length varies with its flags byte, so the record itself signals
                    // completion instead of a byte count kept here.
                    if (m_extension == null)
                        m_extension = new ExtensionRecord();

                    m_extension.Parse(data);

                    if (m_extension.HasError)
                    {
                        m_state = State.Error;

                    }
                    else if (m_extension.IsComplete)
                    {
                        m_extensionQueue.Enqueue(m_extension);
                        m_extension = null;

                        // Each completed extension record can release the oldest flagged
                        // descriptor and any plain descriptors queued behind it.
                        this.ProcessDescriptors();

                        // Example: two flagged descriptors set the count to 2, and the section
                        // ends after the second extension record, when the count drops to 0.
                        if (--m_extensionRecordCount == 0)
                        {
                            m_state = State.AliasRecord;
                        }
                    }
                    break;
                }

                case State.AliasRecord:
                {
                    // The alias record is one byte, or three when the low six bits of its first
                    // byte are all set.
                    m_alias.Parse(data);

                    if (m_alias.HasError)
                        m_state = State.Error;

                    if (m_alias.IsComplete)
                    {
                        // Example: with Length 40, an alias record finishing on byte 40 gives
                        // Complete at once, while one finishing on byte 36 leaves 4 bytes to
                        // discard.
                        m_state = m_byteCount == m_header.Length ?
                            State.Complete : State.EatRemaining;
                    }
                    break;
                }

                case State.EatRemaining:
                {
                    // Trailing bytes after the parsed sections are ignored. Only the running count
                    // matters, and completion happens when it equals the header's Length exactly.
                    if (m_byteCount == m_header.Length)
                        m_state = State.Complete;
                    break;
                }

                default:
                {
                    // A state with no case here is treated as a parse failure.
                    m_state = State.Error;
                    break;
                }
            }
        }

        /// <summary>
        /// Called by a class to process a stream of data.
        /// </summary>
        /// <param name="stream">The stream of data to process.</param>
        public void Parse(System.IO.Stream stream)
        {
            // Forward the call to the Parse method. Stop reading data when the last byte
            // has been read.
            if (!stream.CanRead)
                throw new LDVException(ErrorMessage.StreamNotReadable);

            // Reads and parses one byte at a time, so reading stops right after the final byte of
            // the block and later stream bytes are left unread.
            while (true)
            {
                // Read one byte from the stream and parse it. Continue
                // parsing bytes until all bytes have been parsed.
                int b = stream.ReadByte();

                // ReadByte returns -1 at end of stream. Leaving here does not throw, so a
                // truncated block leaves IsComplete false and the caller must check it.
                if (b < 0)
                    break;

                this.Parse((byte)b);

                // The failure is reported here as InvalidData, but the object also stays in Error,
                // so its data properties later throw SIDataHasErrors.
                if (this.HasError)
                    throw new LDVException(ErrorMessage.InvalidData); // could not load SI data

                if (this.IsComplete)
                    break;
            }
        }

        #endregion

        #region Nested SIHeader class

        /// <summary>
        /// Parses the block header in this order: a big-endian 16-bit total length, the low byte of
        /// the network variable count, a version byte, a high count byte for version 1 only, and
        /// then the tag count. Any version other than 0 or 1 puts it in Error. Bytes offered after
        /// Complete or Error match no case and are ignored.
        /// </summary>
        public class SIHeader
        {
            #region Fields

            private State m_state = State.LengthMSB;
            private ushort m_length = 0;
            private ushort m_numNetVars = 0;
            private byte m_tagCount = 0;
            private byte m_version = 0;

            #endregion

            #region Constructors

            internal SIHeader()
            {
            }

            #endregion

            #region Properties

            /// <summary>
            /// Gets the length of self-installation block in bytes.
            /// </summary>
            public ushort Length
            {
                get
                {
                    // Every header property throws InvalidData after a failed parse and
                    // NotCompletelyLoaded before the tag count byte has been read.
                    this.CheckComplete(); 
                    return m_length;
                }
            }

            /// <summary>
            /// Gets the number of network variables declared on this node.
            /// </summary>
            public ushort NumNetVars
            {
                get
                {
                    this.CheckComplete(); 
                    return m_numNetVars;
                }
            }

            /// <summary>
            /// Gets the number of extension records defined in the extensions
            /// block.
            /// </summary>
            public byte TagCount
            {
                get
                {
                    this.CheckComplete(); 
                    return m_tagCount;
                }
            }

            /// <summary>
            /// Gets the version of the self-description format supported by the loader.
            /// This allows the loader to be backward compatible with newer self-descriptor
            /// formats.
            /// </summary>
            public byte Version
            {
                get
                {
                    this.CheckComplete(); 
                    return m_version;
                }
            }

            internal bool IsComplete
            {
                get { return m_state == State.Complete; }
            }

            internal bool HasError
            {
                get { return m_state == State.Error; }
            }

            #endregion

            #region Methods

            private void CheckComplete()
            {
                if (this.HasError)
                    throw new LDVException(ErrorMessage.InvalidData);

                if (!this.IsComplete)
                    throw new LDVException(ErrorMessage.NotCompletelyLoaded);
            }

            internal void Parse(byte data)
            {
                switch (m_state)
                {
                    case State.LengthMSB:
                    {
                        // Sixteen bit value. Upper 8 bits.
                        m_length= data;
                        m_state = State.LengthLSB;
                        break;
                    }

                    case State.LengthLSB:
                    {
                        // Sixteen bit value. Lower 8 bits.
                        m_length = (ushort)((m_length << 8) | data);
                        // Example: bytes 0x01 then 0x2C give a length of 0x012C, which is 300;
                        // SIData compares this with its count of every byte fed, header included.
                        m_state = State.NumNetVars;
                        break;
                    }

                    case State.NumNetVars:
                    {
                        m_numNetVars = data;
                        m_state = State.Version;
                        break;
                    }

                    case State.Version:
                    {
                        m_version = data;

                        // Version 0 keeps the variable count in one byte; version 1 adds a second
                        // byte after the version.
                        if (m_version == 0)
                            m_state = State.TagCount;
                        else if (m_version == 1)
                            m_state = State.NumNetVarsMSB;
                        else
                            m_state = State.Error;

                        break;
                    }

                    case State.NumNetVarsMSB:
                    {
                        ushort num = data;
                        // The high byte arrives after the low one, so it is shifted and ORed in.
                        // Example: count byte 0x05, version 1, then 0x01 gives 0x0105, which is
                        // 261 variables.
                        m_numNetVars |= (ushort)(num << 8);
                        m_state = State.TagCount;
                        break;
                    }

                    case State.TagCount:
                    {
                        m_tagCount = data;
                        m_state = State.Complete;
                        break;
                    }
                }
            }

            #endregion

            #region Nested classes

            /// <summary>
            /// Complete and Error have no case in Parse, so both are terminal.
            /// </summary>
            private enum State : byte
            {
                LengthMSB,
                LengthLSB,
                NumNetVars,
                Version,
                NumNetVarsMSB,
                TagCount,
                Complete,
                Error
            }

            #endregion
        }

        #endregion

        #region Nested DescriptorRecord class

        /// <summary>
        /// Represents a descriptor record.
        /// </summary>
        public sealed class DescriptorRecord
        {
            #region Fields

            private enum State : byte
            {
                Flags = 0,
                SnvtType = 1,
                Complete = 2
            }

            /// <summary>
            /// Flag masks for the first byte of a descriptor record; GetFlag tests a mask with
            /// bitwise AND. Example: flags 0xC0 mean an extension record follows and the variable
            /// is synchronous.
            /// </summary>
            private const byte MASK_EXT_REC       = 0x80; // 1000 0000
            private const byte MASK_NV_SYNC       = 0x40; // 0100 0000
            private const byte MASK_NV_POLLED     = 0x20; // 0010 0000
            private const byte MASK_NV_OFFLINE    = 0x10; // 0001 0000
            private const byte MASK_SERVICE_TYPE_CONFIG = 0x08; // 0000 1000
            private const byte MASK_PRIORITY_CONFIG = 0x04; // 0000 0100
            private const byte MASK_AUTH_CONFIG   = 0x02; // 0000 0010
            private const byte MASK_CONFIG_CLASS  = 0x01; // 0000 0001

            private State m_state = State.Flags;
            private ushort m_index = 0;
            private byte m_flags = 0;
            private byte m_snvtType = 0;
            private ExtensionRecord m_extension = null;

            #endregion

            #region Constructors

            /// <summary>
            /// The index comes from SIData's running descriptor counter.
            /// </summary>
            internal DescriptorRecord(ushort index)
            {
                m_index = index;
            }

            /// <summary>
            /// Builds a copy of a completed descriptor with an extension record attached and leaves
            /// the original untouched; ProcessDescriptors uses it when it pairs the two.
            /// </summary>
            internal DescriptorRecord(DescriptorRecord descriptor, ExtensionRecord extension)
            {
                if (descriptor == null)
                    throw new ArgumentNullException();

                m_state = descriptor.m_state;
                m_index = descriptor.m_index;
                m_flags = descriptor.m_flags;
                m_snvtType = descriptor.m_snvtType;
                m_extension = extension;
            }

            #endregion

            #region Properties

            /// <summary>
            /// Gets the extension record.
            /// </summary>
            public ExtensionRecord ExtensionRecord
            {
                get
                {
                    // Null unless this record was built by the pairing constructor.
                    this.CheckComplete();
                    return m_extension;
                }
            }

            /// <summary>
            /// Gets a value indicating whether they is an extension record.
            /// </summary>
            public bool HasExtensionRecord
            {
                get
                {
                    this.CheckComplete();
                    return this.GetFlag(MASK_EXT_REC);
                }
            }

            /// <summary>
            /// Gets a value indicating whether the network variable is synchronous.
            /// </summary>
            public bool IsSynchronous
            {
                get
                {
                    this.CheckComplete();
                    return this.GetFlag(MASK_NV_SYNC);
                }
            }

            /// <summary>
            /// Gets a value indicating whether the network variable is polled.
            /// </summary>
            public bool IsPolled
            {
                get
                {
                    this.CheckComplete();
                    return this.GetFlag(MASK_NV_POLLED);
                }
            }

            /// <summary>
            /// Gets a value indicating whether the network variable should be
            /// updated when the node is offline.
            /// </summary>
            public bool UpdateOffline
            {
                get
                {
                    this.CheckComplete();
                    return this.GetFlag(MASK_NV_OFFLINE);
                }
            }

            /// <summary>
            /// Gets a value indicating whether the network variable service type
            /// is configurable.
            /// </summary>
            public bool ServiceTypeConfig
            {
                get
                {
                    this.CheckComplete();
                    return this.GetFlag(MASK_SERVICE_TYPE_CONFIG);
                }
            }

            /// <summary>
            /// Gets a value indicating whether the network variable priority is configurable.
            /// </summary>
            public bool PriorityConfig
            {
                get
                {
                    this.CheckComplete();
                    return this.GetFlag(MASK_PRIORITY_CONFIG);
                }
            }

            /// <summary>
            /// Gets a value indicating whether the network variable authentication
            /// mode is configurable.
            /// </summary>
            public bool AuthenticationConfig
            {
                get
                {
                    this.CheckComplete();
                    return this.GetFlag(MASK_AUTH_CONFIG);
                }
            }

            /// <summary>
            /// Gets a value indicating whether the network variable belongs to the
            /// configuration class.
            /// </summary>
            public bool ConfigClass
            {
                get
                {
                    this.CheckComplete();
                    return this.GetFlag(MASK_CONFIG_CLASS);
                }
            }

            /// <summary>
            /// Gets the index of the network variable in the array of all netowrk
            /// variables. Index includes static, dynamic, and SNVTs.
            /// </summary>
            public ushort Index
            {
                // Unlike the other properties, Index is readable before the record is complete.
                get { return m_index; }
            }

            /// <summary>
            /// Gets the SNVT type for this network variable.
            /// </summary>
            public SNVTType SNVTType
            {
                get
                {
                    this.CheckComplete();
                    return (SNVTType)m_snvtType;
                }
            }

            /// <summary>
            /// Gets the name of the program variable (for example, nv_counter).
            /// </summary>
            public string Name
            {
                get
                {
                    this.CheckComplete();

                    // The extension name is used only when the extension's name flag is set;
                    // otherwise a generated name is returned, such as nv7 for index 7. This value
                    // is the key under which SIData stores the record.
                    if (m_extension != null)
                    {
                        if (m_extension.HasName)
                            return m_extension.Name;
                    }

                    return this.GenerateName();
                }
            }

            internal bool IsComplete
            {
                get { return m_state == State.Complete; }
            }

            #endregion

            #region Methods

            private void CheckComplete()
            {
                if (!this.IsComplete)
                    throw new LDVException(ErrorMessage.NotCompletelyLoaded);
            }

            private string GenerateName()
            {
                return string.Format("nv{0}", m_index);
            }

            private bool GetFlag(byte mask)
            {
                // True only if every bit in the mask is set; each mask used with it has a single
                // bit.
                return ((m_flags & mask) == mask);
            }

            /// <summary>
            /// Two bytes complete a record: the flags, then the network variable type. Further
            /// bytes match no case and are ignored.
            /// </summary>
            internal void Parse(byte data)
            {
                switch (m_state)
                {
                    case State.Flags:
                    {
                        m_flags = data;
                        m_state = State.SnvtType;
                        break;
                    }

                    case State.SnvtType:
                    {
                        m_snvtType = data;
                        m_state = State.Complete;
                        break;
                    }
                }
            }

            #endregion
        }
        #endregion

        #region Nested ExtensionRecord class

        /// <summary>
        /// Represents an extension record.
        /// </summary>
        public sealed class ExtensionRecord
        {
            #region Fields

            /// <summary>
            /// Current field. NextState skips fields whose flag bit is clear, so the record's byte
            /// length depends on its flags byte.
            /// </summary>
            private State m_state = State.Flags;
            private byte[] m_stringBytes = null;
            private System.Text.StringBuilder m_stringBuilder = null;
            private byte m_flags = 0;
            private byte m_maxRateEstimate = 0;
            private byte m_avgRateEstimate = 0;
            private string m_name = string.Empty;
            private string m_selfDocumentation = string.Empty;
            private ushort m_netVarCount = 0;
            private DescriptorRecord m_descriptor = null;

            /// <summary>
            /// These values are used as bit positions: GetFlag shifts the flags byte right by them.
            /// So 7 tests 0x80 for the maximum rate, 6 tests 0x40 for the average rate, 5 tests
            /// 0x20 for the name, 4 tests 0x10 for self-documentation and 3 tests 0x08 for the
            /// variable count.
            /// </summary>
            private const byte MASK_MRE      = 0x7; // 0000 0111
            private const byte MASK_RE       = 0x6; // 0000 0110
            private const byte MASK_NM       = 0x5; // 0000 0101
            private const byte MASK_SD       = 0x4; // 0000 0100
            private const byte MASK_NC       = 0x3; // 0000 0011

            /// <summary>
            /// Rate bytes above 0x7F put the record in Error.
            /// </summary>
            private const byte MAX_MRE      = 0x7F;
            private const byte MAX_RE       = 0x7F;
            /// <summary>
            /// Longest name and self-documentation texts accepted, in characters, not counting the
            /// terminating zero byte.
            /// </summary>
            private const byte MAX_NAME     = 22; // 0001 0110
            private const ushort MAX_SELFDOC  = 1024; // 0000~0100 0000~0000

            #endregion

            #region Constructors

            internal ExtensionRecord()
            {
            }

            /// <summary>
            /// Copies a completed extension record and links the copy to the given descriptor; both
            /// arguments must be non-null. The string buffers are not copied; they are null once
            /// the record has completed.
            /// </summary>
            internal ExtensionRecord(ExtensionRecord extension, DescriptorRecord descriptor)
            {
                if (extension == null)
                    throw new ArgumentNullException();

                if (descriptor == null)
                    throw new ArgumentNullException();

                m_state = extension.m_state;
                m_flags = extension.m_flags;
                m_maxRateEstimate = extension.m_maxRateEstimate;
                m_avgRateEstimate = extension.m_avgRateEstimate;
                m_name = extension.m_name;
                m_selfDocumentation = extension.m_selfDocumentation;
                m_netVarCount = extension.m_netVarCount;
                m_descriptor = descriptor;
            }

            #endregion

            #region Properties

            /// <summary>
            /// Gets the descriptor record.
            /// </summary>
            public DescriptorRecord DescriptorRecord
            {
                get
                {
                    this.CheckComplete();
                    return m_descriptor;
                }
            }

            /// <summary>
            /// Gets the average rate estimate.
            /// </summary>
            public double AvgRateEstimate
            {
                get
                {
                    this.CheckComplete();
                    // Returns a converted rate even when HasAvgRateEstimate is false; the unset
                    // byte 0 converts to 0.0.
                    return this.GetRate(m_avgRateEstimate);
                }
            }

            /// <summary>
            /// Gets a value indicating whether there is an average rate estimate.
            /// </summary>
            public bool HasAvgRateEstimate
            {
                get
                {
                    this.CheckComplete();
                    return this.GetFlag(MASK_RE);
                }
            }

            /// <summary>
            /// Gets the maximum rate estimate.
            /// </summary>
            public double MaxRateEstimate
            {
                get
                {
                    this.CheckComplete();
                    return this.GetRate(m_maxRateEstimate);
                }
            }

            /// <summary>
            /// Gets a value indicating whether there is a maximum rate estimate.
            /// </summary>
            public bool HasMaxRateEstimate
            {
                get
                {
                    this.CheckComplete();
                    return this.GetFlag(MASK_MRE);
                }
            }

            /// <summary>
            /// Gets the name of the network variable.
            /// </summary>
            public string Name
            {
                get
                {
                    this.CheckComplete();
                    return m_name;
                }
            }

            /// <summary>
            /// Gets a value indicating whether there is a name.
            /// </summary>
            public bool HasName
            {
                get
                {
                    this.CheckComplete();
                    return this.GetFlag(MASK_NM);
                }
            }

            /// <summary>
            /// Gets the net variable count.
            /// </summary>
            public ushort NetVarCount
            {
                get
                {
                    this.CheckComplete();
                    return m_netVarCount;
                }
            }

            /// <summary>
            /// Gets a value indicating whether there is a count of the number
            /// of network variables.
            /// </summary>
            public bool HasNetVarCount
            {
                get
                {
                    this.CheckComplete();
                    return this.GetFlag(MASK_NC);
                }
            }

            /// <summary>
            /// Gets the self-documentation string.
            /// </summary>
            public string SelfDocumentation
            {
                get
                {
                    this.CheckComplete();
                    return m_selfDocumentation;
                }
            }

            /// <summary>
            /// Gets a value indicating whether there is a self-documentation string.
            /// </summary>
            public bool HasSelfDocumentation
            {
                get
                {
                    this.CheckComplete();
                    return this.GetFlag(MASK_SD);
                }
            }

            internal bool IsComplete
            {
                get { return m_state == State.Complete; }
            }

            internal bool HasError
            {
                get { return m_state == State.Error; }
            }

            #endregion

            #region Methods

            private void CheckComplete()
            {
                if (this.HasError)
                    throw new LDVException(ErrorMessage.InvalidData);

                if (!this.IsComplete)
                    throw new LDVException(ErrorMessage.NotCompletelyLoaded);
            }

            private bool GetFlag(byte bit)
            {
                // Example: with flags 0x30 and bit 5, (0x30 >> 5) & 1 is 1, so HasName is true.
                return Convert.ToBoolean((m_flags >> bit) & 1);
            }

            /// <summary>
            /// Converts an encoded rate byte with 2^(rate/8 - 5) and rounds to one decimal place.
            /// Example: 48 gives 2^1, which is 2.0; 44 gives 2^0.5, about 1.414, which rounds to
            /// 1.4; 0 gives 0.03125, which rounds to 0.0.
            /// </summary>
            private double GetRate(byte rate)
            {
                // Rate = 2^(MRE/8-5). Round 0.X5 up to 0.X.
                double value = Math.Pow(2, (rate / 8D) - 5);
                return Math.Floor((value * 10) + 0.5) / 10;
            }

            /// <summary>
            /// Advances from the given field to the next one whose flag bit is set; the two count
            /// bytes share one flag. Past the last count byte it returns Complete. Example: flags
            /// 0x20 go from Flags to Name, then from Name straight to Complete; flags 0x00 complete
            /// the record after its single flags byte.
            /// </summary>
            private State NextState(State state)
            {
                while (true)
                {
                    if (state == State.Error)
                        break;

                    // Increment the state and skip all the disabled items.
                    state++;

                    if (state == State.MaxRateEstimate && !this.GetFlag(MASK_MRE))
                        continue;

                    if (state == State.AvgRateEstimate && !this.GetFlag(MASK_RE))
                        continue;

                    if (state == State.Name && !this.GetFlag(MASK_NM))
                        continue;

                    if (state == State.SelfDocumentation && !this.GetFlag(MASK_SD))
                        continue;

                    if (state == State.NetVarCountMSB && !this.GetFlag(MASK_NC))
                        continue;
                    
                    if (state == State.NetVarCountLSB && !this.GetFlag(MASK_NC))
                        continue;

                    // Complete is the first value after NetVarCountLSB, so this also catches
                    // reaching it by increment.
                    if ((byte)state > (byte)State.NetVarCountLSB)
                    {
                        state = State.Complete;
                        break;
                    }

                    // Found a valid state.
                    break;
                }

                return state;
            }

            internal void Parse(byte data)
            {
                switch (m_state)
                {
                    case State.Flags:
                    {
                        m_flags = data;
                        // The flags byte must be stored before NextState runs, because the
                        // skipping reads m_flags.
                        m_state = this.NextState(m_state);
                        break;
                    }

                    case State.MaxRateEstimate:
                    {
                        m_maxRateEstimate = data;
                        
                        // 0x7F is the largest value allowed; 0x80 and above make the whole SIData
                        // parse fail.
                        if (m_maxRateEstimate <= MAX_MRE)
                            m_state = this.NextState(m_state);
                        else
                            m_state = State.Error;

                        break;
                    }

                    case State.AvgRateEstimate:
                    {
                        m_avgRateEstimate = data;

                        if (m_avgRateEstimate <= MAX_RE)
                            m_state = this.NextState(m_state);
                        else
                            m_state = State.Error;

                        break;
                    }

                    case State.Name:
                    {
                        if (m_stringBuilder == null)
                        {
                            m_stringBytes = new byte[1];
                            // Capacity covers the longest accepted name plus one.
                            m_stringBuilder = new System.Text.StringBuilder(MAX_NAME + 1);
                        }

                        // Length is checked before the byte is appended. A 22-character name is
                        // accepted when its terminator arrives at length 22, while a 23rd
                        // character is appended and the byte after it fails. The text ends at the
                        // first zero byte.
                        if (m_stringBuilder.Length > MAX_NAME)
                        {
                            m_state = State.Error;

                        }
                        else if (data == '\0')
                        {
                            m_name = m_stringBuilder.ToString();
                            
                            m_stringBytes = null;
                            m_stringBuilder = null;
                            m_state = this.NextState(m_state);

                        }
                        else
                        {
                            m_stringBytes[0] = data;
                            m_stringBuilder.Append(System.Text.Encoding.ASCII.GetChars(m_stringBytes));
                        }
                        break;
                    }

                    case State.SelfDocumentation:
                    {
                        if (m_stringBuilder == null)
                        {
                            m_stringBytes = new byte[1];
                            m_stringBuilder = new System.Text.StringBuilder(MAX_SELFDOC + 1);
                        }

                        // Same limit rule as the name, allowing up to 1024 characters.
                        if (m_stringBuilder.Length > MAX_SELFDOC)
                        {
                            m_state = State.Error;

                        }
                        else if (data == '\0')
                        {
                            m_selfDocumentation = m_stringBuilder.ToString();
                            
                            m_stringBytes = null;
                            m_stringBuilder = null;
                            m_state = this.NextState(m_state);

                        }
                        else
                        {
                            m_stringBytes[0] = data;
                            m_stringBuilder.Append(System.Text.Encoding.ASCII.GetChars(m_stringBytes));
                        }
                        break;
                    }

                    case State.NetVarCountMSB:
                    {
                        // Big-endian: the first byte is the high half. Example: 0x00 then 0x0A
                        // give a count of 10.
                        m_netVarCount = data;
                        m_state = this.NextState(m_state);
                        break;
                    }

                    case State.NetVarCountLSB:
                    {
                        m_netVarCount = (ushort)((m_netVarCount << 8) | data);
                        m_state = this.NextState(m_state);
                        break;
                    }
                }
            }

            #endregion

            #region Nested classes

            /// <summary>
            /// Order matters: NextState increments through these values and stops past
            /// NetVarCountLSB, and Error is 255 so it stays outside that range.
            /// </summary>
            private enum State : byte
            {
                Flags,
                MaxRateEstimate,
                AvgRateEstimate,
                Name,
                SelfDocumentation,
                NetVarCountMSB,
                NetVarCountLSB,
                Complete,
                Error = 255
            }

            #endregion
        }
        #endregion

        #region Nested AliasRecord class

        /// <summary>
        /// Parses the alias record. Its first byte holds the BindingII flag in the top bit, the
        /// query-statistics flag in the next bit and the alias count in the low six bits. A count
        /// of 63 means the real count follows as a big-endian 16-bit host alias count.
        /// </summary>
        internal class AliasRecord
        {
            #region Fields

            private const byte MASK_BINDINGII    = 0x80; // 1000 0000
            private const byte MASK_QUERYSTATS   = 0x40; // 0100 0000
            private const byte MASK_ALIASCOUNT   = 0x3F; // 0011 1111

            private State m_state = State.Bits;
            private byte m_bits = 0;
            private ushort m_aliasCount = 0;

            #endregion

            #region Constructors

            internal AliasRecord()
            {
            }

            #endregion

            #region Properties

            /// <summary>
            /// Gets the alias count.
            /// </summary>
            public ushort AliasCount
            {
                get
                {
                    this.CheckComplete();
                    return m_aliasCount;
                }
            }

            /// <summary>
            ///  Gets a value indicating whether BindingII is allowed.
            /// </summary>
            public bool BindingII
            {
                get
                {
                    this.CheckComplete();
                    return ((m_bits & MASK_BINDINGII) == MASK_BINDINGII);
                }
            }

            /// <summary>
            /// Gets a value indicating whether query statistics are allowed.
            /// </summary>
            public bool QueryStats
            {
                get
                {
                    this.CheckComplete();
                    return ((m_bits & MASK_QUERYSTATS) == MASK_QUERYSTATS);
                }
            }

            internal bool IsComplete
            {
                get { return m_state == State.Complete; }
            }

            internal bool HasError
            {
                get { return m_state == State.Error; }
            }

            #endregion

            #region Methods

            private void CheckComplete()
            {
                if (this.HasError)
                    throw new LDVException(ErrorMessage.InvalidData);

                if (!this.IsComplete)
                    throw new LDVException(ErrorMessage.NotCompletelyLoaded);
            }

            internal void Parse(byte data)
            {
                switch (m_state)
                {
                    case State.Bits:
                    {
                        m_bits = data;
                        m_aliasCount = (ushort)(m_bits & MASK_ALIASCOUNT);

                        // Example: 0xC5 sets both flags, gives a count of 5 and completes at once;
                        // 0x3F followed by 0x01 0x00 gives a count of 256.
                        if (m_aliasCount <= 62)
                            m_state = State.Complete;
                        else if (m_aliasCount == 63)
                            m_state = State.HostAliasMSB;
                        else
                            m_state = State.Error;

                        break;
                    }

                    case State.HostAliasMSB:
                    {
                        m_aliasCount = data;
                        m_state = State.HostAliasLSB;
                        break;
                    }

                    case State.HostAliasLSB:
                    {
                        m_aliasCount = (ushort)((m_aliasCount << 8) | data);
                        m_state = State.Complete;
                        break;
                    }
                }
            }

            #endregion

            #region Nested classes

            private enum State : byte
            {
                Bits,
                HostAliasMSB,
                HostAliasLSB,
                Complete,
                Error
            }

            #endregion
        }

        #endregion

        #region Nested ExtendedHeader class

        /// <summary>
        /// Reads four bytes, a big-endian length and then a big-endian count, advancing one state
        /// per byte; bytes after Complete are ignored. Its properties do not check completeness, so
        /// they return partial values while it is incomplete.
        /// </summary>
        internal class ExtendedHeader
        {
            #region Fields

            private State m_state = State.LengthMSB;
            private ushort m_length = 0;
            private ushort m_count = 0;

            #endregion

            #region Constructors

            internal ExtendedHeader()
            {
            }

            #endregion

            #region Properties

            /// <summary>
            /// Gets the extended header length.
            /// </summary>
            public ushort NodeSDTextLength
            {
                get { return m_length; }
            }

            /// <summary>
            /// Gets the extended header static network variable count.
            /// </summary>
            public ushort StaticNvCount
            {
                get { return m_count; }
            }

            internal bool IsComplete
            {
                get { return m_state == State.Complete; }
            }

            #endregion

            #region Methods

            internal void Parse(byte data)
            {
                switch (m_state)
                {
                    case State.LengthMSB:
                    {
                        // 16 bit value, high 8 bits.
                        m_length = data;
                        break;
                    }

                    case State.LengthLSB:
                    {
                        // 16 bit value, low 8 bits.
                        m_length = (ushort)((m_length << 8) | data);
                        break;
                    }

                    case State.CountMSB:
                    {
                        m_count = data;
                        break;
                    }

                    case State.CountLSB:
                    {
                        m_count = (ushort)((m_count << 8) | data);
                        break;
                    }
                }

                // The state advances after every byte, each case included, and stops at Complete.
                if (m_state != State.Complete)
                    ++m_state;
            }

            #endregion

            #region Nested classes

            private enum State
            {
                LengthMSB,
                LengthLSB,
                CountMSB,
                CountLSB,
                Complete
            }

            #endregion
        }

        #endregion

        #region Public classes

        /// <summary>
        /// Read-only collection of published descriptors, keyed and ordered by Name.
        /// </summary>
        public class DescriptorCollection : ReadOnlySortedList<string, SIData.DescriptorRecord>
        {
            /// <summary>
            /// Initializes a new instance of the DescriptorCollection class.
            /// </summary>
            /// <param name="list">The sorted list to wrap.</param>
            public DescriptorCollection(SortedList<string, SIData.DescriptorRecord> list)
                : base(list)
            {
            }
        }

        #endregion

        #region Public classes

        /// <summary>
        /// Read-only collection of the extension records paired with descriptors.
        /// </summary>
        public class ExtensionCollection : ReadOnlyList<SIData.ExtensionRecord>
        {
            /// <summary>
            /// Initializes a new instance of the ExtensionCollection class.
            /// </summary>
            /// <param name="list">The list to wrap.</param>
            public ExtensionCollection(List<SIData.ExtensionRecord> list)
                : base(list)
            {
            }
        }

        #endregion

        #region DescriptorLoaded Event support

        /// <summary>
        /// Provides data for the DescriptorLoaded event.
        /// </summary>
        public class DescriptorEventArgs : System.EventArgs
        {
            #region Fields

            private DescriptorRecord m_descriptor = null;

            #endregion

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the DescriptorEventArgs class.
            /// </summary>
            /// <param name="descriptor">The descriptor record that was added.</param>
            internal DescriptorEventArgs(DescriptorRecord descriptor)
            {
                m_descriptor = descriptor;
            }

            #endregion

            #region Properties

            /// <summary>
            ///  Gets the descriptor record that was added.
            /// </summary>
            public SIData.DescriptorRecord Descriptor
            {
                get { return m_descriptor; }
            }

            #endregion
        }

        /// <summary>
        /// Represents a method that will handle the DescriptorLoaded event.
        /// </summary>
        public delegate void DescriptorEventHandler(object sender, DescriptorEventArgs e);

        #endregion

        #region Nested classes

        /// <summary>
        /// Values are fixed explicitly and follow the order in which Parse visits the sections;
        /// EatRemaining consumes trailing bytes before Complete.
        /// </summary>
        private enum State : byte
        {
            Initialize = 0,
            Header = 1,
            DescriptorRecords = 2,
            NodeSD = 3,
            ExtensionRecords = 4,
            AliasRecord = 5,
            EatRemaining = 7,
            Complete = 8,
            Error = 9
        }

        #endregion
    }
}
