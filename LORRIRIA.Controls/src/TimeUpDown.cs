/*
 * Specializes the spin control for a time of day held as a TimeSpan between 00:00:00 and 23:59:59.
 * Minimum, Maximum and Value are kept in order by their setters: each clamps to the fixed day
 * range, pushes the other bound if needed and then clamps Value. Steps from the base class add or
 * subtract Increment or LargeIncrement and clamp the result instead of wrapping around midnight.
 * The label text comes from adding Value to DateTime.MinValue and formatting it with the pattern
 * chosen by Format.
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
			public const string DEFAULT_INCREMENT = "00:00:01";
			public const string DEFAULT_LARGEINCREMENT = "00:01:00";
		}

		#region Limits

		private static class Limits
		{
			public const string MinTimeSpan = "00:00:00";
			public const string MaxTimeSpan = "23:59:59";
		}
		/// <summary>
		/// Filled by the static constructor, which runs before any instance field initializer below
		/// reads them.
		/// </summary>
		public static readonly TimeSpan MinTimeSpan;
		public static readonly TimeSpan MaxTimeSpan;

		#endregion

		#region Constructors

		#region TimeUpDown (static)

		static TimeUpDown()
		{
			MinTimeSpan = TimeSpan.Parse(Limits.MinTimeSpan);
			MaxTimeSpan = TimeSpan.Parse(Limits.MaxTimeSpan);
		}

		#endregion

		#region TimeUpDown

		public TimeUpDown()
		{
			// Set in the constructor body, after the base constructor has already shown the
			// initial text, because neither is used to build that text.
			m_increment = TimeSpan.Parse(Defaults.DEFAULT_INCREMENT);
			m_largeIncrement = TimeSpan.Parse(Defaults.DEFAULT_LARGEINCREMENT);

			UpdateValueText();
		}

		#endregion

		#endregion

		#region Private

		// Properties

		#region FormatString

		private string GetFormatString(TimeUpDownFormat format)
		{
			switch (format)
			{
				case TimeUpDownFormat.MinSec:
					// Shows only minutes and seconds, so 01:02:03 displays as 02:03.
					return "mm:ss";

				case TimeUpDownFormat.HourMin12:
					// The 12-hour patterns add the culture's AM/PM designator: 13:05:00 shows as
					// 01:05 PM where that designator is PM.
					return "hh:mm tt";

				case TimeUpDownFormat.HourMin24:
					return "HH:mm";

				case TimeUpDownFormat.HourMinSec12:
					return "hh:mm:ss tt";

				default:
					// Covers HourMinSec24, the initial format, and any value not listed above.
					return "HH:mm:ss";
			}
		}

		#endregion

		// Setters

		#region SetFormat

		private void SetFormat(TimeUpDownFormat value)
		{
			m_format = value;

			UpdateValueText();
		}

		#endregion

		#region SetIncrement

		private void SetIncrement(TimeSpan value)
		{
			// Clamped to the day range, so a negative step is stored as zero; a zero step leaves
			// Value unchanged while the base class still raises ValueChanged.
			m_increment = AdjustToRange(value, MinTimeSpan, MaxTimeSpan);
		}

		#endregion

		#region SetLargeIncrement

		private void SetLargeIncrement(TimeSpan value)
		{
			m_largeIncrement = AdjustToRange(value, MinTimeSpan, MaxTimeSpan);
		}

		#endregion

		#region SetMaximum

		private void SetMaximum(TimeSpan value)
		{
			value = AdjustToRange(value, MinTimeSpan, MaxTimeSpan);

			// A minimum above the new maximum is pulled down to it: with Minimum 10:00, setting
			// Maximum to 08:00 leaves both bounds and Value at 08:00.
			if (m_minimum > value)
				m_minimum = value;

			m_maximum = value;
			// Value is clamped into the new bounds without raising ValueChanged, although the
			// label is refreshed.
			m_value = AdjustToRange(m_value, m_minimum, m_maximum);
			UpdateValueText();
		}

		#endregion

		#region SetMinimum

		private void SetMinimum(TimeSpan value)
		{
			value = AdjustToRange(value, MinTimeSpan, MaxTimeSpan);

			m_minimum = value;
			// Mirrors SetMaximum: raising Minimum above Maximum pushes Maximum up to match.
			if (m_maximum < value)
				m_maximum = value;

			m_value = AdjustToRange(m_value, m_minimum, m_maximum);
			UpdateValueText();
		}

		#endregion

		#region SetValue

		private void SetValue(TimeSpan value)
		{
			value = AdjustToRange(value, m_minimum, m_maximum);

			// Compared after clamping, so a value outside the bounds that clamps to the current
			// value raises no event.
			if (m_value == value)
				return;

			m_value = value;
			UpdateValueText();
			OnValueChanged(new EventArgs());
		}

		#endregion

		// Helpers

		#region AdjustToRange

		private TimeSpan AdjustToRange(TimeSpan value, TimeSpan minimum, TimeSpan maximum)
		{
			if (value < minimum) value = minimum;
			if (value > maximum) value = maximum;
			return value;
		}

		#endregion

		#endregion

		#region Protected

		protected override string GetValueText()
		{
			// Adding the TimeSpan to DateTime.MinValue turns it into a time of day, so the date
			// format patterns can be used.
			return (DateTime.MinValue + m_value).ToString(GetFormatString(m_format));
		}

		#endregion

		#region Overridables

		#region ChangeValue

		protected override void ChangeValue(ChangeValueAction action)
		{
			switch (action)
			{
				case ChangeValueAction.Increment:
					m_value += m_increment;
					break;

				case ChangeValueAction.LargeIncrement:
					m_value += m_largeIncrement;
					break;

				case ChangeValueAction.Decrement:
					m_value -= m_increment;
					break;

				case ChangeValueAction.LargeDecrement:
					m_value -= m_largeIncrement;
					break;

				default:
					return;
			}

			// Clamps rather than wraps: a one-second Increment at 23:59:59 gives 24:00:00, which
			// is brought back to the maximum, and a Decrement at 00:00:00 stays at 00:00:00.
			m_value = AdjustToRange(m_value, m_minimum, m_maximum);
		}

		#endregion

		#endregion

		#region Fields

		/// <summary>
		/// Initializers run before the base constructor calls GetValueText, so Value and Format are
		/// already set for that first text.
		/// </summary>
		private TimeSpan m_value = MinTimeSpan;
		private TimeSpan m_increment;
		private TimeSpan m_largeIncrement;
		private TimeSpan m_minimum = MinTimeSpan;
		private TimeSpan m_maximum = MaxTimeSpan;
		private TimeUpDownFormat m_format = TimeUpDownFormat.HourMinSec24;

		#endregion

		#region Properties

		#region Format

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(typeof(TimeUpDownFormat), "HourMinSec24")]
		public TimeUpDownFormat Format
		{
			get { return m_format; }
			set { SetFormat(value); }
		}

		#endregion

		#region Increment

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(typeof(TimeSpan), Defaults.DEFAULT_INCREMENT)]
		public TimeSpan Increment
		{
			get { return m_increment; }
			set { SetIncrement(value); }
		}

		#endregion

		#region LargeIncrement

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(typeof(TimeSpan), Defaults.DEFAULT_LARGEINCREMENT)]
		public TimeSpan LargeIncrement
		{
			get { return m_largeIncrement; }
			set { SetLargeIncrement(value); }
		}

		#endregion

		#region Maximum

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(typeof(TimeSpan), Limits.MaxTimeSpan)]
		public TimeSpan Maximum
		{
			get { return m_maximum; }
			set { SetMaximum(value); }
		}

		#endregion

		#region Minimum

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(typeof(TimeSpan), Limits.MinTimeSpan)]
		public TimeSpan Minimum
		{
			get { return m_minimum; }
			set { SetMinimum(value); }
		}

		#endregion

		#region Value

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(typeof(TimeSpan), Limits.MinTimeSpan)]
		public TimeSpan Value
		{
			get { return m_value; }
			set { SetValue(value); }
		}

		#endregion

		#endregion
	}
}
