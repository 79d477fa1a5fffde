/*
 * Holds one modem dial-up location: an ID, a name, a dial mode, a phone number and a modem init
 * string. It writes these fields to XML and reads them back as one element with one child node per
 * field. A new instance gets a fresh Guid, while an instance built from XML takes its values from
 * the node. The string setters cut values to 50 characters. LoadXml assigns the fields directly.
 */
namespace MelveNixControlPro
{
  using System;
  using System.Xml;
  using LORRIRIA;

  public class ModemLocation
  {
    /// <summary>
    /// Element and child node names used by both SaveXml and LoadXml. Renaming any of them stops
    /// data saved under the old name from being read back.
    /// </summary>
    private class XML
    {
      public static string Name = "ModemLocation";
      public static class Nodes
      {
        public static string ID = "ID";
        public static string Name = "Name";
        public static string DialMode = "DialMode";
        public static string PhoneNumber = "PhoneNumber";
        public static string ModemInitialize = "ModemInitialize";
      }
    }

    /// <summary>
    /// Stays at the enum's zero value until it is set or loaded.
    /// </summary>
    private ModemDialMode m_dialMode;
    private Guid m_id = Guid.Empty;
    private string m_name = string.Empty;
    private string m_phoneNumber = string.Empty;
    private string m_modemInitialize = string.Empty;

    public ModemLocation()
    {
      m_id = Guid.NewGuid();
    }

    /// <summary>
    /// If node is null or has a different element name, LoadXml changes nothing. No Guid is
    /// generated on this path, so ID stays Guid.Empty.
    /// </summary>
    public ModemLocation(XmlNode node)
    {
      LoadXml(node);
      ///////////////////////////////////////////////////////////////
      // End of constructor
      ///////////////////////////////////////////////////////////////
    }

    /// <summary>
    /// Null becomes an empty string, and longer strings are cut to the first length characters. For
    /// example, "ABCDEF" with length 4 gives "ABCD", while "AB" comes back unchanged.
    /// </summary>
    public string AdjustLength(string s, int length)
    {
      if (s == null)
      {
        s = string.Empty;
      }
      if (s.Length > length)
      {
        s = s.Substring(0, length);
      }
      return s;
      ///////////////////////////////////////////////////////////////
      // End of function
      ///////////////////////////////////////////////////////////////
    }

    /// <summary>
    /// A null parent is ignored. The new element is created through the parent's OwnerDocument and
    /// appended to the parent, so each call adds another ModemLocation element.
    /// </summary>
    public void SaveXml(XmlNode parent)
    {
      if (parent == null)
      {
        return;
      }
      XmlNode node = parent.OwnerDocument.CreateElement(XML.Name);
      parent.AppendChild(node);

      XmlTool.WriteNode(node, XML.Nodes.ID, m_id.ToString());
      XmlTool.WriteNode(node, XML.Nodes.Name, m_name);
      // The dial mode is written as the enum member name, which LoadXml parses back using
      // typeof(ModemDialMode).
      XmlTool.WriteNode(node, XML.Nodes.DialMode, m_dialMode.ToString());
      XmlTool.WriteNode(node, XML.Nodes.PhoneNumber, m_phoneNumber);
      XmlTool.WriteNode(node, XML.Nodes.ModemInitialize, m_modemInitialize);
      ///////////////////////////////////////////////////////////////
      // End of function
      ///////////////////////////////////////////////////////////////
    }

    public void LoadXml(XmlNode node)
    {
      if (node == null)
      {
        return;
      }
      // A node with any other name is silently skipped, and the instance keeps its current values.
      if (node.Name == XML.Name)
      {
        // Each call passes XmlTool.ReadNode a fallback value: a fresh Guid for ID, Tone for the
        // dial mode, and empty strings for the text fields.
        m_id = XmlTool.ReadNode(node, XML.Nodes.ID, Guid.NewGuid());
        m_name = XmlTool.ReadNode(node, XML.Nodes.Name, string.Empty);
        m_dialMode = (ModemDialMode)XmlTool.ReadNode(node, XML.Nodes.DialMode, typeof(ModemDialMode), ModemDialMode.Tone);
        m_phoneNumber = XmlTool.ReadNode(node, XML.Nodes.PhoneNumber, string.Empty);
        m_modemInitialize = XmlTool.ReadNode(node, XML.Nodes.ModemInitialize, string.Empty);
      }
      ///////////////////////////////////////////////////////////////
      // End of function
      ///////////////////////////////////////////////////////////////
    }

    /// <summary>
    /// Read-only. It is set only by the constructors or LoadXml, and ModemLocationList uses it as
    /// the key.
    /// </summary>
    public Guid ID
    {
      get { return m_id; }
    }

    public string Name
    {
      get { return m_name; }
      // Name, PhoneNumber and ModemInitialize all go through AdjustLength(value, 50), so null is
      // stored as an empty string.
      set { m_name = AdjustLength(value, 50); }
    }

    public ModemDialMode DialMode
    {
      get { return m_dialMode; }
      set { m_dialMode = value; }
    }

    public string PhoneNumber
    {
      get { return m_phoneNumber; }
      set { m_phoneNumber = AdjustLength(value, 50); }
    }

    public string ModemInitialize
    {
      get { return m_modemInitialize; }
      set { m_modemInitialize = AdjustLength(value, 50); }
    }

    ///////////////////////////////////////////////////////////////
    // End of class
    ///////////////////////////////////////////////////////////////
  }
  ///////////////////////////////////////////////////////////////
  // End of namespace
  ///////////////////////////////////////////////////////////////
}
