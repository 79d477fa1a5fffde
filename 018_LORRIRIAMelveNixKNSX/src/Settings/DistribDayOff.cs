/*
 * Day-selection enums for night setback and off days, plus the fail-safe sensor choice; days count
 * from Monday at 0.
 */
using System.ComponentModel;

namespace LORRIRIA.MelveNix.KNSX.Settings {

  internal enum NightSetbackDayItems : byte {
    Monday,
    Tuesday,
    Wednesday,
    Thursday,
    Friday,
    Saturday,
    Sunday,

    /// <summary>
    /// Values 7 through 11 select multi-day spans, so not every value maps to one weekday.
    /// </summary>
    [Description("Monday..Friday")]
    MondayToFriday,

    [Description("Tuesday..Satuday")]
    TuesdayToSatuday,

    [Description("Saturday..Sunday")]
    SaturdayToSunday,

    [Description("Sunday..Monday")]
    SundayToMonday,

    [Description("Monday..Sunday")]
    MondayToSunday

  }

  internal enum MondayToSundayOffItems : byte {
    Monday,
    Tuesday,
    Wednesday,
    Thursday,
    Friday,
    Saturday,
    Sunday,
    /// <summary>
    /// Off takes value 7, the slot after Sunday.
    /// </summary>
    Off
  }

  // -------------------------------------------------
  internal enum FailSafeSensorItems : byte {
    /// <summary>
    /// Undefined is 0 and is shown as Off.
    /// </summary>
    [Description("Off")]
    Undefined,
    Supply,
    Header,

    [Description("Tank (DHW?)")]
    Tank,
    Return
  }
}
