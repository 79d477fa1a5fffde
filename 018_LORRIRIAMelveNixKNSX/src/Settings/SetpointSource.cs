/*
 * Setpoint source and 4-20 mA priority choices, each with two members valued 0 and 1.
 */
using System.ComponentModel;

namespace LORRIRIA.MelveNix.KNSX.Settings {


  // -------------------------------------------------
  internal enum SetpointSourceItems : byte {
    Auto,

    [Description("4-20 mA")]
    FourToTwenty,
  }


  // -------------------------------------------------
  internal enum Setpoint4to20PriorityItems : byte {
    Normal,
    Highest,
  }
}
