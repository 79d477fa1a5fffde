
/*
 * Bit positions 0 to 7, each used once, for a third system flags byte; one bit holds the
 * distribution control type.
 */
namespace LORRIRIA.MelveNix.KNSX.Settings {

  internal static class SystemFlags2Bits {
    public const byte _log_full                       = 0;
    public const byte _rotate_pumps                   = 1;
    public const byte _dhw_overide                    = 2;
    public const byte LocalPumpDeltaTempEnabled       = 3;
    public const byte LocalPumpStaysOn                = 4;
    public const byte SystemPumpStaysOn               = 5;
    /// <summary>
    /// The DistControlTypeItems value is held here: 0 is MelveNix, 1 is Relay.
    /// </summary>
    public const byte DistControlType                 = 6;
    /// <summary>
    /// FIIIHeatingApplication takes the top bit, 7, so its mask is 1 &lt;&lt; 7 = 0x80.
    /// </summary>
    public const byte FIIIHeatingApplication          = 7;
  }
}
