/*
 * Builds the request packets for reading a boiler's event log one entry at a time, and parses each
 * fixed-size reply into a LogEntry plus the paging flags and a six-byte state. A read starts with
 * Request(slave), which sends the read-first command. Each later read uses Request(slave,
 * previousResponse), which sends read-next with that response's State bytes. Reading stops when
 * Response.EOL reports the end-of-log or empty flag. A LogEntry keeps the raw wire bytes. The
 * Parameters, Status, BinaryData and relay helpers turn those bytes into text, and the text
 * depends on the entry's EntryType.
 */
using System;
using System.ComponentModel;
using LORRIRIA;
using LORRIRIA.MelveNix.Packets;
using LORRIRIA.Modbus;
using LORRIRIA.Modbus.Packets;

namespace LORRIRIA.MelveNix.X1.Packets
{
  internal static class ReadDataLog
  {
    /// <summary>
    /// Request lengths: the data is the sub-function, the command and six more bytes, so 1+1+6 = 8.
    /// Adding slave address, function code and a two-byte CRC gives 1+1+8+2 = 12. The response
    /// packet is likewise four bytes longer than its 42 bytes of data.
    /// </summary>
    private const byte REQUEST_DATALENGTH = 8;
    private const byte REQUEST_PACKETLENGTH = 12;
    private const byte RESPONSE_DATALENGTH = 42;
    private const byte RESPONSE_PACKETLENGTH = 46;
    /// <summary>
    /// Command byte sent after the sub-function code: read-first starts at the beginning of the
    /// log, and read-next continues from the state echoed back by the previous response.
    /// </summary>
    private const byte COMMAND_READFIRST = 0;
    private const byte COMMAND_READNEXT = 1;
    /// <summary>
    /// Bit masks tested against the read-log flags byte of a response.
    /// </summary>
    private const byte FLAG_EOL = 1;
    private const byte FLAG_EMPTY = 2;
    private const byte FLAG_TIMESTAMP = 4;
    /// <summary>
    /// Size of the state block that ends every response and is sent back unchanged in the next
    /// read-next request.
    /// </summary>
    private const byte STATE_DATALENGTH = 6;

    /// <summary>
    /// Entry codes are taken from a single response byte by LogEntry.SetEntryType, so Unknown (-1)
    /// never comes off the wire and can only appear as the fallback. The codes are not contiguous
    /// (25–99, 105–109, 123–139, 142 and 149 are absent). Several names differ from their
    /// Description text, for example KNSeriesFault is "System Fault" and NoLocalFlowSensed is
    /// "Water Pressure Fault", so match on the enum value, not on the displayed text.
    /// </summary>
    public enum EntryType
    {
      [Description("Unknown")]
      Unknown = -1,

      [Description("Event")]
      Event = 0,

      [Description("No System Flow Sensed")]
      NoSystemFlowSensed = 1,

      [Description("Operate High Limit")]
      OperateHighLimit = 2,

      [Description("Setpoint Limit Exceeded")]
      SetpointLimitExceeded = 3,

      [Description("Nightime Setback1 Active")]
      NightimeSetback1Active = 4,

      [Description("Nightime Setback2 Active")]
      NightimeSetback2Active = 5,

      [Description("Nightime Setback3 Active")]
      NightimeSetback3Active = 6,

      [Description("Nightime Setback4 Active")]
      NightimeSetback4Active = 7,

      [Description("Nightime Setback 1 Expired")]
      NightimeSetback1Expired = 8,

      [Description("Nightime Setback 2 Expired")]
      NightimeSetback2Expired = 9,

      [Description("Nightime Setback 3 Expired")]
      NightimeSetback3Expired = 10,

      [Description("Nightime Setback 4 Expired")]
      NightimeSetback4Expired = 11,

      [Description("No System Flow")]
      NoSystemFlow = 12,

      [Description("Unused (13)")]
      Unused13 = 13,

      [Description("Combustion Air Fail")]
      CombustionAirFail = 14,

      [Description("Induced Draft Fail")]
      InducedDraftFail = 15,

      [Description("Spill Detected")]
      SpillDetected = 16,
 
      [Description("System Reset")]
      SystemReset = 17,
      
      [Description("Pump Retry")]
      PumpRetry = 18,

      [Description("Pump Change")]
      PumpChange = 19,

      [Description("Outdoor Reset")]
      OutdoorReset = 20,

      [Description("Modem Failure")]
      ModemFailure = 21,

