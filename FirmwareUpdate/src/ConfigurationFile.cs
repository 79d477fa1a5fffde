/*
 * Loads an XML configuration and exposes the serial-port settings and per-address transfer
 * settings read from it. The XML comes from a file named after the class beside the startup path
 * when that is allowed and present, or otherwise from an embedded resource. Load must succeed
 * first: it sets the open flag that most getters and all three loaders check through CheckLoaded.
 * It then picks the communications entry for the current port service name, takes the first
 * transfer-settings name, and resolves the bootloader element for that name and version. Assigning
 * a changed PortServiceName, TransferSettingsName or BootloaderVersion reruns the matching loader,
 * so these setters throw if Load has not run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace FirmwareUpdate
{
    /// <summary>
    /// Holds one XmlDocument, reused across loads, plus the selections derived from it.
    /// </summary>
    public class ConfigurationFile
    {
        /// <summary>
        /// Serial line parameters taken from one communications entry; the parameterless form
        /// (19200 baud, 8 data bits, one stop bit, no parity, Default false) is the fallback when
        /// no entry is chosen.
        /// </summary>
        public class ComSettings
        {
            bool m_default;
            BaudRate m_baudRate;
            DataBits m_dataBits;
            StopBits m_stopBits;
            Parity m_parity;

            public ComSettings()
            {
                m_default = false;
                m_baudRate = BaudRate.Baud_19200;
                m_dataBits = DataBits.Eight;
                m_stopBits = StopBits.One;
                m_parity = Parity.None;
            }

            /// <summary>
            /// Each value is read from parent under the given name, with the same fallback values
            /// as the parameterless constructor.
            /// </summary>
            public ComSettings(XmlNode parent)
            {
                m_default = LORRIRIA.XmlTool.ReadNode(parent, "default", false);
                m_baudRate = (BaudRate)LORRIRIA.XmlTool.ReadNode(parent, "baudRate", typeof(BaudRate), BaudRate.Baud_19200);
                m_dataBits = (DataBits)LORRIRIA.XmlTool.ReadNode(parent, "dataBits", typeof(DataBits), DataBits.Eight);
                m_stopBits = (StopBits)LORRIRIA.XmlTool.ReadNode(parent, "stopBits", typeof(StopBits), StopBits.One);
                m_parity = (Parity)LORRIRIA.XmlTool.ReadNode(parent, "parity", typeof(Parity), Parity.None);
            }

            public bool Default
            {
                get { return m_default; }
            }

            public BaudRate BaudRate
            {
                get { return m_baudRate; }
            }

            public DataBits DataBits
            {
                get { return m_dataBits; }
            }

            public StopBits StopBits
            {
                get { return m_stopBits; }
            }

            public Parity Parity
            {
                get { return m_parity; }
            }
        }

        /// <summary>
        /// Transfer parameters that apply to an inclusive address range, parsed from one entry of a
        /// bootloader's extendedAddressSettingsList.
        /// </summary>
        public class ExtendedAddressSettings
        {
            bool m_default;
            UInt16 m_minAddress;
            UInt16 m_maxAddress;
            char m_transactChar;
            UInt16 m_blockSize;
            bool m_blockHandshake;
            UInt16 m_blockDelay;
            UInt16 m_checksumDelay;
            byte m_recordDataLength;
            bool m_recordHandshake;
            UInt16 m_recordDelay;
            UInt16 m_handshakeTimeout;
            bool m_recordTerminator;


            /// <summary>
            /// Used when a bootloader defines no entries; unlike the XML constructor's fallbacks,
            /// Default is true here and HandshakeTimeout is 0 rather than 1000.
            /// </summary>
            public ExtendedAddressSettings()
            {
                m_default = true;
                m_minAddress = 0x0000;
                m_maxAddress = 0x0000;
                m_transactChar = '?';
                m_blockSize = 0x0002;
                m_blockHandshake = false;
                m_blockDelay = 0x0000;
                m_checksumDelay = 0x0000;
                m_recordDataLength = 0xFF;
                m_recordHandshake = false;
                m_recordDelay = 0x0000;
                m_handshakeTimeout = 0x0000;
                m_recordTerminator = false;
            }

            public ExtendedAddressSettings(XmlNode parent)
            {
                m_default = LORRIRIA.XmlTool.ReadNode(parent, "default", false);
                m_minAddress = LORRIRIA.XmlTool.ReadNode(parent, "minAddress", 16, (UInt16)0x0000);
                m_maxAddress = LORRIRIA.XmlTool.ReadNode(parent, "maxAddress", 16, (UInt16)0x0000);
                m_transactChar = LORRIRIA.XmlTool.ReadNode(parent, "transactChar", '?');
                m_blockSize = LORRIRIA.XmlTool.ReadNode(parent, "blockSize", (UInt16)2);
                m_blockHandshake = LORRIRIA.XmlTool.ReadNode(parent, "blockHandshake", false);
                m_blockDelay = LORRIRIA.XmlTool.ReadNode(parent, "blockDelay", (UInt16)0);
                m_checksumDelay = LORRIRIA.XmlTool.ReadNode(parent, "checksumDelay", (UInt16)0);
                m_recordDataLength = LORRIRIA.XmlTool.ReadNode(parent, "recordDataLength", (byte)255);
                m_recordHandshake = LORRIRIA.XmlTool.ReadNode(parent, "recordHandshake", false);
                m_recordDelay = LORRIRIA.XmlTool.ReadNode(parent, "recordDelay", (UInt16)0);
                m_handshakeTimeout = LORRIRIA.XmlTool.ReadNode(parent, "handshakeTimeout", (UInt16)1000);
                m_recordTerminator = LORRIRIA.XmlTool.ReadNode(parent, "recordTerminator", false);
            }

            /// <summary>
            /// Both ends are inclusive: with min 0x1000 and max 0x1FFF, 0x1FFF matches and 0x2000
            /// does not. The 0x0000–0x0000 default range matches only address 0, and a range whose
            /// min exceeds its max matches nothing.
            /// </summary>
            public bool ContainsAddress(UInt16 address)
            {
                return ((m_minAddress <= address) && (address <= m_maxAddress));
            }

            /// <summary>
            /// Builds a single comma-separated summary of the values; TransactChar is not included.
            /// </summary>
            public override string ToString()
            {
                StringBuilder str = new StringBuilder();
                str.Append(String.Format("Default: {0}, ", m_default));
                str.Append(String.Format("Min. Address: 0x{0:X4}, ", m_minAddress));
                str.Append(String.Format("Max. Address: 0x{0:X4}, ", m_maxAddress));
                str.Append(String.Format("Block Size: {0}, ", m_blockSize));
                str.Append(String.Format("Block Handshake: {0}, ", m_blockHandshake));
                str.Append(String.Format("Block Delay: {0}, ", m_blockDelay));
                str.Append(String.Format("Checksum Delay: {0}, ", m_checksumDelay));
                str.Append(String.Format("Record Data Lenght: {0}, ", m_recordDataLength));
                str.Append(String.Format("Record Handshake: {0}, ", m_recordHandshake));
                str.Append(String.Format("Record Delay: {0}, ", m_recordDelay));
                str.Append(String.Format("Handshake Timeout {0}", m_handshakeTimeout));
                str.Append(String.Format("Record Terminator {0}", m_recordTerminator));
                return str.ToString();
            }

            public UInt16 BlockDelay
            {
                get { return m_blockDelay; }
            }

            public bool BlockHandshake
            {
                get { return m_blockHandshake; }
            }

            public UInt16 BlockSize
            {
                get { return m_blockSize; }
            }

            public UInt16 ChecksumDelay
            {
                get { return m_checksumDelay; }
            }

            public bool Default
            {
                get { return m_default; }
            }

            public UInt16 HandshakeTimeout
            {
                get { return m_handshakeTimeout; }
            }

            public UInt16 MinAddress
            {
                get { return m_minAddress; }
            }

            public UInt16 MaxAddress
            {
                get { return m_maxAddress; }
            }

            public byte RecordDataLength
            {
                get { return m_recordDataLength; }
            }

            public UInt16 RecordDelay
            {
                get { return m_recordDelay; }
            }

            public bool RecordHandshake
            {
                get { return m_recordHandshake; }
            }

            public bool RecordTerminator
            {
                get { return m_recordTerminator; }
            }

            public char TransactChar
            {
                get { return m_transactChar; }
            }
        }

        #region Constants
        const string FILE_TITLE = "Configuration File";
        const string FILE_EXTENSION = "xml";
        #endregion

        #region Fields
        XmlDocument m_doc;
        XmlNode m_root;
        /// <summary>
        /// Bootloader element chosen by LoadBootloaderSettings; it is null when no version at or
        /// below the requested one exists for the current transfer-settings name.
        /// </summary>
        XmlNode m_bootloaderNode;
        /// <summary>
        /// After LoadExtendedAddressSettings this holds at least one entry.
        /// GetExtendedAddressSettings returns index 0 when no range matches.
        /// </summary>
        List<ExtendedAddressSettings> m_extAddressSettings;
        ComSettings m_comSettings;
        string m_transferSettingsName = "";
        /// <summary>
        /// Set only after a document has parsed; CheckLoaded throws while it is false.
        /// </summary>
        bool m_open;
        byte m_bootloaderVersion;
        string m_portServiceName = "";

        bool m_usingExternalFile;
        #endregion

        #region Public Properties

        public static string FileExtension
        {
            get { return ConfigurationFile.FILE_EXTENSION; }
        }

        /// <summary>
        /// With the constants this yields "Configuration Files (*.xml)|*.xml", the
        /// description|pattern pair used by Windows Forms file dialog Filter properties.
        /// </summary>
        public static string FileFilter
        {
            get { return String.Format("{0}s (*.{1})|*.{1}", ConfigurationFile.FILE_TITLE, ConfigurationFile.FILE_EXTENSION); }
        }

        public static string FileTitle
        {
            get { return ConfigurationFile.FILE_TITLE; }
        }
        
        public byte BootloaderVersion
        {
            get { return m_bootloaderVersion; }
            // Only a changed value triggers a reload, which searches this version and then lower
            // ones.
            set
            {
                if (m_bootloaderVersion != value)
                {
                    m_bootloaderVersion = value;
                    LoadBootloaderSettings(m_transferSettingsName, m_bootloaderVersion);
                }
            }
        }
        
        public bool ExternalFileExists
        {
            get { return File.Exists(this.ExternalFileName); }
        }

        public string ExternalFileName
        {
            // Uses GetType().Name, so for this class the path is
            // <StartupPath>\ConfigurationFile.xml.
            get { return String.Format("{0}\\{1}.xml", Program.StartupPath, this.GetType().Name); }
        }

        public string PortServiceName
        {
            get { return m_portServiceName; }
            set
            {
                // Null is turned into empty, so the comparison below and the service-attribute
                // match treat null and empty alike.
                if (value == null) value = String.Empty;
                if (m_portServiceName != value)
                {
                    m_portServiceName = value;
                    LoadComSettings(m_portServiceName);
                }
            }
        }

        public string ProductID
        {
            get
            {
                CheckLoaded();
                // The value comes from a "productid" child of the root, with "unknown" when it is
                // absent.
                return LORRIRIA.XmlTool.ReadNode(m_root, "productid", "unknown");
            }
        }

        public string Title
        {
            get
            {
                CheckLoaded();
                return LORRIRIA.XmlTool.ReadNode(m_root, "title", Application.ProductName);
            }
        }

        public string TransferSettingsName
        {
            get { return m_transferSettingsName; }
            set
            {
                // The comparison runs before null is turned into empty, so assigning null while
                // the name is already empty still triggers a reload.
                if (m_transferSettingsName != value)
                {
                    m_transferSettingsName = value == null ? String.Empty : value;
                    LoadBootloaderSettings(m_transferSettingsName, m_bootloaderVersion);
                }
            }
        }

        public bool UsingExternalFile
        {
            get { return m_usingExternalFile; }
        }
        #endregion

        #region Constructors
        public ConfigurationFile()
        {
            m_doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities referenced by the
            // XML.
            m_doc.XmlResolver = null;
            m_extAddressSettings = new List<ExtendedAddressSettings>(10);
            m_comSettings = new ComSettings();
        }
        #endregion

        #region Private Methods

        void CheckLoaded()
        {
            if (!m_open) throw new ConfigurationFileException("Configuration File has not been loaded.");
        }

        /// <summary>
        /// Starts from the fixed defaults and walks each child of the first communications element
        /// under the root. The first child flagged default becomes the choice. A child whose
        /// service attribute equals portServiceName, ignoring case, replaces that choice and ends
        /// the search. For example, with children A (default) and B (service "COM"), "com" selects
        /// B and "USB" selects A.
        /// </summary>
        void LoadComSettings(string portServiceName)
        {
            CheckLoaded();
            m_comSettings = new ComSettings();
            XmlNode parentNode = m_root.SelectSingleNode(".//communications");
            if (parentNode == null) return;
            bool isDefaultSelected = false;
            ComSettings temp;

            foreach (XmlNode child in parentNode.ChildNodes)
            {
                temp = new ComSettings(child);
                if (!isDefaultSelected && temp.Default)
                {
                    m_comSettings = temp;
                    isDefaultSelected = true;
                }

                string service = LORRIRIA.XmlTool.ReadAttribute(child, "service", String.Empty);
                // A child without a service attribute reads as empty, so it matches when
                // portServiceName is empty.
                if (String.Compare(service, portServiceName, true) == 0)
                {
                    m_comSettings = temp;
                    break;
                }
            }
        }

        /// <summary>
        /// Tries bootloaderVersion, then each lower version down to 0, and keeps the first
        /// bootloader element found. For example, version 3 with only versions 1 and 5 defined
        /// picks 1. If nothing is found, the last lookup leaves m_bootloaderNode null and the
        /// address settings fall back to the single default. The name is placed inside single
        /// quotes in the XPath.
        /// </summary>
        void LoadBootloaderSettings(string transferSettingsName, byte bootloaderVersion)
        {
            CheckLoaded();
            for (int i = bootloaderVersion; i >= 0; i--)  // Loop through the selected and lower bootloader versions to find the appropriate settings
            {
                string xpath = String.Format(".//transferSettingsList/transferSettings[name='{0}']/bootloaders/bootloader[@version={1}]", transferSettingsName, i);
                m_bootloaderNode = m_root.SelectSingleNode(xpath);
                if (m_bootloaderNode != null) break;
            }

            LoadExtendedAddressSettings();
        }

        /// <summary>
        /// Rebuilds the list from the current bootloader element, so it must run after
        /// m_bootloaderNode is resolved.
        /// </summary>
        void LoadExtendedAddressSettings()
        {
            CheckLoaded();
            m_extAddressSettings.Clear();
            if (m_bootloaderNode != null)
            {
                // fill with all the extended address settings from file
                XmlNode extendedAddressSettingsListNode = m_bootloaderNode.SelectSingleNode(".//extendedAddressSettingsList");
                if (extendedAddressSettingsListNode != null)
                {
                    ExtendedAddressSettings temp;
                    foreach (XmlNode eas in extendedAddressSettingsListNode.ChildNodes)
                    {
                        temp = new ExtendedAddressSettings(eas);
                        // Each default-flagged entry goes to the front, so with several flagged
                        // the last one read ends at index 0; the rest keep file order.
                        if (temp.Default) m_extAddressSettings.Insert(0, temp);
                        else m_extAddressSettings.Add(temp);
                    }
                }
            }

            // if nothing was found, then establish a default
            if (m_extAddressSettings.Count == 0) m_extAddressSettings.Add(new ExtendedAddressSettings());
        }
        #endregion

        #region Public Methods
        public ComSettings GetComSettings()
        {
            CheckLoaded();
            return m_comSettings;
        }

        /// <summary>
        /// Returns the first entry in list order whose range contains address, so a matching
        /// default at index 0 wins over later entries; otherwise it returns index 0.
        /// </summary>
        public ExtendedAddressSettings GetExtendedAddressSettings(UInt16 address)
        {
            CheckLoaded();
            ExtendedAddressSettings temp = null;

            for (int i = 0; i < m_extAddressSettings.Count; i++)
            {
                temp = m_extAddressSettings[i];
                if (temp.ContainsAddress(address)) return temp;
            }

            return m_extAddressSettings[0];
        }

        /// <summary>
        /// Collects the name of each child of transferSettingsList that has one; a child flagged
        /// default is moved to the front, which is how Load picks it.
        /// </summary>
        public List<string> GetTransferSettingsNames()
        {
            List<string> names = new List<string>(10);
            XmlNode parentNode = m_root.SelectSingleNode(".//transferSettingsList");

            foreach (XmlNode child in parentNode.ChildNodes)
            {
                string tempName = LORRIRIA.XmlTool.ReadNode(child, "name", (string)null);
                bool tempDefault = LORRIRIA.XmlTool.ReadNode(child, "default", false);
                if (tempName != null)
                {
                    if (tempDefault) names.Insert(0, tempName);
                    else names.Add(tempName);
                }
            }

            return names;
        }

        /* Loads the configuration settings from an external .xml file if there is one, otherwise it will load the internal .xml file.
         * The allowExternalFile parameter will force the load to always load the internal settings.
         * */
        public void Load(bool allowExternalFile)
        {
            // Both flags are cleared before any reading, so a failure while loading the document
            // leaves the object reporting not loaded.
            m_usingExternalFile = false;

            try
            {
                m_open = false;
                // try to load the external XML file if one exists
                if (allowExternalFile && File.Exists(this.ExternalFileName))
                {
                    // The external file stream is disposed as soon as the document has parsed.
                    using (Stream stream = new FileStream(this.ExternalFileName, FileMode.Open))
                    {
                        m_doc.Load(stream);
                    }
                    // if successful set flag
                    m_usingExternalFile = true;
                }
                else // load from internal resource
                {
                    Assembly asm = Assembly.GetExecutingAssembly();
                    // For this class the resource name is "FirmwareUpdate.ConfigurationFile.xml".
                    string resourceName = String.Format("{0}.xml", this.GetType().FullName);
                    Stream stream = asm.GetManifestResourceStream(resourceName);
                    if (stream == null) throw new ConfigurationFileException("Resource not found: " + resourceName);
                    m_doc.Load(stream);
                }

                // extract the root node
                m_root = m_doc.DocumentElement;
                // This must be true before the loaders below, since each of them calls
                // CheckLoaded.
                m_open = true;

                // load the appropriate settings
                try
                {
                    LoadComSettings(m_portServiceName);
                    List<string> transferSettingsNames = this.GetTransferSettingsNames();
                    // If no names are found, the previous transfer-settings name is kept.
                    if (transferSettingsNames.Count > 0) m_transferSettingsName = transferSettingsNames[0];
                    LoadBootloaderSettings(m_transferSettingsName, m_bootloaderVersion);
                }
                catch (Exception ex)
                {
                    // Any failure after the document has parsed is reported as a format error
                    // wrapping the cause.
                    throw new ConfigurationFileFormatException(ex);
                }
            }
            catch (FileNotFoundException)
            {
                // Replaces the original exception with a fixed message and drops its details.
                throw new FileNotFoundException("Unable to load Configuration File.");
            }
            catch (Exception e)
            {
                // Other failures are wrapped with their message and kept as the inner exception.
                throw new ConfigurationFileException(e.Message, e);
            }
        }
        #endregion
    }
}
