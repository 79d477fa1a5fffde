
/*
 * Bit positions 0 to 7, each used once, for a second system flags byte.
 */
namespace LORRIRIA.MelveNix.KNSX.Settings {

  internal static class SystemFlags1Bits {
    public const byte _remote                         = 0;
    public const byte _disable_state                  = 1;
    public const byte KeyclickEnabled                 = 2;
    public const byte PasswordInactive                = 3;
    public const byte MasterPumpRemainsOn             = 4;
    public const byte _rs485_installed                = 5;

    /// <summary>
    /// One bit has room for two values, as in SetpointSourceItems with Auto = 0 and FourToTwenty =
    /// 1.
    /// </summary>
    public const byte SetpointSource                  = 6;
    public const byte FiringModeUseLeadBoiler         = 7;
  }
}