      [Description("Flame Failure")]
      FlameFailure = 22,

      [Description("Sensor Failure")]
      SensorFailure = 23,

      [Description("System Fault")]
      KNSeriesFault = 24,


      [Description("High Limit Exceeded")]
      HighLimitExceeded = 100,

      [Description("Ignition Circuit Alarm")]
      IgnitionCircuitAlarm = 101,

      [Description("IRI Alarm")]
      IRIAlarm = 102,

      [Description("Chamber Air Pressure")]
      ChamberAirpress = 103,

      [Description("Contact Factory (#104)")]
      FlashCallService = 104,

      [Description("Spare 3 Interlock")]
      LimitSpare3 = 110,

      [Description("Gas Pressure")]
      GasPressure = 111,

      [Description("Water Pressure Fault")]
      NoLocalFlowSensed = 112,

      [Description("Low Water Cutoff")]
      LowWaterCutoff = 113,

      [Description("Air Pressure")]
      AirPressure = 114,

      [Description("VFD")]
      VarFreqDrive = 115,

      [Description("OP Limit Mechanical")]
      OPLimitMech = 116,

      [Description("Air Pump")]
      AirPump = 117,

      [Description("OP Limit Remote")]
      OPLimitRemote = 118,

      [Description("Open Sensor")]
      OpenSensor = 119,

      [Description("Shorted Sensor")]
      ShortedSensor = 120,

      [Description("Limit Spare4")]
      LimitSpare4 = 121,

      [Description("Contact Factory (#122)")]
      BlowoutPlug = 122,


      [Description("Found Boiler")]
      FoundBoiler = 140,

      [Description("Lost Boiler")]
      LostBoiler = 141,

      [Description("Boiler Count Changed")]
      BoilerCountChanged = 143,

      [Description("Fail-Safe MelveNix Lost Heat Demand")]
      FailSafeMelveNixLostHeatDemand = 144,

      [Description("Fail-Safe Low Temperature Heat Demand")]
      FailSafeLowTempHeatDemand = 145,

      [Description("Fail-Safe BMS Lost Heat Demand")]
      FailSafeBmsLostHeatDemand = 146,

      [Description("Base Load Boiler Off")]
      BaseLoadBoilerOff = 147,

      [Description("Retry Start")]
      RetryStart = 148,
 
 
      [Description("Ignition Lockout")]
      IgnitionLockout = 150,

      [Description("User Interlock Tripped")]
      UserInterlock = 151,

      [Description("Blocked Flue")]
      BlockedFlue = 152,

      [Description("Blocked Inlet")]
      BlockedInlet = 153,

      [Description("Spare Interlock Tripped")]
      SpareInterlock = 154,

      [Description("IAR Communications Failure")]
      IarCommFailure = 155,

      [Description("Ignition Lockout Retry")]
      IgnitionLockoutRetry = 156,

      [Description("DHW Input Disabled")]
      DhwInputDisabled = 157,

      [Description("Blower Prove Fault")]
      BlowerProveFault = 158,

      [Description("Blower Prove Retry")]
      BlowerProveRetry = 159,

      [Description("High Limit Reset")]
      HighLimitReset = 160,
      
      [Description("Ignition Lockout Reset")]
      IgnitionLockoutReset = 161,
      
      [Description("VFD Low Temperature Fault")]
      X1VfdLowTempFault = 162,
      
      [Description("CO Fault")]
      X1VfdCOFault = 163,
      
      [Description("VFD Speed Reduced")]
      X1VfdSpeedReduced = 164,
      
      [Description("VFD Speed Resumed")]
      X1VfdSpeedResumed = 165
    }


    // ========================== ENTRY DATA BITFIELDS ==========================


    # region [Parameters]
    
    public class Parameters
    {
      /// <summary>
      /// Sensor numbers carried in the parameters byte of OpenSensor and ShortedSensor entries;
      /// Unknown is the value passed as the conversion fallback.
      /// </summary>
      private enum SensorValues 
      {
        Unknown = -1,

        [Description("Outside Temperature Sensor")]
        Outside = 1,
      
        [Description("Supply Temperature Sensor")]
        Supply = 2,

        [Description("Discharge Air Temperature Sensor")]
        DischargeAir = 3,

        [Description("Water Coil Temperature Sensor")]
        WaterCoil = 4
      }

