using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;

namespace LORRIRIA
{
    /// <summary>
    /// Handles exception thrown by the ProgramSettings class.
    /// </summary>
    public class ProgramSettingsException : ApplicationException
    {
        public ProgramSettingsException()
            : base()
        { }

        public ProgramSettingsException(string message)
            : base(message)
        { }

        public ProgramSettingsException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }

    /// <summary>
    /// Represents a program setting.
    /// </summary>
    public class ProgramSetting
    {
        #region Special

        /// <summary>
        /// Defines the XML node name for this class.
        /// </summary>
        public const string NodeName = "setting";

        /// <summary>
        /// Defines the XML attribute names for this class.
        /// </summary>
        private static class Attributes
        {
            public const string Name = "name";
            public const string ReadOnly = "readonly";
        }

        /// <summary>
        /// Defines the XML node names for this class.
        /// </summary>
        private static class Nodes
        {
            public const string Value = "value";
        }

        private XmlNode m_node = null;

        private ProgramSetting() { }

        #endregion

        #region Private Methods

        private string GetValue()
        {
            return GetValue(string.Empty);
        }

        private string GetValue(string defaultValue)
        {
            // The default is returned when the value node is absent. The setting's own node is
            // never null once built through Create or TryParse.
            return XmlTool.ReadNode(m_node, Nodes.Value, defaultValue);
        }

        private void SetValue(string value)
        {
            // A setting is read-only when its readonly attribute parses as true. Every typed
            // setter goes through here and throws.
            if (ReadOnly) throw new ProgramSettingsException(string.Format("{0} is ReadOnly", Name));
            // Skipping an unchanged value avoids an edit to the document, so Modified stays false.
            if (GetValue() == value) return;  // No Change

            XmlTool.WriteNode(m_node, Nodes.Value, value);
        }

        private XmlDocumentFragment GetXml(string defaultValue)
        {
            // The fragment is filled with the default first and then overwritten when the value
            // node exists. A default or stored value that is not well-formed XML makes the
            // InnerXml assignment throw.
            XmlDocumentFragment doc = m_node.OwnerDocument.CreateDocumentFragment();
            doc.InnerXml = defaultValue;

            XmlNode valuenode = m_node[Nodes.Value];

            if (valuenode != null)
                doc.InnerXml = valuenode.InnerXml;

            return doc;
        }

