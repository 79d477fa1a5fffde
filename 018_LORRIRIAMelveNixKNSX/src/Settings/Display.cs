/*
 * Display-related enums stored as bytes: screen brightness in eighths, yes/no, temperature scale
 * and firing order, with Description attributes giving the text shown for each member.
 */
using System.ComponentModel;

namespace LORRIRIA.MelveNix.KNSX.Settings {


  // -------------------------------------------------
  internal enum DisplayBrightnessItems : byte {
    /// <summary>
    /// No member has value 0, so default(DisplayBrightnessItems) is unnamed; value n stands for n
    /// eighths, e.g. 3 × 12.5 = 37.5, shown as 37%.
    /// </summary>
    [Description("12%")]
    Percent12 = 1,

    [Description("25%")]
    Percent25 = 0x2,

    [Description("37%")]
    Percent37 = 0x3,

    [Description("50%")]
    Percent50 = 0x4,

    [Description("62%")]
    Percent62 = 0x5,

    [Description("75%")]
    Percent75 = 0x6,

    [Description("87%")]
    Percent87 = 0x7,

    [Description("100%")]
    Percent100 = 0x8,
  }


  // -------------------------------------------------
  internal enum YesNoItems : byte {
    No,
    Yes
  }

  // -------------------------------------------------
  internal enum TemperatureScaleItems : byte {
    /// <summary>
    /// Fahrenheit is 0, so a zero byte reads as Fahrenheit.
    /// </summary>
    [Description("Fahrenheit (°F)")]
    Fahrenheit,

    [Description("Celsius (°C)")]
    Celsius
  }


  // -------------------------------------------------
  internal enum FireModeItems : byte {

    [Description("First On First Off")]
    FirstOnFirstOff,

    [Description("Last On Last Off")]
    LastOnFirstOff,

    [Description("True Rotation (Runtime)")]
    TrueRotation
  }
}