      /// <summary>
      /// Each member's value is a bit position within the parameters byte of a SystemReset entry;
      /// positions 2 and 5 have no member and are never reported.
      /// </summary>
      private enum SystemResetBits : byte
      {
        [Description("Loss of Power")]
        BrownOut = 0,

        [Description("Power On")]
        PowerOn = 1,

        [Description("WatchDog Timer")]
        Watchdog = 3,

        [Description("Code")]
        Code = 4,

        [Description("Stack Underflow")]
        StackUnderflow = 6,

        [Description("Stack Overflow")]
        StackOverflow = 7
      }


      private EntryType m_errorcode;
      private byte m_data;

      /// <summary>
      /// The entry type is kept so Decode can choose how to read the byte; the same byte means
      /// different things for different entry types.
      /// </summary>
      protected internal Parameters(EntryType errorcode, byte data)
      {
        m_errorcode = errorcode;
        m_data = data;
      }

      /// <summary>
      /// Returns text only for SystemReset, OpenSensor, ShortedSensor, FoundBoiler and LostBoiler
      /// entries; every other entry type falls through the switch and yields an empty string.
      /// </summary>
      public string Decode()
      {
        System.Text.StringBuilder text = new System.Text.StringBuilder();

        switch (m_errorcode)
        {
          case EntryType.SystemReset:
            {
              // XOR with 0x1F inverts only bits 0–4, so the stack underflow and overflow bits (6
              // and 7) are tested as stored. Example: data 0xFD becomes 0xE2, which sets bits 1,
              // 5, 6 and 7 and gives "Power On+Stack Underflow+Stack Overflow"; bit 5 has no
              // member and is skipped.
              Bits bits = new Bits((ulong)(m_data ^ 0x1F)); // Data contains active-low bits
              Array values = EnumTool.GetValues(typeof(SystemResetBits));
              // The first flag puts '+' only between names, never before the first one.
              bool first = true;
              foreach (object value in values)
              {
                SystemResetBits item = (SystemResetBits)value;
                if (bits[item])
                {
                  if (!first)
                  {
                    text.Append('+');
                  }
                  text.Append(EnumTool.GetDescription(item));
                  first = false;
                }
              }
            }
            break;

          case EntryType.OpenSensor:
          case EntryType.ShortedSensor:
            {
              // The byte is converted with SensorValues.Unknown supplied as the fallback, so a
              // sensor number outside 1–4 is not cast directly.
              SensorValues value = (SensorValues)EnumTool.Convert(m_data, typeof(SensorValues), SensorValues.Unknown);
              text.Append(EnumTool.GetDescription(value));
            }
            break;

          case EntryType.FoundBoiler:
          case EntryType.LostBoiler:
            {
              // The byte is shown as a plain number, e.g. data 3 gives "Boiler #3".
              text.AppendFormat("Boiler #{0}", m_data);
            }
            break;
        }

        return text.ToString();
      }

      public byte RawValue { get { return m_data; } }
    }

    # endregion


    # region [Status]
    
    public class Status
    {
      /// <summary>
      /// Operating states held in the high nibble of the status byte; values 6–8 and 10–15 have no
      /// member and fall back to Invalid, "Unknown Status".
      /// </summary>
      private enum EventValues
      {
        [Description("Unknown Status")]
        Invalid = -1,

        [Description("No Call for Heat")]
        NC = 0,

        [Description("Heat Demand")]
        HD = 1,

        [Description("Remote Modulation 4-20ma")]
        RM = 2,

        [Description("High Fire")]
        HF = 3,

        [Description("Low Fire")]
        T1 = 4,

        [Description("HRT Call")]
        T2 = 5,

        [Description("Fan Only")]
        FO = 9
      }


      private EntryType m_errorcode;
      private byte m_data;

      protected internal Status(EntryType errorcode, byte data)
      {
        m_errorcode = errorcode;
        m_data = data;
      }

      /// <summary>
      /// For any entry type except SystemReset, only the upper four bits are decoded and the lower
      /// four are ignored.
      /// </summary>
      public string Decode()
      {
        string result = "";

        switch (m_errorcode)
        {
          case EntryType.SystemReset: // System reset doesn't use the binary bits
            break;

          default:
            {
              // Example: status 0x31 shifts to 3, giving "High Fire"; status 0x90 gives 9, "Fan
              // Only".
              byte bits = (byte)((m_data >> 4) & 0x0F);
              EventValues value = (EventValues)EnumTool.Convert(bits, typeof(EventValues), EventValues.Invalid);
              result = EnumTool.GetDescription(value);
            }
            break;
        }

        return result;
      }

