/*
 * Wraps one setting element of a settings XML document (a setting element with a name attribute
 * and a value child) and reads or writes the value's text as a bool, int, Guid, string or raw XML.
 * Instances come only from Create, which appends a new element under a root, or TryParse, which
 * wraps an existing valid element. Both bind m_node, which every accessor then uses. Typed getters
 * parse the stored text and fall back to a caller-given default when parsing fails. Setters throw
 * when the readonly attribute reads as true.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace LORRIRIA
{
    public class ProgramSetting
    {
        private static class Attributes
        {
            public const string Name = "name";
            public const string ReadOnly = "readonly";
        }

        private static class Nodes
        {
            public const string Value = "value";
        }

        public const string NodeName = "setting";
        
        /// <summary>
        /// The setting element in the owning document; it is null only until Create or TryParse
        /// assigns it.
        /// </summary>
        private XmlNode m_node = null;

        private ProgramSetting()
        {
        }

        string GetValue()
        {
            return GetValue(string.Empty);
        }

        string GetValue(string defaultValue)
        {
            return XmlTool.ReadNode(m_node, Nodes.Value, defaultValue);
        }

        void SetValue(string value)
        {
            if (ReadOnly) throw new ProgramSettingsException(string.Format("{0} is ReadOnly", this.Name));
            // Skipping an unchanged value leaves the document untouched, so no change event fires
            // and the file is not flagged as modified.
            if (GetValue() == value) return;
            XmlTool.WriteNode(m_node, Nodes.Value, value);
        }

        /// <summary>
        /// The fragment is filled with parsed markup, so defaultValue must be well-formed XML
        /// content, and an empty string gives an empty fragment. The fragment holds copies, so
        /// editing it changes nothing until it is assigned back through AsXml.
        /// </summary>
        XmlDocumentFragment GetXml(string defaultValue)
        {
            XmlDocumentFragment xml = m_node.OwnerDocument.CreateDocumentFragment();
            xml.InnerXml = defaultValue;

            XmlNode value = m_node[Nodes.Value];
            if (value != null) xml.InnerXml = value.InnerXml;
            return xml;
        }

        void SetXml(XmlDocumentFragment xml)
        {
            if (ReadOnly) throw new ProgramSettingsException(string.Format("{0} is ReadOnly", this.Name));

            XmlNode value = m_node[Nodes.Value];

            // Without a value child, the new markup is dropped silently.
            if (value != null) value.InnerXml = xml.InnerXml;
        } 

        internal static bool IsValidNode(XmlNode node)
        {
            if (node.Name != ProgramSetting.NodeName) return false;
            if (node.Attributes[Attributes.Name] == null) return false;
            // An element without its value child is rejected even when its name and name attribute
            // are correct.
            if (node[Nodes.Value] == null) return false;
            return true;
        }

        internal static ProgramSetting Create(XmlNode root, string name)
        {
            XmlDocument doc = root.OwnerDocument;

            XmlNode node = doc.CreateElement(NodeName);
            node.Attributes.Append(doc.CreateAttribute(Attributes.Name));
            node.Attributes[Attributes.Name].Value = name;
            node.AppendChild(doc.CreateElement(Nodes.Value));
            root.AppendChild(node);

            ProgramSetting setting = new ProgramSetting();
            setting.m_node = node;
            return setting;
        }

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

        public string Name { get { return XmlTool.ReadAttribute(m_node, Attributes.Name, ""); } }

        public bool ReadOnly { get { return XmlTool.ReadAttribute(m_node, "readonly", false); } }

        public bool AsBool { get { return GetAsBool(false); } set { this.SetValue(value.ToString()); } }

        public Guid AsGuid { get { return GetAsGuid(System.Guid.Empty); } set { this.SetValue(value.ToString()); } }

        public int AsInt { get { return GetAsInt(0); } set { this.SetValue(value.ToString()); } }

        public string AsString { get { return GetAsString(string.Empty); } set { this.SetValue(value); } }

        public XmlDocumentFragment AsXml { get { return GetXml(string.Empty); } set { this.SetXml(value); } }

        public bool GetAsBool(bool defaultValue)
        {
            bool value;
            // The text round-trips with the setter: true.ToString() stores True, which
            // bool.TryParse reads back.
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
            try
            {
                // The Guid constructor throws on null or malformed text, and in either case the
                // catch returns defaultValue.
                return new Guid(GetValue(null));
            }
            catch
            {
                return defaultValue;
            }
        }



    } // ProgramSetting
}