        private void SetXml(XmlDocumentFragment xml)
        {
            if (ReadOnly) throw new ProgramSettingsException(string.Format("{0} is ReadOnly", Name));

            XmlNode valuenode = m_node[Nodes.Value];

            // If the value node is missing, the assignment is silently dropped and no exception is
            // raised.
            if (valuenode != null)
                valuenode.InnerXml = xml.InnerXml;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Determines if the specified XmlNode is a syntactically correct setting node. The 
        /// value may still be null or otherwise invalid.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        internal static bool IsValidNode(XmlNode node)
        {
            // All three checks must pass: the element name, the name attribute and a value child.
            // Otherwise the node is ignored when loading.
            if (node.Name != NodeName) return false;   // Node...

            // Check to see if the XML meets the requirements for this class.
            if (node.Attributes[Attributes.Name] == null) return false;  // Node/Attributes[Name]...

            // A node without a value child is rejected so that the getters and setters always have
            // a value element to work on.
            if (node[Nodes.Value] == null) return false;   // Node/value...

            return true;
        }

        /// <summary>
        /// Creates a new ProgramSetting object that wraps the node specified as a child of the root node.
        /// </summary>
        /// <param name="root"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        internal static ProgramSetting Create(XmlNode root, string name)
        {
            XmlDocument xmldoc = root.OwnerDocument;

            XmlNode newnode = xmldoc.CreateElement(NodeName);
            newnode.Attributes.Append(xmldoc.CreateAttribute(Attributes.Name));
            newnode.Attributes[Attributes.Name].Value = name;

            newnode.AppendChild(xmldoc.CreateElement(Nodes.Value));

            // The new node goes into the live document. This raises the document's change events,
            // so the settings count as modified until the next Save.
            root.AppendChild(newnode);

            ProgramSetting psetting = new ProgramSetting();
            psetting.m_node = newnode;

            return psetting;
        }

        /// <summary>
        /// Parses and validates the specified XmlNode and returns a ProgramSetting object if
        /// the parameters are correct. Returns false otherwise.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        internal static bool TryParse(XmlNode node, out ProgramSetting setting)
        {
            setting = null;

            if (IsValidNode(node))
            {
                setting = new ProgramSetting();
                setting.m_node = node;

                return true;
            }

            return false;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the name of this program setting.
        /// </summary>
        public string Name
        {
            get { return XmlTool.ReadAttribute(m_node, Attributes.Name, ""); }
        }

        /// <summary>
        /// Gets a value indicating if the program setting is ReadOnly.
        /// </summary>
        public bool ReadOnly
        {
            // A missing or unparsable readonly attribute means the setting is writable.
            get { return XmlTool.ReadAttribute(m_node, Attributes.ReadOnly, false); }
        }

        /// <summary>
        /// Gets or sets a value indicating the value of the setting as a Boolean.
        /// </summary>
        public bool AsBool
        {
            get { return GetAsBool(false); }
            // The value is stored as "True" or "False", which bool.TryParse reads back without
            // regard to case.
            set { SetValue(value.ToString()); }
        }

        /// <summary>
        /// Gets or sets a value indicating the value of the setting as a GUID.
        /// </summary>
        public Guid AsGuid
        {
            // An empty or unparsable stored value reads as Guid.Empty.
            get { return GetAsGuid(Guid.Empty); }
            set { SetValue(value.ToString()); }
        }

        /// <summary>
        /// Gets or sets a value indicating the value of the setting as an integer.
        /// </summary>
        public int AsInt
        {
            get { return GetAsInt(0); }
            set { SetValue(value.ToString()); }
        }

        /// <summary>
        /// Gets or sets a value indicating the value of the setting as a string.
        /// </summary>
        public string AsString
        {
            get { return GetAsString(string.Empty); }
            // A null value is compared against the stored text and then written through WriteNode.
            // How null is stored depends on that helper.
            set { SetValue(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the value of the setting as an XmlDocumentFragment.
        /// </summary>
        public XmlDocumentFragment AsXml
        {
            get { return GetXml(string.Empty); }
            set { SetXml(value); }
        }

        #endregion

        #region Public Methods

        public bool GetAsBool(bool defaultValue)
        {
            bool value;
            if (!bool.TryParse(GetValue(), out value)) value = defaultValue;

            return value;
        }

        public int GetAsInt(int defaultValue)
        {
            int value;
            if (!int.TryParse(GetValue(), out value)) value = defaultValue;

            return value;
        }

        public string GetAsString(string defaultValue)
        {
            return GetValue(defaultValue);
        }

        public Guid GetAsGuid(Guid defaultValue)
        {
            // The null default passes through to the Guid constructor when the value node is
            // missing, which throws. The catch turns that, and any malformed text, into the
            // default.
            try { return new Guid(GetValue(null)); }
            catch { return defaultValue; }
        }

        #endregion

    }

    /// <summary>
    /// Represents a collection of program settings.
    /// </summary>
    public class ProgramSettings : IEnumerable<ProgramSetting>
    {
        #region Helper Class(es)

        /// <summary>
        /// Handles I/O of XML documents.
        /// </summary>
        private class File
        {
            private object m_lock = new object();
            private ProgramSettings m_owner = null;

            private string m_filetype = string.Empty;
            private string m_filename = string.Empty;

            private XmlDocument m_xml = null;

            private bool m_modified = false;

            public File(ProgramSettings owner, string filename)
            {
                Debug.Assert(owner != null);
                Debug.Assert(filename != null);

                m_owner = owner;
                m_filename = filename;
                m_filetype = XmlTool.NodeName(owner);

                NewDocument();
                Load();
            }

            #region Private Methods

            /// <summary>
            /// The flag is set for any node change in the document, including changes made through
            /// section views, since they share the same file.
            /// </summary>
            private void OnXmlDocument_NodeChanged(object sender, XmlNodeChangedEventArgs e)
            {
                m_modified = true;
            }

            private void Create(string filename)
            {
                string dir = Path.GetDirectoryName(filename);
                if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);

                // A fresh document holding only the root element is written, so the Load that
                // follows reads a valid file.
                Save();
            }

            private void NewDocument()
            {
                if (m_xml != null)
                {
                    m_xml.NodeChanged -= OnXmlDocument_NodeChanged;
                    m_xml.NodeInserted -= OnXmlDocument_NodeChanged;
                    m_xml.NodeRemoved -= OnXmlDocument_NodeChanged;
                }

                m_xml = new XmlDocument();
                // With no resolver, external DTDs and entities named in the file are not fetched
                // while loading.
                m_xml.XmlResolver = null;
                // The root element name comes from the owner type through NodeName. An existing
                // file is loaded over this document, which replaces the root.
                m_xml.AppendChild(m_xml.CreateElement(m_filetype));

                // The handlers are attached before Load. Loading raises insert and remove events,
                // so Load clears the flag they set.
                m_xml.NodeChanged += OnXmlDocument_NodeChanged;
                m_xml.NodeInserted += OnXmlDocument_NodeChanged;
                m_xml.NodeRemoved += OnXmlDocument_NodeChanged;
            }

            private void Load()
            {
                // When the file is missing, its folder and a minimal file are created first, so
                // the constructor never fails only because the file is absent.
                if (!System.IO.File.Exists(m_filename)) Create(m_filename);

                m_xml.Load(m_filename);
                m_modified = false;
            }

            #endregion

            #region Public Methods

            public void Save()
            {
                lock (m_lock)
                {
                    // UTF-8 is written, which matches the encoding assumed when the file is read back.
                    XmlTextWriter xtw = new XmlTextWriter(m_filename, Encoding.UTF8);

                    try
                    {
                        xtw.Formatting = Formatting.Indented;
                        m_xml.WriteTo(xtw);
                    }
                    finally
                    {
                        // This runs even if WriteTo throws, but then the file may be left partly
                        // written and still counts as modified.
                        xtw.Flush();
                        xtw.Close();
                    }

                    m_modified = false;
                }
            }

            #endregion

            #region Public Properties

            public string FileType
            {
                get { return m_filetype; }
            }

            public bool Modified
            {
                get { return m_modified; }
            }

            public XmlDocument XmlDocument
            {
                get { return m_xml; }
            }

            #endregion
        }

        /// <summary>
        /// Represents an XML section node.
        /// </summary>
        private class SettingsSection
        {
            #region Special...

            /// <summary>
            /// Defines the XML attribute names for this class.
            /// </summary>
            private static class Attributes
            {
                public const string Name = "name";
            }

            public const string NodeName = "section";

            private XmlNode m_node = null;

            private SettingsSection() { }

            #endregion

            #region Internal Methods

            /// <summary>
            /// Determines if the specified XmlNode is a syntactically correct configuration section node. The 
            /// value may still be invalid.
            /// </summary>
            /// <param name="node"></param>
            /// <returns></returns>
            internal static bool IsValidNode(XmlNode node)
            {
                if (node.Name != NodeName) return false;   // Node...
                if (node.Attributes[Attributes.Name] == null) return false;  // Node/Attributes[Name]...

                return true;
            }

            /// <summary>
            /// Creates a new SettingsSection object that wraps the node specified as a child of the root node.
            /// </summary>
            /// <param name="root"></param>
            /// <param name="name"></param>
            /// <returns></returns>
            internal static SettingsSection Create(XmlNode root, string name)
            {
                XmlDocument xmldoc = root.OwnerDocument;

                XmlNode newnode = xmldoc.CreateElement(NodeName);
                newnode.Attributes.Append(xmldoc.CreateAttribute(Attributes.Name));
                newnode.Attributes[Attributes.Name].Value = name;

                root.AppendChild(newnode);

                SettingsSection section = new SettingsSection();
                section.m_node = newnode;

                return section;
            }

            /// <summary>
            /// Parses and validates the specified XmlNode and returns a SettingsSection object if
            /// the parameters are correct. Returns false otherwise.
            /// </summary>
            /// <param name="node"></param>
            /// <param name="section"></param>
            /// <returns></returns>
            internal static bool TryParse(XmlNode node, out SettingsSection section)
            {
                section = null;

                if (IsValidNode(node))
                {
                    section = new SettingsSection();
                    section.m_node = node;

                    return true;
                }

                return false;
            }

            #endregion

            #region Public Properties

            /// <summary>
            /// Gets the name of this section.
            /// </summary>
            public string Name
            {
                get { return XmlTool.ReadAttribute(m_node, Attributes.Name, ""); }
            }

            public XmlNode Node { get { return m_node; } }

            #endregion
        }

        #endregion

        #region Variables

        private File m_file = null;
        private XmlNode m_root = null;

        /// <summary>
        /// Gets a Dictionary of the current program setting nodes.
        /// </summary>
        private Dictionary<string, ProgramSetting> m_settings = new Dictionary<string, ProgramSetting>(10);
        private Dictionary<string, SettingsSection> m_sections = new Dictionary<string, SettingsSection>(10);

        #endregion

        #region Constructors

        public ProgramSettings()
        {
            string filename = GetFileName();

            // Load the XML file.
            m_file = new File(this, filename);
            // Top-level settings and sections are children of the document element.
            m_root = m_file.XmlDocument.DocumentElement;

            // Cache an initial copy of the nodes.
            LoadNodes();
        }

        private ProgramSettings(ProgramSettings parent, SettingsSection section)
        {
            m_file = parent.m_file;
            // A section view shares the parent's file, so a Save on either writes the whole
            // document. Its root is the section element, so its settings are nested under that
            // section.
            m_root = section.Node;

            // Each view keeps its own cache built from its own root. A setting that another view
            // created for the same node later is picked up from the document when first requested.
            LoadNodes();
        }

        #endregion

        #region IEnumerable<ProgramSetting> Members

        IEnumerator<ProgramSetting> IEnumerable<ProgramSetting>.GetEnumerator()
        {
            return m_settings.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_settings.Values.GetEnumerator();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the settings section with the specified name. If the name does not represent an
        /// existing section, a new node will be added and a new section will be returned.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private SettingsSection GetSection(string name)
        {
            SettingsSection section = null;

            // Check to see if the section exists.
            if (!m_sections.ContainsKey(name))
            {
                // Add a new node to the root to represent the new section.
                section = SettingsSection.Create(m_root, name);

                // A new section node is added to the document at once and marks the settings as
                // modified.
                m_sections.Add(name, section);
            }

            // Return the new or existing section.
            section = m_sections[name];

            return section;
        }

        private ProgramSetting FindSetting(string name)
        {
            ProgramSetting setting;

            foreach (XmlNode node in m_root.ChildNodes)
                if (ProgramSetting.TryParse(node, out setting) && setting.Name == name) return setting;

            return null;
        }

        private void LoadNodes()
        {
            SettingsSection section;
            ProgramSetting setting;

            // Cache every node to make access quicker.
            foreach (XmlNode node in m_root.ChildNodes)
            {
                switch (node.Name)
                {
                    case SettingsSection.NodeName:

                        if (SettingsSection.TryParse(node, out section))
                            m_sections.Add(section.Name, section);

                        break;

                    case ProgramSetting.NodeName:

                        if (ProgramSetting.TryParse(node, out setting))
                            m_settings.Add(setting.Name, setting);

                        break;
                }
            }
        }

        /// <summary>
        /// Overrideable method to provide a filename for the Xml file backing the settings.
        /// Returned filenames must be absolute.
        /// </summary>
        /// <returns></returns>
        protected virtual string GetFileName()
        {
            string basefolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // The path is {AppData}\{Company}\{Product}\{Product} Settings.xml, so the product
            // name is used both as the folder and as the file prefix.
            return string.Format(@"{0}\{1}\{2}\{2} Settings.xml",
                basefolder,
                System.Windows.Forms.Application.CompanyName,
                System.Windows.Forms.Application.ProductName);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets a boolean indicating if the program settings have changed since the last Save.
        /// </summary>
        public bool Modified
        {
            // Reading a setting never changes this. Creating a missing setting or section does
            // change it.
            get { return m_file.Modified; }
        }

        /// <summary>
        /// Gets the program setting with the specified name. If the name does not represent an
        /// existing setting, a new node will be added and a new setting will be returned.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ProgramSetting GetSetting(string name)
        {
            ProgramSetting setting = null;

            // Check to see if the setting exists.
            if (!m_settings.ContainsKey(name))
            {
                // Add a new node to the root to represent the new setting.
                setting = FindSetting(name);
                if (setting == null)
                    setting = ProgramSetting.Create(m_root, name);

                // Asking for an absent name creates and caches it at once, so merely reading a
                // setting adds it to the file on the next Save.
                m_settings.Add(name, setting);
            }

            // Return the new or existing setting.
            setting = m_settings[name];

            return setting;
        }

        /// <summary>
        /// Gets the program setting with the specified name. If the name does not represent an
        /// existing setting, a new node will be added and a new setting will be returned.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ProgramSetting GetSetting(Enum name)
        {
            // The enum member name is used as the key, so renaming an enum member orphans the
            // stored value.
            return GetSetting(name.ToString());
        }

        /// <summary>
        /// Saves the settings to disk.
        /// </summary>
        public void Save()
        {
            m_file.Save();
        }

        /// <summary>
        /// Gets the program setting with the specified name. If the name does not represent an
        /// existing setting, a new node will be added and a new setting will be returned.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ProgramSetting this[string name]
        {
            get { return GetSetting(name); }
        }

        /// <summary>
        /// Gets the program setting with the specified name. If the name does not represent an
        /// existing setting, a new node will be added and a new setting will be returned.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ProgramSetting this[Enum name]
        {
            get { return GetSetting(name); }
        }

        /// <summary>
        /// Gets the section with the specified name. If the name does not represent an
        /// existing section, a new node will be added and a new section will be returned.
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        public ProgramSettings Section(string section)
        {
            // Each call builds a new view and rescans the section's children. Changes made through
            // this view land in the shared document.
            return new ProgramSettings(this, GetSection(section));
        }

        #endregion

    }
}