      public ushort RawValue { get { return m_data; } }
    }

    # endregion


    # region [BinaryData]
    
    /// <summary>
    /// Holds the 16-bit binary-data word of an entry and decodes it two ways: machine outputs
    /// through Decode and interlocks through DecodeInterlocks, both reading the same stored word.
    /// </summary>
    public class BinaryData
    {
      private enum BinaryDataBits : byte
      {
        [Description("Main Valve")]
        MainValve = 4,

        [Description("Blower")]
        Blower = 7
      }

      /// <summary>
      /// Interlock positions 8 and 9 lie in the upper byte, which is why this word is a ushort
      /// while the other helpers hold a single byte.
      /// </summary>
      private enum InterlockBits : byte
      {
        [Description("Blocked Flue")]
        BlockedFlue = 0,

        [Description("High Limit")]
        HighLimit = 3,

        [Description("Water Pressure")]
        WaterPressure = 8,

        [Description("VFD Temperature")]
        VfdTemperature = 9
      }


      private EntryType m_errorcode;
      private ushort m_data;

      protected internal BinaryData(EntryType errorcode, ushort data)
      {
        m_errorcode = errorcode;
        // Bit 3 (HighLimit) is inverted once, here, before the word is stored; every later decode
        // reads the stored value. Example: raw 0x0008 is stored as 0x0000, so no high limit is
        // reported, while raw 0x0000 is stored as 0x0008 and reports "High Limit". Bit 3 is not a
        // BinaryDataBits member, so the inversion affects only DecodeInterlocks.
        Bits bits = new Bits(data);
        bits[(byte)InterlockBits.HighLimit] = !bits[(byte)InterlockBits.HighLimit]; // Reverse the high limit state
        m_data = (ushort)bits.Value;
      }

      /// <summary>
      /// Shared by both public decoders: enumType picks which bit positions are tested, and names
      /// of set bits are appended to sb. SystemReset entries produce nothing.
      /// </summary>
      private void Decode(Type enumType, System.Text.StringBuilder sb)
      {
        switch (m_errorcode)
        {
          case EntryType.SystemReset: // System reset doesn't use the binary bits
            break;

          default:
            {
              Bits bits = new Bits(m_data);
              Array values = EnumTool.GetValues(enumType);
              foreach (object value in values)
              {
                Enum item = (Enum)value;
                if (bits[item])
                {
                  // The separator depends on sb already holding text, so passing a builder that is
                  // not empty would put a leading comma before the first name.
                  if (sb.Length > 0)
                  {
                    sb.Append(',');
                  }
                  sb.Append(EnumTool.GetDescription(item));
                }
              }
            }
            break;
        }
      }

      /// <summary>
      /// Each call uses a new builder, which keeps the comma rule in the private Decode correct.
      /// </summary>
      public string Decode() 
      {
        System.Text.StringBuilder text = new System.Text.StringBuilder(100);
        this.Decode(typeof(BinaryDataBits), text);
        return text.ToString();
      }

      public string DecodeInterlocks()
      {
        System.Text.StringBuilder text = new System.Text.StringBuilder(100);
        this.Decode(typeof(InterlockBits), text);
        return text.ToString();
      }
    }

    # endregion


    # region [AuxiliaryRelays]
    
    /// <summary>
    /// Only one auxiliary relay bit (position 2) is named; any other set bits in the byte are
    /// ignored.
    /// </summary>
    public class AuxiliaryRelays
    {
      private enum RelayBits : byte
      {
        [Description("OA Damper")]
        OAD = 2
      }


      private EntryType m_errorcode;
      private byte m_data;

      protected internal AuxiliaryRelays(EntryType errorcode, byte data)
      {
        m_errorcode = errorcode;
        m_data = data;
      }

      public string Decode()
      {
        System.Text.StringBuilder text = new System.Text.StringBuilder(100);

        switch (m_errorcode)
        {
          case EntryType.SystemReset: // System reset doesn't use the binary bits
            break;

          default:
            // Example: data 0x04 gives "OA Damper"; data 0x03 gives an empty string.
            Bits bits = new Bits(m_data);
            Array values = EnumTool.GetValues(typeof(RelayBits));
            foreach (object value in values)
            {
              RelayBits item = (RelayBits)value;
              if (bits[item])
              {
                if (text.Length > 0)
                {
                  text.Append(',');
                }
                text.Append(EnumTool.GetDescription(item));
              }
            }
            break;
        }

        return text.ToString();
      }

