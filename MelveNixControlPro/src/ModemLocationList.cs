/*
 * Keeps modem locations keyed by their Guid in a SortedList, so enumeration, saving and integer
 * indexing all follow Guid order rather than insertion order. It saves as a ModemLocationList
 * element that contains each location's element, and loads from the same shape. Add and Remove
 * return whether anything changed, and a duplicate ID never replaces an existing entry.
 */
namespace MelveNixControlPro
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Xml;

  public class ModemLocationList : IEnumerable<ModemLocation>
  {
    private class XML
    {
      public static string Name = "ModemLocationList";
    }

    /// <summary>
    /// 10 is only the starting capacity, and the list grows as needed.
    /// </summary>
    private SortedList<Guid, ModemLocation> m_list = new SortedList<Guid, ModemLocation>(10);

    public ModemLocationList()
    {
    }

    IEnumerator<ModemLocation> IEnumerable<ModemLocation>.GetEnumerator()
    {
      return m_list.Values.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return m_list.Values.GetEnumerator();
    }

    public void SaveXml(XmlNode parent)
    {
      if (parent == null)
      {
        return;
      }
      XmlNode list = parent.OwnerDocument.CreateElement(XML.Name);
      parent.AppendChild(list);

      foreach (ModemLocation location in m_list.Values)
      {
        location.SaveXml(list);
      }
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
      // Loading adds to whatever the list already holds; it does not clear it first.
      if (node.Name == XML.Name)
      {
        // Every child node becomes a ModemLocation. A child that is not a ModemLocation element
        // gives an instance with default fields and ID Guid.Empty, so only the first such child is
        // kept.
        foreach (XmlNode n in node.ChildNodes)
        {
          ModemLocation location = new ModemLocation(n);
          if (!m_list.ContainsKey(location.ID))
          {
            m_list.Add(location.ID, location);
          }
        }
      }
      ///////////////////////////////////////////////////////////////
      // End of function
      ///////////////////////////////////////////////////////////////
    }

    /// <summary>
    /// A location whose ID is already present is refused with false, and the stored entry is left
    /// as it was. A null location throws when its ID is read.
    /// </summary>
    public bool Add(ModemLocation location)
    {
      if (Contains(location.ID))
      {
        return false;
      }
      m_list.Add(location.ID, location);
      return true;
    }

    public bool Contains(Guid locationID)
    {
      return m_list.ContainsKey(locationID);
    }

    public int Count
    {
      get
      {
        return m_list.Count;
      }
    }

    public bool Remove(Guid locationID)
    {
      if (!Contains(locationID))
      {
        return false;
      }
      m_list.Remove(locationID);
      return true;
    }

    /// <summary>
    /// The index is a position in Guid order, not in insertion order. An index outside 0..Count-1
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    public ModemLocation this[int index]
    {
      get { return m_list.Values[index]; }
    }

    public ModemLocation this[Guid locationID]
    {
      // An unknown Guid throws KeyNotFoundException. Call Contains first when the ID may be
      // absent.
      get { return m_list[locationID]; }
    }

    ///////////////////////////////////////////////////////////////
    // End of class
    ///////////////////////////////////////////////////////////////
  }
  ///////////////////////////////////////////////////////////////
  // End of namespace
  ///////////////////////////////////////////////////////////////
}
