/*
 * Sensor slot numbers 1 to 6, and a byte enum of sensor kinds where None is 0.
 */
using System.ComponentModel;

namespace LORRIRIA.MelveNix.KNSX.Settings {

  // -------------------------------------------------
  internal enum Sensors : byte {
    /// <summary>
    /// Numbering starts at 1, so 0 names no sensor.
    /// </summary>
    Outside = 1,
    Supply = 2,
    Return = 3,
    Sensor4 = 4,
    Sensor5 = 5,
    Sensor6 = 6
  }

  // -------------------------------------------------
  internal enum SensorTypeItems : byte {
    None,

    [Description("On/Off")]
    OnOff,

    [Description("Type Z")]
    TypeZ
  }
}