      public byte RawValue { get { return m_data; } }
    }

    # endregion


    # region [DedicatedRelays]
    
    /// <summary>
    /// Two dedicated relay bits are named, at positions 0 and 2; the rest of the byte is ignored.
    /// </summary>
    public class DedicatedRelays
    {
      private enum RelayBits : byte
      {
        [Description("VFD Enable")]
        VfdEnable = 0,

        [Description("Alarm")]
        Alarm = 2
      }


      private EntryType m_errorcode;
      private byte m_data;

      protected internal DedicatedRelays(EntryType errorcode, byte data)
      {
        m_errorcode = errorcode;
        m_data = data;
      }

      public string Decode()
      {
        System.Text.StringBuilder text = new System.Text.StringBuilder(100);

        switch (m_errorcode)
        {
          case EntryType.SystemReset: // System reset doesn't use the binary bits
            break;

          default:
            // Example: data 0x05 gives "VFD Enable" and "Alarm" joined by a comma, in the order
            // EnumTool.GetValues yields; data 0x02 gives an empty string.
            Bits bits = new Bits(m_data);
            Array values = EnumTool.GetValues(typeof(RelayBits));
            foreach (object value in values)
            {
              RelayBits item = (RelayBits)value;
              if (bits[item])
              {
                if (text.Length > 0)
                {
                  text.Append(',');
                }
                text.Append(EnumTool.GetDescription(item));
              }
            }

            break;
        }

        return text.ToString();
      }

      public byte RawValue { get { return m_data; } }
    }

    # endregion


    // ========================== LOG ENTRY ==========================


    public class LogEntry
    {
      /// <summary>
      /// All fields keep the values exactly as received. Month is zero-based and year is two
      /// digits, and only TimeStamp adjusts them. Everything is filled in by
      /// Response.ProcessResponseData through the protected internal setters.
      /// </summary>
      private byte m_month = 0;
      private byte m_day = 0;
      private byte m_year = 0;
      private byte m_hour = 0;
      private byte m_minute = 0;
      private byte m_second = 0;

      private byte m_dischargePressure = 0;
      private short m_outsideAirTemp = 0;
      private short m_supplyTemp = 0;
      private short m_modulation = 0;
      private short m_vfdPercent = 0;
      private short m_dischargeAirTemp = 0;
      private short m_coilTemp = 0;
      private short m_airSetpoint = 0;

      private EntryType m_entryType;
      private Bits m_relays;
      private byte m_auxiliaryRelays = 0;
      private byte m_dedicatedRelays = 0;
      
      private byte m_parameters = 0;
      private byte m_status = 0;
      private ushort m_binaryData = 0;


      protected internal void SetMonth(byte month)
      {
        m_month = month;
      }

      protected internal void SetDay(byte day)
      {
        m_day = day;
      }

      protected internal void SetYear(byte year)
      {
        m_year = year;
      }

      protected internal void SetHour(byte hour)
      {
        m_hour = hour;
      }

      protected internal void SetMinute(byte minute)
      {
        m_minute = minute;
      }

      protected internal void SetSecond(byte second)
      {
        m_second = second;
      }

      protected internal void SetAuxiliaryRelays(byte auxiliaryRelays)
      {
        m_auxiliaryRelays = auxiliaryRelays;
      }

      protected internal void SetBinaryData(ushort binaryData)
      {
        m_binaryData = binaryData;
      }


      protected internal void SetDedicatedRelays(byte dedicatedRelays)
      {
        m_dedicatedRelays = dedicatedRelays;
      }

      protected internal void SetVfdPercentage(short percent)
      {
        m_vfdPercent = percent;
      }

      /// <summary>
      /// Codes without an EntryType member are parsed with EntryType.Unknown passed as the fallback
      /// rather than cast directly.
      /// </summary>
      protected internal void SetEntryType(int entryType)
      {
        m_entryType = (EntryType)EnumTool.Parse(typeof(EntryType), entryType, EntryType.Unknown);
      }

      protected internal void SetCoilTemp(short temp)
      {
        m_coilTemp = temp;
      }

      protected internal void SetDischargePressure(byte pressure)
      {
        m_dischargePressure = pressure;
      }

      protected internal void SetModulationValue(short modulation)
      {
        m_modulation = modulation;
      }

      protected internal void SetOutsideAirTemp(short temp)
      {
        m_outsideAirTemp = temp;
      }

