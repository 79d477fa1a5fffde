/*
 * Keeps program settings in one XML file and hands out ProgramSetting objects by name, creating
 * the file, its folder and missing setting elements on demand. The nested File class owns the
 * XmlDocument and loads it at construction. It also sets a modified flag from the document's
 * change events, and Save clears that flag. A ProgramSettings views either the document's root
 * element or, through Section, a section element under it. Every view shares one File, so saving
 * any view writes the whole document. Each view caches the settings and sections among its
 * element's direct children and appends new elements when a name is unknown.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

using System.Windows.Forms;

using System.Diagnostics;

namespace LORRIRIA
{
    public class ProgramSettings : IEnumerable<ProgramSetting>
    {
        // ------------------------------------------------------------------------
        //   file support
        // ------------------------------------------------------------------------
        class File
        {
            /// <summary>
            /// Guards only Save, so two Save calls on the same File do not write the file at the
            /// same time.
            /// </summary>
            object m_lock = new object();

            ProgramSettings m_owner = null;
            string m_filetype = String.Empty;
            string m_filename = string.Empty;
            XmlDocument m_xml = null;
            bool m_modified = false;
            
            public File(ProgramSettings owner, string filename)
            {
                Debug.Assert(owner != null);
                Debug.Assert(filename != null);
                m_owner = owner;
                m_filename = filename;
                m_filetype = XmlTool.NodeName(owner);

                // NewDocument must run first: when the file is missing, Create saves this
                // one-element document, and Load then reads it back.
                NewDocument();
                Load();
            }

            /// <summary>
            /// Hooked to the change, insert and remove events, so any edit to the tree sets the
            /// flag, including a new setting appended by a lookup.
            /// </summary>
            void OnXmlDocument_NodeChanged(object sender, XmlNodeChangedEventArgs e)
            {
                m_modified = true;
            }

            void Create(string filename)
            {
                string filepath = Path.GetDirectoryName(filename);
                if (!Directory.Exists(filepath)) Directory.CreateDirectory(filepath);
                this.Save();
            }

            void NewDocument()
            {
                // Unhooks the previous document so that, once replaced, it can no longer set the
                // flag.
                if (m_xml != null)
                {
                    m_xml.NodeChanged -= new XmlNodeChangedEventHandler(OnXmlDocument_NodeChanged);
                    m_xml.NodeInserted -= new XmlNodeChangedEventHandler(OnXmlDocument_NodeChanged);
                    m_xml.NodeRemoved -= new XmlNodeChangedEventHandler(OnXmlDocument_NodeChanged);
                }
                m_xml = new XmlDocument();
                // A null resolver stops loading from fetching external resources such as
                // referenced DTDs.
                m_xml.XmlResolver = null;
                m_xml.AppendChild(m_xml.CreateElement(m_filetype));
                m_xml.NodeChanged += new XmlNodeChangedEventHandler(OnXmlDocument_NodeChanged);
                m_xml.NodeInserted += new XmlNodeChangedEventHandler(OnXmlDocument_NodeChanged);
                m_xml.NodeRemoved += new XmlNodeChangedEventHandler(OnXmlDocument_NodeChanged);
            }

            void Load()
            {
                if (!System.IO.File.Exists(m_filename)) Create(m_filename);
                m_xml.Load(m_filename);
                // Loading raises insert and remove events; the loaded file is unmodified.
                m_modified = false;
            }

            public void Save()
            {
                lock (m_lock)
                {
                    // Writes with UTF-8, the encoding the loader assumes for an undeclared file.
                    using (XmlTextWriter writer = new XmlTextWriter(m_filename, System.Text.Encoding.UTF8))
                    {
                        writer.Formatting = Formatting.Indented;
                        m_xml.WriteTo(writer);
                    }
                    m_modified = false;
                }
            }

            public string FileType { get { return m_filetype; } }

            public bool Modified { get { return m_modified; } }

            public XmlDocument XmlDocument { get { return m_xml; } }

        } // File
        // ------------------------------------------------------------------------


        class SettingsSection
        {
            public const string NodeName = "section";
            
            private XmlNode m_node = null;

            private SettingsSection()
            {
            }

            /// <summary>
            /// A section only needs a name attribute; its children are read later by the
            /// ProgramSettings view built on it.
            /// </summary>
            internal static bool IsValidNode(XmlNode node)
            {
                if (node.Name != SettingsSection.NodeName) return false;
                if (node.Attributes[Attributes.Name] == null) return false;
                return true;
            }

            internal static SettingsSection Create(XmlNode root, string name)
            {
                XmlDocument doc = root.OwnerDocument;

                XmlNode node = doc.CreateElement(NodeName);
                node.Attributes.Append(doc.CreateAttribute(Attributes.Name));
                node.Attributes[Attributes.Name].Value = name;
                root.AppendChild(node);

                SettingsSection setting = new SettingsSection();
                setting.m_node = node;
                return setting;
            }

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

            public string Name { get { return XmlTool.ReadAttribute(m_node, Attributes.Name, ""); } }

            public XmlNode Node { get { return m_node; } }



            private static class Attributes
            {
                public const string Name = "name";
            }

        } // SettingsSection

        /// <summary>
        /// Shared with every section view made from this instance.
        /// </summary>
        File m_file = null;

        /// <summary>
        /// The element whose direct children this view loads and appends to: the document element
        /// or a section element.
        /// </summary>
        XmlNode m_root = null;

        /// <summary>
        /// Cache keyed by each setting's name attribute; LoadNodes fills it and GetSetting adds to
        /// it.
        /// </summary>
        Dictionary<string, ProgramSetting> m_settings = new Dictionary<string, ProgramSetting>(10);

        Dictionary<string, SettingsSection> m_sections = new Dictionary<string, SettingsSection>(10);

        /// <summary>
        /// Constructor
        /// </summary>
        public ProgramSettings()
        {
            // GetFileName is virtual and runs before any derived constructor body, so an override
            // must not rely on fields that constructor sets.
            string filename = GetFileName();
            m_file = new File(this, filename);
            m_root = m_file.XmlDocument.DocumentElement;
            LoadNodes();
        }

        private ProgramSettings(ProgramSettings parent, SettingsSection section)
        {
            // Section views share the parent's File, so Save and Modified cover the whole
            // document.
            m_file = parent.m_file;
            m_root = section.Node;
            LoadNodes();
        }

        System.Collections.Generic.IEnumerator<ProgramSetting> System.Collections.Generic.IEnumerable<ProgramSetting>.GetEnumerator()
        {
            // Yields only cached settings, meaning those loaded at construction or fetched since,
            // in no defined order; sections are not included.
            return m_settings.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_settings.Values.GetEnumerator();
        }

        private SettingsSection GetSection(string name)
        {
            SettingsSection section = null;

            if (!m_sections.ContainsKey(name))
            {
                // An unknown name appends a new section element under this view's root, and a
                // cached name reuses its entry.
                section = SettingsSection.Create(m_root, name);
                m_sections.Add(name, section);
            }

            section = m_sections[name];

            return section;
        }

        ProgramSetting FindSetting(string name)
        {
            ProgramSetting setting;
            // Another view of the same section may have created the node since this one loaded.
            foreach (XmlNode node in m_root.ChildNodes)
                if (ProgramSetting.TryParse(node, out setting) && setting.Name == name) return setting;
            return null;
        }

        void LoadNodes()
        {
            // Only direct children are read; the contents of a nested section wait for a Section
            // view.
            foreach (XmlNode node in m_root.ChildNodes)
            {
                switch (node.Name)
                {
                    case SettingsSection.NodeName:
                        {
                            SettingsSection sectionNode;
                            // Add throws on a repeated name, so two sections or two settings with
                            // the same name in the file make construction fail. A section and a
                            // setting may share a name, since they use separate dictionaries.
                            if (SettingsSection.TryParse(node, out sectionNode)) m_sections.Add(sectionNode.Name, sectionNode);
                        }
                        break;

                    case ProgramSetting.NodeName:
                        {
                            ProgramSetting settingsNode;
                            // A setting element with no value child fails TryParse and is skipped,
                            // so a later GetSetting for its name appends a fresh element.
                            if (ProgramSetting.TryParse(node, out settingsNode)) m_settings.Add(settingsNode.Name, settingsNode);
                        }
                        break;
                }
            }
        }

        protected virtual string GetFileName()
        {
            //
            // override in your program if you want to customize
            //
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

            // With company C and product P, this gives ApplicationData\C\P\P Settings.xml.
            return string.Format(@"{0}\{1}\{2}\{2} Settings.xml",
                                      path, Application.CompanyName, Application.ProductName);
        }

        /// <summary>
        /// Reflects the whole shared file, so a change made through any view shows here.
        /// </summary>
        public bool Modified { get { return m_file.Modified; } }

        public ProgramSetting GetSetting(string name)
        {
            ProgramSetting setting = null;

            // Lookup order is cache, then the tree, then a new element. Creating an element raises
            // an insert event, so merely reading an unknown name marks the file modified.
            if (!m_settings.ContainsKey(name))
            {
                setting = FindSetting(name);
                if (setting == null) setting = ProgramSetting.Create(m_root, name);
                m_settings.Add(name, setting);
            }

            setting = m_settings[name];

            return setting;
        }

        public ProgramSetting GetSetting(Enum name)
        {
            // The enum member's name is the key, so renaming a member detaches it from its stored
            // value.
            return GetSetting(name.ToString());
        }

        public void Save()
        {
            m_file.Save();
        }

        public ProgramSetting this[string name] { get { return GetSetting(name); } }

        public ProgramSetting this[Enum name] { get { return GetSetting(name); } }

        public ProgramSettings Section(string section)
        {
            // Each call builds a fresh view with its own caches, read from the section's current
            // children.
            return new ProgramSettings(this, GetSection(section));
        }



    } // ProgramSettings
}
