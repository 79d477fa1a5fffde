/*
 * Makes a Modbus serial port whose extended open step dials a modem for one stored location, and
 * exposes the modem control lines as properties. The constructor needs a location and raises DTR
 * straight away. When the base port calls OnExtendedOpen, it shows a dialer dialog built from this
 * port and that location, and the open succeeds only if the dialer reports a connection.
 */
namespace MelveNixControlPro
{
  using System;
  using LORRIRIA.Modbus;

  public class ModbusModemPort : ModbusSerialPort
  {
    /// <summary>
    /// The empty instance made here is always replaced in the constructor, because a null location
    /// throws before the assignment.
    /// </summary>
    private ModemLocation m_location = new ModemLocation();

    public ModbusModemPort(ModemLocation location)
      : base()
    {
      if (location == null)
      {
        throw new ArgumentNullException();
      }
      m_location = location;
      // DTR is raised as soon as the port object exists, before any open or dial takes place.
      SetDTR(true);
      ///////////////////////////////////////////////////////////////
      // End of constructor
      ///////////////////////////////////////////////////////////////
    }

    protected override bool OnExtendedOpen()
    {
      ModbusModemDialer dialer = new ModbusModemDialer(this, m_location);
      // ShowDialog blocks until the dialer closes, so Connected is read only after dialing has
      // finished or been abandoned.
      dialer.ShowDialog();
      return dialer.Connected;
      ///////////////////////////////////////////////////////////////
      // End of function
      ///////////////////////////////////////////////////////////////
    }

    public override void Close()
    {
      base.Close();
      ///////////////////////////////////////////////////////////////
      // End of function
      ///////////////////////////////////////////////////////////////
    }

    /// <summary>
    /// DTR and RTS are output lines that can be read and set. DCD, CTS and DSR below are input
    /// lines and are read-only. Each property forwards to the matching Get or Set method of the
    /// base port.
    /// </summary>
    public bool DTR
    {
      get
      {
        return GetDTR();
      }
      set
      {
        SetDTR(value);
      }
    }

    public bool RTS
    {
      get
      {
        return GetRTS();
      }
      set
      {
        SetRTS(value);
      }
    }

    public bool DCD
    {
      get
      {
        return GetDCD();
      }
    }

    public bool CTS
    {
      get
      {
        return GetCTS();
      }
    }

    public bool DSR
    {
      get
      {
        return GetDSR();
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