      protected internal void SetParameters(byte parameters)
      {
        m_parameters = parameters;
      }

      /// <summary>
      /// Builds a 24-bit word with relays16to23 in the top byte. Example: 16to23 = 0x01, 08to15 =
      /// 0x02, 00to07 = 0x03 gives 0x010203, so relay n maps to bit n.
      /// </summary>
      protected internal void SetRelays(byte relays00to07, byte relays08to15, byte relays16to23)
      {
        uint relayword = 0;
        relayword = (relayword << 8) | relays16to23;
        relayword = (relayword << 8) | relays08to15;
        relayword = (relayword << 8) | relays00to07;
        m_relays = new Bits(relayword);
      }

      protected internal void SetDischargeAirTemp(short temp)
      {
        m_dischargeAirTemp = temp;
      }

      protected internal void SetStatus(byte status)
      {
        m_status = status;
      }

      protected internal void SetSupplyTemp(short temp)
      {
        m_supplyTemp = temp;
      }

      protected internal void SetAirSetpoint(short setpoint)
      {
        m_airSetpoint = setpoint;
      }


      /// <summary>
      /// MemberwiseClone makes a shallow copy of every field. Response.Entry returns such a copy so
      /// that callers do not hold the instance the response parses into.
      /// </summary>
      public LogEntry Copy()
      {
        return (LogEntry)this.MemberwiseClone();
      }


      /// <summary>
      /// These helper properties build a new decoder object on each read, pairing the stored byte
      /// with the current entry type.
      /// </summary>
      public AuxiliaryRelays AuxiliaryRelays { get { return new AuxiliaryRelays(m_entryType, m_auxiliaryRelays); } }

      public BinaryData BinaryData { get { return new BinaryData(m_entryType, m_binaryData); } }

      public DedicatedRelays DedicatedRelays { get { return new DedicatedRelays(m_entryType, m_dedicatedRelays); } }

      public short VfdPercent { get { return m_vfdPercent; } }

      public EntryType EntryType { get { return m_entryType; } }

      public short CoilTemp { get { return m_coilTemp; } }

      public byte DischargePressure { get { return m_dischargePressure; } }

      public short Modulation { get { return m_modulation; } }

      public short OutsideAirTemp { get { return m_outsideAirTemp; } }

      public Parameters Parameters { get { return new Parameters(m_entryType, m_parameters); } }

      public Bits Relays { get { return m_relays; } }

      public short DischargeAirTemp { get { return m_dischargeAirTemp; } }

      public Status Status { get { return new Status(m_entryType, m_status); } }

      public short SupplyTemp { get { return m_supplyTemp; } }

      public DateTime TimeStamp 
      { 
        get 
        {
          // The two-digit year is placed in the current century. Example: in 2024 the century is
          // 2000, so year byte 23 gives 2023. Month byte 0 becomes January through the +1.
          int century = DateTime.Now.Year / 100 * 100;
          DateTime timestamp;
          try
          {
            timestamp = new DateTime(century + m_year, m_month + 1, m_day, m_hour, m_minute, m_second);
          }
          catch (Exception)
          {
            // Any field out of range (month byte 12, day 0, hour 24 and so on) makes the DateTime
            // constructor throw. The result is then DateTime(0), midnight on 1 January 0001, and
            // never an exception.
            timestamp = new DateTime(0);
          }
          return timestamp;
        } 
      }

      public short AirSetpoint { get { return m_airSetpoint; } }


