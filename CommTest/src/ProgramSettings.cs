using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace CommTest {
    /// <summary>
    /// Access to the program's configurable name-value pairs.
    /// </summary>
    public class ProgramSettings {
        /// <summary>
        /// Empty for the root instance. Group instances hold a dot-joined path.
        /// </summary>
        string m_prefix = string.Empty;
        ProgramSettingsStore m_store = new ProgramSettingsStore();

        /// <summary>
        /// Constructor.
        /// </summary>
        public ProgramSettings() {
            // Only the root constructor reads the file. Group instances share its store and never
            // reload.
            m_store.Load();
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        public ProgramSettings(string group, ProgramSettings settings) {
            if(group == null) { throw( new ArgumentNullException()); }
            if(settings == null) { throw (new ArgumentNullException()); }

            m_prefix = group;
            if(! string.IsNullOrEmpty(settings.m_prefix)) {
                // A group "Port" under group "Main" gets the prefix "Main.Port", so its setting
                // "Baud" is stored as "Main.Port.Baud".
                m_prefix = string.Format("{0}.{1}", settings.m_prefix, m_prefix);
            }
            // The store is shared by reference, so a value set through any group is written by
            // Save on any instance.
            m_store = settings.m_store;
        }
        void CheckName(string name) {
            // An empty name also throws ArgumentNullException, not ArgumentException.
            if(string.IsNullOrEmpty(name)) { throw (new ArgumentNullException()); }

            for(int i = 0; i< name.Length; i++) {
                // Names may hold only letters and digits, so a name can never contain the dot used
                // to join group prefixes.
                if( ! char.IsLetterOrDigit(name, i) ) { throw (new FormatException()); }
            }
        }
        string GetPrefixedName(string name) {
            if(!string.IsNullOrEmpty(m_prefix)) {
                name = string.Format("{0}.{1}", m_prefix, name);
            }
            return name;
        }
        /// <summary>
        /// Gets the value of the setting with the specified name.
        /// On getting this will retrieve the current value of the setting associated with the specified name.
        /// </summary>
        /// <param name="name">The name of the setting to get.</param>
        /// <returns>The value if it exists, otherwise <c>null</c> is returned.</returns>
        public string GetValue(string name) {
            CheckName(name);
            name = GetPrefixedName(name);
            // A name that was never set returns null.
            return m_store[name];
        }
        /// <summary>
        /// Sets the value of the setting with the specified name.
        /// On setting this will add to or change the value of the setting associated with the specified name.
        /// </summary>
        /// <param name="name">The name of the setting to set.</param>
        public void SetValue(string name, string value) {
            CheckName(name);
            name = GetPrefixedName(name);
            m_store[name] = value;
        }
        /// <summary>
        /// Gets/Sets the value of the setting with the specified name.
        /// On getting this will retrieve the current value of the setting associated with the specified name.
        /// On setting this will add to or change the value of the setting associated with the specified name.
        /// </summary>
        /// <param name="name">The name of the setting to get or set.</param>
        public string this[string name] {
            get { return GetValue(name); }
            set { SetValue(name, value); }
        }
        /// <summary>
        /// Gets/Sets the value of the setting with the specified key.
        /// </summary>
        /// <param name="name">The enumerant whose name identifies the setting.</param>
        public string this[Enum name] {
            // The key is the member name, so renaming an enum member loses its stored value. A
            // combined flags value such as "A, B" fails CheckName.
            get { return GetValue(name.ToString()); }
            set { SetValue(name.ToString(), value); }
        }
        /// <summary>
        /// Saves the program settings immediately.
        /// </summary>
        public void Save() {
            m_store.Save();
        }

        #region class SettingsSerializer
        /// <summary>
        /// Serializes program settings to xml format.
        /// </summary>
        [XmlRoot("programSettings")]
        public class SettingsSerializer : IXmlSerializable {
            /// <summary>
            /// ReadXml expects this namespace on setting, name and value. Changing it makes
            /// existing files unreadable, and Load then starts with no settings.
            /// </summary>
            const string XmlNamespace = "http://www.vendor.example/melvenix";

            Dictionary<string, string> m_dictionary = null;

            /// <summary>
            /// Constructor.
            /// </summary>
            public SettingsSerializer() {
                m_dictionary = new Dictionary<string, string>();
            }
            /// <summary>
            /// Constructor.
            /// </summary>
            public SettingsSerializer(Dictionary<string,string> dictionary) {
                m_dictionary = dictionary;
            }

            #region IXmlSerializable Members
            public void WriteXml(XmlWriter w) {
                w.WriteStartElement("settings", XmlNamespace);

                foreach(string key in m_dictionary.Keys) {
                    // A null value is written as an empty element and reads back as an empty
                    // string.
                    string value = m_dictionary[key];

                    w.WriteStartElement("setting", XmlNamespace);
                    w.WriteElementString("name", key);
                    w.WriteElementString("value", value);
                    w.WriteEndElement();
                }

                w.WriteEndElement();
            }
            public void ReadXml(XmlReader r) {
                // Steps past the programSettings root element, where the serializer leaves the
                // reader when it calls ReadXml.
                r.Read();
                r.ReadStartElement("settings");

                while (r.NodeType != XmlNodeType.EndElement) {
                    r.ReadStartElement("setting", XmlNamespace);
                    string key = r.ReadElementString("name", XmlNamespace);
                    string value = r.ReadElementString("value", XmlNamespace);
                    r.ReadEndElement();
                    // Skips whitespace, so the loop sees the next setting or the closing settings
                    // tag.
                    r.MoveToContent();

                    // A duplicate name throws here. Load swallows that, so the whole file is
                    // ignored.
                    m_dictionary.Add(key, value);
                }
            }
            public System.Xml.Schema.XmlSchema GetSchema() {
                return null;
            }

            #endregion

            /// <summary>
            /// Gets the dictionary of key-value settings for all program settings.
            /// </summary>
            public Dictionary<string, string> Dictionary {
                get { return m_dictionary; }
            }

        }
        #endregion
        #region class ProgramSettingsStore
        /// <summary>
        /// Stores program settings data.
        /// </summary>
        class ProgramSettingsStore {
            string m_filepath;
            bool m_unreadable;
            Dictionary<string, string> m_settings = new Dictionary<string, string>(10);

            /// <summary>
            /// Constructor.
            /// </summary>
            public ProgramSettingsStore() {
                string folderCommonAppData = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // The file lands in the per-user ApplicationData folder under Company\Product, as
                // "<Product> Program Settings.xml".
                string folderCustom = string.Format("{1}{0}{2}", Path.DirectorySeparatorChar, Application.CompanyName, Application.ProductName);
                string path = Path.Combine(folderCommonAppData, folderCustom);
                string filename = string.Format("{0} Program Settings.xml", Application.ProductName);

                // The folder is created as soon as a store exists, even if Save is never called.
                if(!Directory.Exists(path)) Directory.CreateDirectory(path);
                m_filepath = Path.Combine(path, filename);
            }

            public void Load() {
                if(File.Exists(m_filepath)) {
                    // Settings are cleared before parsing. An unreadable file leaves them empty,
                    // and Save then leaves that file as it is.
                    m_settings.Clear();

                    StreamReader sr = new StreamReader(m_filepath);
                    XmlTextReader reader = new XmlTextReader(sr);
                    // No external DTDs or entities are fetched while reading the file.
                    reader.XmlResolver = null;
                    XmlSerializer s = new XmlSerializer(typeof(SettingsSerializer));
                    try {
                        SettingsSerializer ss = s.Deserialize(reader) as SettingsSerializer;
                        if(ss != null) m_settings = ss.Dictionary;
                    } catch { m_unreadable = true; }

                    reader.Close();
                    sr.Close();
                } 
            }
            public void Save() {
                if(m_unreadable) return;
                // false overwrites the whole file rather than appending to it.
                StreamWriter sw = new StreamWriter(m_filepath, false);
                XmlTextWriter writer = new XmlTextWriter(sw);
                XmlSerializer s = new XmlSerializer(typeof(SettingsSerializer));
                SettingsSerializer ss = new SettingsSerializer(m_settings);

                writer.WriteStartDocument();
                s.Serialize(writer, ss);

                writer.Close();
                sw.Close();
            }
            public string GetValue(string name) {
                // Reading an unknown name inserts it with a null value, so that name is written on
                // the next Save.
                if(! m_settings.ContainsKey(name)) m_settings.Add(name, null);
                return m_settings[name];
            }
            public void SetValue(string name, string value) {
                if(! m_settings.ContainsKey(name)) m_settings.Add(name, null);
                m_settings[name] = value;
            }
            public string this[string name] {
                get { return GetValue(name); }
                set { SetValue(name, value); }
            }
        }
        #endregion
    }
}
