/*
 * Wraps a docked up/down DateTimePicker to choose a time of day. Every time is stored as an offset
 * from DateTimePicker.MinimumDateTime, so only TimeOfDay matters. MinTime and MaxTime are kept
 * within 00:00:00..23:59:59 and pushed to the inner picker's MinDate and MaxDate. Value is clamped
 * to that range before it is assigned. Format selects a display pattern, and Custom uses a
 * filtered user string. The inner picker's ValueChanged is raised again as this control's
 * ValueChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace LORRIRIA.Controls
{
	[DefaultBindingProperty("Value")]
	public class TimePicker : UserControl
	{
		private DateTimePicker m_dateTimePicker;
		private TimeSpan m_minTime;
		private TimeSpan m_maxTime;
		private TimePickerFormat m_format;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Custom formats may hold only hour, minute, second and AM/PM designator characters and
		/// the colon.
		/// </summary>
		private static string VALID_FORMATCHARS = "hHmst:";
		public static readonly TimeSpan MinimumTime = new TimeSpan(0, 0, 0);
		public static readonly TimeSpan MaximumTime = new TimeSpan(23, 59, 59);

		public event EventHandler ValueChanged;

		public TimePicker()
		{
			InitializeComponent();
			m_minTime = MinimumTime;
			m_maxTime = MaximumTime;
			// The limits go to the inner picker before SetValue assigns the first value.
			SetMinTime(m_minTime);
			SetMaxTime(m_maxTime);
			SetValue(m_minTime);
			SetFormat(TimePickerFormat.HourMinSec12);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_dateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.SuspendLayout();
			// 
			// m_dateTimePicker
			// 
			this.m_dateTimePicker.CustomFormat = "hh:mm:ss tt";
			this.m_dateTimePicker.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.m_dateTimePicker.Location = new System.Drawing.Point(0, 0);
			this.m_dateTimePicker.Name = "m_dateTimePicker";
			this.m_dateTimePicker.ShowUpDown = true;
			this.m_dateTimePicker.Size = new System.Drawing.Size(120, 20);
			this.m_dateTimePicker.TabIndex = 0;
			this.m_dateTimePicker.ValueChanged += new System.EventHandler(this.OnDateTimePicker_ValueChanged);
			// 
			// TimePicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_dateTimePicker);
			this.Name = "TimePicker";
			this.Size = new System.Drawing.Size(120, 20);
			this.ResumeLayout(false);
		}

		#region Code
		/// <summary>
		/// This is the fixed base date that every time is added to.
		/// </summary>
		DateTime Date { get { return DateTimePicker.MinimumDateTime; } }

		TimeSpan GetValue()
		{
			// TimeOfDay drops the fixed base date.
			return m_dateTimePicker.Value.TimeOfDay;
		}

		string GetFormatString(TimePickerFormat format)
		{
			switch (format)
			{
				case TimePickerFormat.MinSec: return "mm:ss";
				case TimePickerFormat.HourMin12: return "hh:mm tt";
				case TimePickerFormat.HourMin24: return "HH:mm";
				case TimePickerFormat.HourMinSec12: return "hh:mm:ss tt";
				case TimePickerFormat.HourMinSec24: return "HH:mm:ss";
				// An empty custom string, or an unlisted enum value, falls through to the 12-hour
				// hh:mm:ss tt pattern.
				case TimePickerFormat.Custom: if (!string.IsNullOrEmpty(m_customFormat)) return m_customFormat; break;
			}
			return GetFormatString(TimePickerFormat.HourMinSec12);
		}

		string m_customFormat = string.Empty;
		void SetCustomFormat(string value)
		{
			// remove all characters that arent valid format chars
			value = value.Trim();
			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char c in value)
				if (VALID_FORMATCHARS.IndexOf(c) >= 0) sb.Append(c);
			m_customFormat = sb.ToString();

			// The string is only stored unless Custom is active, and is applied later when Format
			// becomes Custom.
			if (m_format == TimePickerFormat.Custom)
			{
				m_dateTimePicker.CustomFormat = GetFormatString(m_format);
			}
		}

		void SetFormat(TimePickerFormat value)
		{
			m_format = value;
			// The inner picker's Format is always Custom, so every choice is applied as a custom
			// pattern string.
			m_dateTimePicker.CustomFormat = GetFormatString(m_format);
		}

		void SetMaxTime(TimeSpan value)
		{
			if (value < MinimumTime) value = MinimumTime;
			if (value > MaximumTime) value = MaximumTime;
			m_maxTime = value;
			// A maximum below the current minimum pulls the minimum down to match: with MinTime
			// 10:00, setting MaxTime 08:00 leaves both at 08:00.
			if (m_minTime > m_maxTime) m_minTime = m_maxTime;
			m_dateTimePicker.MinDate = Date + m_minTime;
			m_dateTimePicker.MaxDate = Date + m_maxTime;
		}

		void SetMinTime(TimeSpan value)
		{
			if (value < MinimumTime) value = MinimumTime;
			if (value > MaximumTime) value = MaximumTime;
			m_minTime = value;
			// A minimum above the current maximum is cut back to that maximum: with MaxTime 08:00,
			// setting MinTime 10:00 gives 08:00.
			if (m_maxTime < m_minTime) m_minTime = m_maxTime;
			m_dateTimePicker.MinDate = Date + m_minTime;
			m_dateTimePicker.MaxDate = Date + m_maxTime;
		}

		void SetValue(TimeSpan value)
		{
			// With MinTime 09:00, assigning 07:30 stores 09:00.
			if (value < m_minTime) value = m_minTime;
			if (value > m_maxTime) value = m_maxTime;
			// If the inner value changes, its ValueChanged is forwarded through
			// OnDateTimePicker_ValueChanged.
			m_dateTimePicker.Value = Date + value;
		}
		#endregion

		#region Event Handlers
		private void OnDateTimePicker_ValueChanged(object sender, EventArgs e)
		{
			OnValueChanged(e);
		}
		#endregion

		#region Protected

		protected virtual void OnValueChanged(EventArgs e)
		{
			if (this.ValueChanged != null) this.ValueChanged(this, e);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// The height is locked to the inner picker's height; only the width follows the
			// container.
			this.Height = m_dateTimePicker.Height;
		}
		#endregion

		#region Public Properties
		[Bindable(true)]
		public TimeSpan Value { get { return GetValue(); } set { SetValue(value); } }
		public TimeSpan MaxTime { get { return m_maxTime; } set { SetMaxTime(value); } }
		public TimeSpan MinTime { get { return m_minTime; } set { SetMinTime(value); } }
		public TimePickerFormat Format { get { return m_format; } set { SetFormat(value); } }

		[DefaultValue("")]
		public string CustomFormat { get { return m_customFormat; } set { SetCustomFormat(value); } }
		#endregion
	}
}