      /// <summary>
      /// Writes the raw stored values, not decoded text, into the caller's builder, replacing
      /// anything it held. Month stays zero-based, the year stays two digits, and the entry type is
      /// written as its integer.
      /// </summary>
      public void WriteXml(System.Text.StringBuilder xml)
      {
        if (xml == null)
        {
          throw new ArgumentNullException();
        }

        // The builder is emptied first, so on return it holds only this entry's XML.
        xml.Length = 0;

        System.Xml.XmlWriter xw = System.Xml.XmlWriter.Create(xml);
        xw.WriteStartElement("logEntry");
        xw.WriteElementString("month", m_month.ToString());
        xw.WriteElementString("day", m_day.ToString());
        xw.WriteElementString("year", m_year.ToString());
        xw.WriteElementString("hour", m_hour.ToString());
        xw.WriteElementString("minute", m_minute.ToString());
        xw.WriteElementString("second", m_second.ToString());
        xw.WriteElementString("dischargePressure", m_dischargePressure.ToString());
        xw.WriteElementString("outsideAirTemp", m_outsideAirTemp.ToString());
        xw.WriteElementString("supplyTemp", m_supplyTemp.ToString());
        xw.WriteElementString("modulation", m_modulation.ToString());
        xw.WriteElementString("vfdPercent", m_vfdPercent.ToString());
        xw.WriteElementString("dischargeAirTemp", m_dischargeAirTemp.ToString());
        xw.WriteElementString("coilTemp", m_coilTemp.ToString());
        xw.WriteElementString("airSetpoint", m_airSetpoint.ToString());
        // The number written is the stored enum value, so an unmapped code appears as -1 rather
        // than the original byte.
        xw.WriteElementString("entryType", Convert.ToInt32(m_entryType).ToString());
        xw.WriteElementString("relays", m_relays.ToString());
        xw.WriteElementString("auxilaryRelays", m_auxiliaryRelays.ToString());
        xw.WriteElementString("dedicatedRelays", m_dedicatedRelays.ToString());
        xw.WriteElementString("parameters", m_parameters.ToString());
        xw.WriteElementString("status", m_status.ToString());
        xw.WriteElementString("binaryData", m_binaryData.ToString());
        xw.WriteEndElement();
        // Close flushes the writer; without it the builder may not hold the complete element.
        xw.Close();
      }

    }
    
    
    // ================================== TO/FROM BOILER PACKETS ==========================================

    public class Request : LORRIRIA.Modbus.Packets.RequestPacket
    {
      /// <summary>
      /// Read-first request: sub-function Log, command 0 and six zero bytes fill the eight data
      /// bytes, then the CRC is appended last over what precedes it.
      /// </summary>
      public Request(byte slave) 
        : base((ushort)REQUEST_PACKETLENGTH)
      {
        this.SetSlaveAddress(slave);
        this.SetFunctionCode((byte)MelveNixFunctionCode.ReadData);
        this.AppendData((byte)ReadDataSubFunctionCode.Log);
        this.AppendData(COMMAND_READFIRST);
        this.AppendData(0x00);
        this.AppendData(0x00);
        this.AppendData(0x00);
        this.AppendData(0x00);
        this.AppendData(0x00);
        this.AppendData(0x00);
        this.AppendCRC();
      }

      /// <summary>
      /// Read-next request: the previous response's six State bytes replace the zero padding. The
      /// request keeps the same 12-byte length, and the device uses those bytes to continue from
      /// the entry it sent last.
      /// </summary>
      public Request(byte slave, Response response)
        : base((ushort)REQUEST_PACKETLENGTH)
      {
        this.SetSlaveAddress(slave);
        this.SetFunctionCode((byte)MelveNixFunctionCode.ReadData);
        this.AppendData((byte)ReadDataSubFunctionCode.Log);
        this.AppendData(COMMAND_READNEXT);
        this.AppendData(response.State);
        this.AppendCRC();
      }


      /// <summary>
      /// Every reply to this request is parsed by a new ReadDataLog.Response sized to the fixed
      /// reply length.
      /// </summary>
      public override ResponsePacket CreateResponsePacket()
      {
        return new Response(MaxResponseLength);
      }


      /// <summary>
      /// Minimum and maximum are both 46, so only a reply of exactly that length is expected.
      /// </summary>
      public override ushort MinResponseLength { get { return RESPONSE_PACKETLENGTH; } }

      public override ushort MaxResponseLength { get { return RESPONSE_PACKETLENGTH; } }
    }

    public class Response : LORRIRIA.Modbus.Packets.ResponsePacket
    {
      private byte m_version = 0;
      private byte m_subFunctionCode = 0;
      private byte m_readLogFlags = 0;
      private ushort m_logCount;
      private LogEntry m_logentry;
      /// <summary>
      /// Six bytes copied from the end of each reply; they are only carried forward into the next
      /// Request and are not interpreted here.
      /// </summary>
      private byte[] m_state;


      public Response(ushort packetlength)
        : base(packetlength)
      {
        // The entry and state array are allocated once per response and overwritten by
        // ProcessResponseData.
        m_logentry = new LogEntry();
        m_state = new byte[STATE_DATALENGTH];
      }

      protected override void OnResponseStart()
      {
      }

      protected override void OnResponseEnd()
      {
        base.OnResponseEnd();
      }


