
/*
 * Byte-backed enums for on/off and distribution control choices, plus named bit positions from 0
 * to 7 within one system flags byte.
 */
namespace LORRIRIA.MelveNix.KNSX.Settings {
  // -------------------------------------------------
  internal enum OnOffItems : byte {
    Off,
    On
  }


  // -------------------------------------------------
  internal enum DistControlTypeItems : byte {
    MelveNix,
    Relay,
  }

  /// <summary>
  /// Values 3, 5, 6 and 7 are not single-bit masks, so each constant reads as a bit index;
  /// FiringMode at 1 gives mask 1 &lt;&lt; 1 = 0x02.
  /// </summary>
  internal static class SystemFlags0Bits {
    public const byte Setpoint4to20Priority = 0;
    public const byte FiringMode = 1;
    public const byte CADamperType = 3;
    public const byte TemperatureScale = 4;
    public const byte CADamperEnabled = 5;
    public const byte AlarmSwitchInput = 6;
    public const byte AlarmSilenceEnabled = 7;
  }
}
