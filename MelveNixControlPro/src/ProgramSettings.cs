/*
 * Extends the LORRIRIA settings store with typed properties for serial and Modbus network options,
 * the displayed temperature unit, and the list of modem locations. Each property reads or writes a
 * named entry through the base indexer and converts between that entry and strings, bools, Guids
 * or a byte. Modem locations are kept as an XML fragment under one entry, written with
 * ModemLocationList.SaveXml and read back with LoadXml. Display unit options are grouped in a
 * nested object that is created on first use and works on this same store.
 */
namespace MelveNixControlPro
{
  using System;
  using System.Xml;
  using LORRIRIA;

  public class ProgramSettings : LORRIRIA.ProgramSettings
  {
    /// <summary>
    /// Key names for the entries. Changing a string makes the property read and write a different
    /// entry.
    /// </summary>
    private static class Settings
    {
      public static class Network
      {
        public const string AutoConnect = "Network.AutoConnect";
        public const string BaudRate = "Network.BaudRate";
        public const string DataBits = "Network.DataBits";
        public const string Parity = "Network.Parity";
        public const string StopBits = "Network.StopBits";
        public const string PortName = "Network.PortName";
        public const string SerialProfile = "Network.SerialProfile";
        public const string Address = "Network.Address";
        public const string Modem = "Network.Modem";
        public const string ModemLocation = "Network.ModemLocation";
      }
      public static class DisplayUnits
      {
        public const string Temperature = "DisplayUnits.Temperature";
      }
      public static class Notification
      {
        public const string MixedSystems = "Notification.MixedSystems";
      }
    }

    private DisplayUnitsSettings m_displayUnits;

    public ProgramSettings()
    {
      ///////////////////////////////////////////////////////////////
      // End of constructor
      ///////////////////////////////////////////////////////////////
    }

    public bool NetworkAutoConnect
    {
      get
      {
        return false;
      }
      set
      {
        this[Settings.Network.AutoConnect].AsBool = false;
      }
    }

    /// <summary>
    /// The serial parameters are kept as strings and passed through unchanged; no parsing or
    /// checking is done here.
    /// </summary>
    public string NetworkBaudRate
    {
      get
      {
        return this[Settings.Network.BaudRate].AsString;
      }
      set
      {
        this[Settings.Network.BaudRate].AsString = value;
      }
    }

    public string NetworkDataBits
    {
      get
      {
        return this[Settings.Network.DataBits].AsString;
      }
      set
      {
        this[Settings.Network.DataBits].AsString = value;
      }
    }

    public string NetworkParity
    {
      get
      {
        return this[Settings.Network.Parity].AsString;
      }
      set
      {
        this[Settings.Network.Parity].AsString = value;
      }
    }

    public string NetworkStopBits
    {
      get
      {
        return this[Settings.Network.StopBits].AsString;
      }
      set
      {
        this[Settings.Network.StopBits].AsString = value;
      }
    }

    public bool NetworkModem
    {
      get
      {
        return this[Settings.Network.Modem].AsBool;
      }
      set
      {
        this[Settings.Network.Modem].AsBool = value;
      }
    }

    /// <summary>
    /// Holds the Guid of the chosen location, which is meant to match a ModemLocation.ID key in the
    /// list from GetModemLocations.
    /// </summary>
    public Guid NetworkModemLocation
    {
      get
      {
        return this[Settings.Network.ModemLocation].AsGuid;
      }
      set
      {
        this[Settings.Network.ModemLocation].AsGuid = value;
      }
    }

    public string NetworkPortName
    {
      get
      {
        return this[Settings.Network.PortName].AsString;
      }
      set
      {
        this[Settings.Network.PortName].AsString = value;
      }
    }

    public string NetworkSerialProfile
    {
      get
      {
        return this[Settings.Network.SerialProfile].AsString;
      }
      set
      {
        this[Settings.Network.SerialProfile].AsString = value;
      }
    }

    /// <summary>
    /// Stored as a decimal string, so setting 247 writes "247". On reading, StringConvert.ToByte is
    /// given 1 as its fallback argument.
    /// </summary>
    public byte NetworkAddress
    {
      get
      {
        return StringConvert.ToByte(this[Settings.Network.Address].AsString, 1);
      }
      set
      {
        this[Settings.Network.Address].AsString = value.ToString();
      }
    }

    /// <summary>
    /// Created lazily on first access and then reused. The group keeps a reference to this settings
    /// object, so its values always come from this store.
    /// </summary>
    public DisplayUnitsSettings DisplayUnits
    {
      get
      {
        if (m_displayUnits == null)
        {
          m_displayUnits = new DisplayUnitsSettings(this);
        }
        return m_displayUnits;
      }
    }

    /// <summary>
    /// The entry name is a literal that must match the one used in SetModemLocations. If the
    /// fragment has no children, FirstChild is null, LoadXml returns at once, and an empty list
    /// comes back.
    /// </summary>
    public ModemLocationList GetModemLocations()
    {
      LORRIRIA.ProgramSetting setting = this["ModemLocations"];
      XmlDocumentFragment doc = setting.AsXml;
      ModemLocationList list = new ModemLocationList();
      list.LoadXml(doc.FirstChild);
      return list;
    }

    /// <summary>
    /// A fresh XmlDocument supplies the OwnerDocument that SaveXml needs to create elements. The
    /// fragment's first child becomes the ModemLocationList element, and GetModemLocations hands
    /// that element back to LoadXml.
    /// </summary>
    public void SetModemLocations(ModemLocationList locations)
    {
      XmlDocument xmlDocument = new XmlDocument();
      XmlDocumentFragment doc = xmlDocument.CreateDocumentFragment();
      locations.SaveXml(doc);
      LORRIRIA.ProgramSetting setting = this["ModemLocations"];
      setting.AsXml = doc;
    }

    /// <summary>
    /// Base for nested option groups. It requires a non-null store and reads and writes entries by
    /// name as strings.
    /// </summary>
    public class SettingsGroup
    {
      private ProgramSettings m_settings;

      protected SettingsGroup(ProgramSettings settings)
      {
        if (settings == null)
        {
          throw new ArgumentNullException();
        }
        m_settings = settings;
      }

      protected string GetValue(string name)
      {
        return m_settings[name].AsString;
      }

      protected void SetValue(string name, string value)
      {
        m_settings[name].AsString = value;
      }
    }

    public class DisplayUnitsSettings : SettingsGroup
    {
      public DisplayUnitsSettings(ProgramSettings settings)
        : base(settings)
      {
      }

      /// <summary>
      /// The stored text is parsed with DegreesFahrenheit given as the fallback argument. The
      /// setter throws ProgramSettingsException for a unit outside the temperature category, before
      /// anything is written.
      /// </summary>
      public Units Temperature
      {
        get
        {
          return UnitsTool.ParseUnits(GetValue(Settings.DisplayUnits.Temperature), Units.DegreesFahrenheit);
        }
        set
        {
          if (UnitsTool.GetCategory(value) != UnitsCategory.Temperature)
          {
            throw new ProgramSettingsException("Invalid Temperature Units");
          }
          SetValue(Settings.DisplayUnits.Temperature, value.ToString());
        }
      }
    }
    ///////////////////////////////////////////////////////////////
    // End of class
    ///////////////////////////////////////////////////////////////
  }
  ///////////////////////////////////////////////////////////////
  // End of namespace
  ///////////////////////////////////////////////////////////////
}