      protected override bool ProcessResponseData(LORRIRIA.ByteQueue rxqueue, byte[] requestdata)
      {
        // With fewer than 42 bytes queued, nothing is dequeued and the response is marked as a
        // data error, so the fields keep their defaults.
        if (rxqueue.Count < RESPONSE_DATALENGTH)
        {
          base.SetError(ModbusError.ResponseDataError);
        }
        else
        {
          byte octet;

          // dequeue packet data
          for (octet = 0; octet < RESPONSE_DATALENGTH; ++octet)
          {
            // Exactly 42 bytes are taken and appended to the packet data, leaving any later bytes
            // in the queue.
            base.AppendData(rxqueue.Dequeue());
          }

          // retrieve packet data
          ushort index = 2; // the first (FIRST = 0) parameter in the packet data starts at index 2
          // Field widths sum to 42: 3 single bytes, a word, 6 date/time bytes, 1 pressure byte, 7
          // words, entry type, 3 relay bytes, 4 single bytes, a word and 6 state bytes. Any new
          // field has to change RESPONSE_DATALENGTH and RESPONSE_PACKETLENGTH together.
          m_version = base.GetByte(ref index);
          m_subFunctionCode = base.GetByte(ref index);
          m_readLogFlags = base.GetByte(ref index);
          m_logCount = base.GetWord(ref index);
          m_logentry.SetMonth(base.GetByte(ref index));
          m_logentry.SetDay(base.GetByte(ref index));
          m_logentry.SetYear(base.GetByte(ref index));
          m_logentry.SetHour(base.GetByte(ref index));
          m_logentry.SetMinute(base.GetByte(ref index));
          m_logentry.SetSecond(base.GetByte(ref index));
          m_logentry.SetDischargePressure(base.GetByte(ref index));
          m_logentry.SetOutsideAirTemp((short)base.GetWord(ref index));
          m_logentry.SetSupplyTemp((short)base.GetWord(ref index));
          m_logentry.SetModulationValue((short)base.GetWord(ref index));
          m_logentry.SetVfdPercentage((short)base.GetWord(ref index));
          m_logentry.SetDischargeAirTemp((short)base.GetWord(ref index));
          m_logentry.SetCoilTemp((short)base.GetWord(ref index));
          m_logentry.SetAirSetpoint((short)base.GetWord(ref index));
          m_logentry.SetEntryType(base.GetByte(ref index));
          // The relay bytes arrive highest group first, so they are read into locals and passed to
          // SetRelays in its low-to-high parameter order.
          byte relays16to23 = base.GetByte(ref index);
          byte relays08to15 = base.GetByte(ref index);
          byte relays00to07 = base.GetByte(ref index);
          m_logentry.SetRelays(relays00to07, relays08to15, relays16to23);
          m_logentry.SetAuxiliaryRelays(base.GetByte(ref index));
          m_logentry.SetDedicatedRelays(base.GetByte(ref index));
          m_logentry.SetParameters(base.GetByte(ref index));
          m_logentry.SetStatus(base.GetByte(ref index));
          m_logentry.SetBinaryData(base.GetWord(ref index));
          for (octet = 0; octet < STATE_DATALENGTH; ++octet)
          {
            m_state[octet] = base.GetByte(ref index);
          }
        }

        // True only when neither the length check nor the base class recorded an error.
        return !base.HasErrors;
      }


      public byte Version { get { return m_version; } }

      public byte SubFunctionCode { get { return m_subFunctionCode; } }

      /// <summary>
      /// The end-of-log bit or the empty-log bit counts as end of log, so reading stops on an
      /// empty log as well as at the end.
      /// </summary>
      public bool EOL { get { return (m_readLogFlags & (FLAG_EOL | FLAG_EMPTY)) != 0; } }
      
      /// <summary>
      /// Uses 0x02, the same bit as FLAG_EMPTY. Unlike EOL, it is true only for an empty log and
      /// not at the normal end.
      /// </summary>
      public bool LogIsEmpty { get { return (m_readLogFlags & 0x02) == 0x02; } }

      public ushort LogCount { get { return m_logCount; } }

      /// <summary>
      /// Each read returns a new copy, so changing or keeping an entry never affects this
      /// response's internal one.
      /// </summary>
      public LogEntry Entry { get { return m_logentry.Copy(); } }

      /// <summary>
      /// Returns the internal array itself, not a copy; changing its bytes changes what
      /// Request(slave, response) sends next.
      /// </summary>
      public byte[] State { get { return m_state; } }
    }
    
  }
}
