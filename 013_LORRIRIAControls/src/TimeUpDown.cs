/*
 * Spins a time of day between 00:00:00 and 23:59:59 on top of CustomUpDown, through the
 * ChangeValue and GetValueText overrides. The value, minimum, maximum and both step sizes are
 * TimeSpans, and every setter clamps its input with AdjustToRange. Minimum and Maximum move each
 * other when needed so the minimum never exceeds the maximum, and then re-clamp the value. Format
 * only picks a DateTime format string, which is applied by adding the TimeSpan to
 * DateTime.MinValue. The limit and default strings feed both the parsed fields and the
 * DefaultValue attributes, so designer defaults match the runtime values.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LORRIRIA.Controls
{
  public class TimeUpDown : CustomUpDown
  {
    private static class Defaults
    {
      public const string DEFAULT_INCREMENT      = "00:00:01"; // 1 second;
      public const string DEFAULT_LARGEINCREMENT = "00:01:00"; // 1 minute;
    }

    private static class Limits
    {
      public const string MinTimeSpan = "00:00:00";
      public const string MaxTimeSpan = "23:59:59";
    }

    /// <summary>
    /// These are parsed from the same strings the DefaultValue attributes use, so the designer
    /// default and the runtime bound always agree.
    /// </summary>
    public static readonly TimeSpan MinTimeSpan = TimeSpan.Parse(Limits.MinTimeSpan);
    public static readonly TimeSpan MaxTimeSpan = TimeSpan.Parse(Limits.MaxTimeSpan);

    private TimeSpan m_value      = MinTimeSpan;
    private TimeSpan m_minimum    = MinTimeSpan;
    private TimeSpan m_maximum    = MaxTimeSpan;
    private TimeSpan m_increment;
    private TimeSpan m_largeIncrement;
    private TimeUpDownFormat m_format = TimeUpDownFormat.HourMinSec24;

    static TimeUpDown()
    {
      // Nothing needed.
    }

    public TimeUpDown()
      : base()
    {
      // GetValueText reads only m_value and m_format, and field initializers have already set both
      // before UpdateValueText runs.
      this.m_increment      = TimeSpan.Parse(Defaults.DEFAULT_INCREMENT);
      this.m_largeIncrement = TimeSpan.Parse(Defaults.DEFAULT_LARGEINCREMENT);

      this.UpdateValueText();
    }

    #region Support Functions...

    /// <summary>
    /// The lower bound is checked first, so if minimum exceeded maximum the maximum would win;
    /// SetMinimum and SetMaximum keep the pair ordered.
    /// </summary>
    private TimeSpan AdjustToRange(TimeSpan value, TimeSpan minimum, TimeSpan maximum)
    {
      if (value < minimum)
      {
        value = minimum;
      }

      if (value > maximum)
      {
        value = maximum;
      }

      return value;
    }

    /// <summary>
    /// Any other format, including HourMinSec24, falls through to 24-hour HH:mm:ss. The tt
    /// specifier prints the current culture's AM/PM designator.
    /// </summary>
    private string GetFormatString(TimeUpDownFormat format)
    {
      switch (format)
      {
        case TimeUpDownFormat.MinSec:          return "mm:ss";
        case TimeUpDownFormat.HourMin12:       return "hh:mm tt";
        case TimeUpDownFormat.HourMin24:       return "HH:mm";
        case TimeUpDownFormat.HourMinSec12:    return "hh:mm:ss tt";
        default:                               return "HH:mm:ss";
      }
    }

    private void SetFormat(TimeUpDownFormat value)
    {
      this.m_format = value;
      this.UpdateValueText();
    }

    private void SetIncrement(TimeSpan value)
    {
      // The increment is clamped to the full day range. A zero increment is therefore accepted and
      // makes each step a no-op, and anything above 23:59:59 is cut to that value.
      this.m_increment = this.AdjustToRange(value, TimeUpDown.MinTimeSpan, TimeUpDown.MaxTimeSpan);
    }

    private void SetLargeIncrement(TimeSpan value)
    {
      this.m_largeIncrement = this.AdjustToRange(
        value, TimeUpDown.MinTimeSpan, TimeUpDown.MaxTimeSpan);
    }

    /// <summary>
    /// Example: with minimum 12:00:00 and value 15:00:00, a new maximum of 08:00:00 pulls the
    /// minimum down to 08:00:00 and clamps the value to 08:00:00.
    /// </summary>
    private void SetMaximum(TimeSpan value)
    {
      value = this.AdjustToRange(value, TimeUpDown.MinTimeSpan, TimeUpDown.MaxTimeSpan);

      if (this.m_minimum > value)
      {
        this.m_minimum = value;
      }

      this.m_maximum = value;
      // The value is clamped by direct assignment rather than through SetValue, so no ValueChanged
      // is raised here.
      this.m_value = this.AdjustToRange(this.m_value, this.m_minimum, this.m_maximum);

      this.UpdateValueText();
    }

    private void SetMinimum(TimeSpan value)
    {
      // This mirrors SetMaximum: a minimum above the current maximum pushes the maximum up to
      // match it.
      value = this.AdjustToRange(value, TimeUpDown.MinTimeSpan, TimeUpDown.MaxTimeSpan);

      this.m_minimum = value;

      if (this.m_maximum < value)
      {
        this.m_maximum = value;
      }

      this.m_value = this.AdjustToRange(this.m_value, this.m_minimum, this.m_maximum);

      this.UpdateValueText();
    }

    private void SetValue(TimeSpan value)
    {
      // Clamping happens before the equality test. An out-of-range value that clamps to the
      // current value is therefore ignored and raises no event.
      value = this.AdjustToRange(value, this.m_minimum, this.m_maximum);

      if (this.m_value == value)
      {
        return;
      }

      this.m_value = value;

      this.UpdateValueText();

      this.OnValueChanged(new EventArgs());
    }

    #endregion Support Functions...

    #region Overrides...

    protected override string GetValueText()
    {
      // Example: a value of 13:05:09 with HourMin12 formats as 01:05 followed by the PM
      // designator.
      return (DateTime.MinValue + this.m_value).ToString(this.GetFormatString(this.m_format));
    }

    protected override void ChangeValue(ChangeValueAction action)
    {
      // A step is applied unclamped and clamped afterwards, so the TimeSpan may briefly go
      // negative or past a day. For example, 23:59:30 plus a one-minute large increment is
      // 24:00:30, which is cut back to the maximum. Likewise 00:00:00 minus one second becomes the
      // minimum.
      switch (action)
      {
        case ChangeValueAction.Increment:      this.m_value += this.m_increment;      break;
        case ChangeValueAction.LargeIncrement: this.m_value += this.m_largeIncrement; break;
        case ChangeValueAction.Decrement:      this.m_value -= this.m_increment;      break;
        case ChangeValueAction.LargeDecrement: this.m_value -= this.m_largeIncrement; break;
        default: return;
      }

      this.m_value = this.AdjustToRange(
        this.m_value, this.m_minimum, this.m_maximum);
    }

    #endregion Overrides...

    #region Properties...

    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [DefaultValue(typeof(TimeUpDownFormat), "HourMinSec24")]
    public TimeUpDownFormat Format
    {
      get { return this.m_format; }
      set { this.SetFormat(value); }
    }

    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [DefaultValue(typeof(TimeSpan), Defaults.DEFAULT_INCREMENT)]
    public TimeSpan Increment
    {
      get { return this.m_increment; }
      set { this.SetIncrement(value); }
    }

    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [DefaultValue(typeof(TimeSpan), Defaults.DEFAULT_LARGEINCREMENT)]
    public TimeSpan LargeIncrement
    {
      get { return this.m_largeIncrement; }
      set { this.SetLargeIncrement(value); }
    }

    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [DefaultValue(typeof(TimeSpan), Limits.MaxTimeSpan)]
    public TimeSpan Maximum
    {
      get { return this.m_maximum; }
      set { this.SetMaximum(value); }
    }

    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [DefaultValue(typeof(TimeSpan), Limits.MinTimeSpan)]
    public TimeSpan Minimum
    {
      get { return this.m_minimum; }
      set { this.SetMinimum(value); }
    }

    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [DefaultValue(typeof(TimeSpan), Limits.MinTimeSpan)]
    public TimeSpan Value
    {
      get { return this.m_value; }
      set { this.SetValue(value); }
    }

    #endregion Properties...
  }
}
