/*
 * A strip chart control that samples a data channel on demand and plots four temperatures in an
 * upper chart area, and modulation and boilers-firing counts on one shared scale in a lower area.
 * The start/stop button reads the sample interval and view period from the combo boxes and clears
 * the chart. After that, each UpdateDisplay call that finds a channel, and at least one interval
 * since the last sample, appends one point per series, drops points older than the window, and
 * rebuilds the time labels. Temperatures are converted to the display units. Their range only
 * widens until Clear or a unit change, and a unit change converts points already plotted. Series
 * and areas are reached by index, so InitializeComponent's add order must match the index
 * constants.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using LORRIRIA.Controls;
using LORRIRIA.Enums;
using LORRIRIA.Modbus;
using LORRIRIA.MelveNix;

using Dundas.Charting.WinControl;

namespace LORRIRIA.MelveNix.PELTARIA
{
	internal class MasterForm_StripChart : LORRIRIA.MelveNix.MelveNixFormUserControl
	{
		/// <summary>
		/// Lower end of the firing scale; UpdateFiringYAxis starts its labels here.
		/// </summary>
		private const double FIRING_MIN = 0.0;
		/// <summary>
		/// This is the upper limit of the boilers-firing count. It is also the multiplier that maps
		/// modulation percent onto the shared firing scale.
		/// </summary>
		private const double FIRING_MAX = 16.0;

		private static class Constants
		{
			/// <summary>
			/// Clear restores these two, and the initializers of m_minTemperature and
			/// m_maxTemperature use the same numbers, so change them together.
			/// </summary>
			public const double DefaultMinTemperature = 50.0;
			public const double DefaultMaxTemperature = 250.0;
			/// <summary>
			/// The axis is padded by this on both ends, so a 50 to 250 range draws as 40 to 260.
			/// </summary>
			public const double TemperatureMargin = 10.0;
			/// <summary>
			/// Step between temperature labels and the grid that range ends are rounded to; the
			/// label loop only hits both ends when they lie on it.
			/// </summary>
			public const double TemperatureInterval = 50.0;

			public const double MinModulation = 0.0;
			public const double MaxModulation = 100.0;

			/// <summary>
			/// Units assumed before display settings are read; InitializeDisplayUnits falls back to
			/// them on every units update.
			/// </summary>
			public static Units DesignTemperature = LORRIRIA.Units.DegreesFahrenheit;

			public static class ChartAreas
			{
				/// <summary>
				/// These indexes must match the order in which InitializeComponent adds the chart
				/// areas.
				/// </summary>
				public const int Temperature = 0;
				public const int Firing = 1;
			}

			public static class Series
			{
				/// <summary>
				/// These indexes must match the order in which InitializeComponent adds the series.
				/// </summary>
				public const int Supply = 0;
				public const int Return = 1;
				public const int Header = 2;
				public const int Outside = 3;
				public const int Modulation = 4;
				public const int Firing = 5;
			}
		}

		#region TimeSpanNameValue

		/// <summary>
		/// Combo item whose Name and Value back the boxes' DisplayMember and ValueMember; the start
		/// handler casts SelectedItem back to this type.
		/// </summary>
		private class TimeSpanNameValue : NameValue<TimeSpan>
		{
			public TimeSpanNameValue(string name, TimeSpan value)
				: base(name, value)
			{
			}
		}
		#endregion

		#region Variables
		// sample interval in seconds
		//
		private TimeSpan m_sampleInterval = new TimeSpan(0, 0, 1);
		/// <summary>
		/// Width of the visible time window; this default only shapes the window built by the
		/// constructor, since Start replaces it from the period combo.
		/// </summary>
		private TimeSpan m_viewPeriod = new TimeSpan(0, 1, 0);

		// total number of seconds to view
		//
		private readonly int[] SampleIntervals = new int[] { 1, 5, 10, 15, 30, 60 };
		/// <summary>
		/// These values are minutes: PopulatePeriodComboBox builds them with TimeSpan(0, n, 0).
		/// </summary>
		private readonly int[] ViewPeriods = new int[] { 5, 10, 15, 30, 60 };

		/// <summary>
		/// Set once InitializeComponent has built the chart, so OnResize does nothing before then.
		/// </summary>
		private bool m_initialized = false;
		/// <summary>
		/// Toggled by the start/stop button; while false, UpdateDisplay adds nothing and the combos
		/// stay enabled.
		/// </summary>
		private bool m_started = false;

		/// <summary>
		/// Time of the last sample taken, used by the throttle in UpdateDisplay.
		/// </summary>
		private DateTime m_lastUpdateTime;
		/// <summary>
		/// Edges of the visible window, moved by the constructor and each sample; UpdateXAxis
		/// labels from them.
		/// </summary>
		private DateTime m_minDateTime;
		private DateTime m_maxDateTime;

		/// <summary>
		/// Labelled temperature range in the current display units; AddTemperature widens it and
		/// UpdateTemperaturesYAxis draws it.
		/// </summary>
		private double m_minTemperature = 50.0;
		private double m_maxTemperature = 250.0;

		/// <summary>
		/// Units of every temperature point already plotted; UpdateDisplayUnits needs the old value
		/// to convert those points.
		/// </summary>
		private Units m_tempUnits = Constants.DesignTemperature;

		/// <summary>
		/// Only UpdateDisplay takes this lock.
		/// </summary>
		private object m_updateLock = new object();
		#endregion

		#region Form Methods

		#region MasterForm_StripChart()
		public MasterForm_StripChart()
		{
			// Must come first: every later step reaches m_chart or the combo boxes, which this
			// creates.
			InitializeComponent();

			m_initialized = true;

			// Init times...
			//
			m_maxDateTime = DateTime.Now;
			m_minDateTime = m_maxDateTime.Subtract(m_viewPeriod);

			// The last-update time is backdated one interval so the first call after Start is not
			// throttled.
			m_lastUpdateTime = DateTime.Now.Subtract(m_sampleInterval);

			// Setup combo boxes...
			//
			PopulateInvervalComboBox();
			// Both combos select their first item, so Start defaults to a 1 second interval and a
			// 5 minute period.
			PopulatePeriodComboBox();

			// Setup user interface...
			//
			UpdateInterface();

			// Setup y-axis temperatures...
			//
			UpdateTemperaturesYAxis();

			// Setup y-axis firing...
			//
			UpdateFiringYAxis();

			// Update display units from form settings...
			//
			UpdateDisplayUnits(true);
		}
		#endregion

		#region Clear()

		/// <summary>
		/// Clear empties every series and restores the default temperature range. The sampling
		/// state and the units are left unchanged.
		/// </summary>
		public void Clear()
		{
			// Clear all series...
			//
			foreach (Series series in m_chart.Series)
				series.Points.Clear();

			// Reset vertical axis...(temperature)
			//
			m_minTemperature = Constants.DefaultMinTemperature;
			m_maxTemperature = Constants.DefaultMaxTemperature;

			// Reset chart...
			//
			m_chart.ResetAutoValues();
			m_chart.Invalidate();
		}

		#endregion

		#region UpdateDisplay()...
		/// <summary>
		/// Public entry for sampling, meant to be called repeatedly; it returns without change when
		/// there is no MelveNixDataChannel, before Start, or within one sample interval.
		/// </summary>
		public void UpdateDisplay()
		{
			MelveNixDataChannel dataChannel = this.DataChannel as MelveNixDataChannel;
			if (dataChannel == null)
				return;

			// Sampling, trimming and axis updates run as one step under the lock so a second
			// caller cannot interleave points.
			lock (m_updateLock)
			{
			    // Checked inside the lock so a stop and a sample cannot interleave their reads of
			    // the flag.
			    if (!m_started)
			        return;

			    // Throttle: callers may invoke this more often than the sample interval. Nothing
			    // is added until a full interval has passed since the last sample.
			    if (m_lastUpdateTime.Add(m_sampleInterval) > DateTime.Now)
					return;

				// One timestamp serves all six series, so their points line up and the window
				// edges match the newest point.
				DateTime dt = DateTime.Now;

				m_maxDateTime = dt;
				m_minDateTime = m_maxDateTime.Subtract(m_viewPeriod);

				// X values are OLE Automation dates, measured in days, so trimming compares them
				// against this number.
				double minTime = m_minDateTime.ToOADate();

				// Status word of the master boiler.
				string key = LORRIRIA.MelveNix.MelveNixDataPointInfoList.BoilerNStatus1(Boilers.Master);

				// The status bits say which sensors are absent. Absent sensors still get points,
				// but their series are hidden.
				Bits status = new Bits(0UL);
				// The 16-bit register is widened into the bit set that the sensor flags are tested
				// against.
				status.Value = (UInt64)dataChannel[key].AsUInt16;

				AddTemperature(m_chart.Series[Constants.Series.Supply],
					dt, dataChannel["SupplyTemp"]);
				AddTemperature(m_chart.Series[Constants.Series.Return],
					dt, dataChannel["ReturnTemp"]);
				AddTemperature(m_chart.Series[Constants.Series.Header],
					dt, dataChannel["HeaderTemp"]);
				AddTemperature(m_chart.Series[Constants.Series.Outside],
					dt, dataChannel["OutsideTemp"]);

				m_chart.Series[Constants.Series.Header].Enabled =
					(!status[BoilerStatus1Bit.HeaderSensorNA]);
				m_chart.Series[Constants.Series.Supply].Enabled =
					(!status[BoilerStatus1Bit.SupplySensorNA]);
				m_chart.Series[Constants.Series.Return].Enabled =
					(!status[BoilerStatus1Bit.ReturnSensorNA]);
				m_chart.Series[Constants.Series.Outside].Enabled =
					(!status[BoilerStatus1Bit.OutsideAirSensorNA]);

				// The firing area shares one scale of 0 to 1600 (FIRING_MAX * 100). Modulation is
				// scaled by 16, so 100 % plots at 1600, and the boiler count is scaled by 100, so
				// 16 boilers also plot at 1600. UpdateFiringYAxis divides back to label each side.
				double mod = dataChannel["Modulation"].AsDouble * FIRING_MAX;
				// For example, 3 boilers plot at 300 and 40 % modulation plots at 640.
				double firing = dataChannel["BoilersFiring"].AsDouble * 100.0;

				m_chart.Series[Constants.Series.Modulation].Points.AddXY(dt, mod);
				m_chart.Series[Constants.Series.Firing].Points.AddXY(dt, firing);

				// Remove extra points...
				//
				foreach (Series series in m_chart.Series)
				{
					// A point is dropped only while the next one is also before the window start,
					// so one point just outside remains and the line reaches the left edge. With a
					// start of 10:00:00 and points at 9:59:58, 9:59:59 and 10:00:01, only 9:59:58
					// goes. The count test keeps the newest point.
					while (series.Points.Count > 1)
					{
						if (series.Points[1].XValue >= minTime)
							break;
						series.Points.RemoveAt(0);
					}
				}

				// Update the horizontal axis...
				//
				UpdateXAxis();

				// Redraw the chart...
				//
				m_chart.ResetAutoValues();
				m_chart.Invalidate();

				// Set only after a sample is taken, so the next interval counts from this sample.
				m_lastUpdateTime = dt;
			}
		}
		#endregion

		#region SampleInterval, ViewPeriod

		/// <summary>
		/// A new value takes effect at the next throttle check, but the start button overwrites it
		/// from the interval combo.
		/// </summary>
		public TimeSpan SampleInterval
		{
			get { return m_sampleInterval; }
			set
			{
				m_sampleInterval = value;
				// Labels are rebuilt from the current window edges; the window only moves to the
				// new width at the next sample.
				UpdateXAxis();
			}
		}

		public TimeSpan ViewPeriod
		{
			get { return m_viewPeriod; }
			set
			{
				m_viewPeriod = value;
				UpdateXAxis();
			}
		}

		#endregion

		#endregion

		#region Protected Methods

		#region UpdateDisplayUnits()

		/// <summary>
		/// Both unit notifications run the unforced update, which does work only when the
		/// temperature unit changes.
		/// </summary>
		protected override void OnDisplayUnitsChanged(UnitsCategory category, Units units)
		{
			base.OnDisplayUnitsChanged(category, units);

			this.UpdateDisplayUnits();
		}

		protected override void OnDisplayUnitsListChanged()
		{
			base.OnDisplayUnitsListChanged();

			this.UpdateDisplayUnits();
		}

		private void UpdateDisplayUnits()
		{
			UpdateDisplayUnits(false);
		}

		/// <summary>
		/// Reset to design units, then read the list, so with no list the units fall back to the
		/// design units and existing points are converted back to them.
		/// </summary>
		private void UpdateDisplayUnits(bool forceUpdate)
		{
			// Save old units...
			//
			Units oldTempUnits = m_tempUnits;

			// Initialize default units...
			//
			this.InitializeDisplayUnits();

			MelveNixUnitsList dataSourceUnits = DisplayUnitsList;

			if (dataSourceUnits != null)
			{
				m_tempUnits = dataSourceUnits[UnitsCategory.Temperature];
			}

			// On a forced update the old and new units are the same, so the point conversion below
			// leaves values unchanged.
			if (forceUpdate || oldTempUnits != m_tempUnits)
			{
				// Update min and max temperatures...
				//
				double convertedMin = UnitsTool.Convert(Limits.Display.MinSensorTempF, Units.DegreesFahrenheit, m_tempUnits);
				// The range is rebuilt from the fixed display sensor limits, given in Fahrenheit,
				// discarding any widening done while sampling.
				double convertedMax = UnitsTool.Convert(Limits.Display.MaxSensorTempF, Units.DegreesFahrenheit, m_tempUnits);

				convertedMin = MathTool.RoundDownToInterval(convertedMin, Constants.TemperatureInterval);
				convertedMax = MathTool.RoundUpToInterval(convertedMax, Constants.TemperatureInterval);

				// Rounding strips fractional residue left by the conversion, so the F0 labels and
				// the label loop stay on whole values.
				convertedMin = Math.Round(convertedMin, 0);
				convertedMax = Math.Round(convertedMax, 0);

				m_minTemperature = convertedMin;
				m_maxTemperature = convertedMax;

				UpdateTemperaturesYAxis();

				// Update chart and data point units...
				//
				string tempUnits = UnitsTool.GetAbbreviation(m_tempUnits);

				ChartArea temperatureArea = m_chart.ChartAreas[Constants.ChartAreas.Temperature];

				temperatureArea.AxisY.Title = String.Format("{0} ({1})", temperatureArea.Name, tempUnits);
				temperatureArea.AxisY2.Title = String.Format("{0} ({1})", temperatureArea.Name, tempUnits);

				// Points already plotted are stored in the old units. They are converted in place
				// so the existing history stays on the new scale. Only series in the temperature
				// area are touched.
				foreach (Series series in m_chart.Series)
				{
					// Series are matched to the temperature area by name, which covers the four
					// temperature series but not modulation or firing.
					if (series.ChartArea == temperatureArea.Name)
					{
						foreach (DataPoint dataPoint in series.Points)
						{
							// Each point holds one Y value.
							dataPoint.YValues[0] = UnitsTool.Convert(dataPoint.YValues[0], oldTempUnits, m_tempUnits);
						}

						series.LegendText = String.Format("{0} ({1})", series.Name, tempUnits);
					}
				}
			}
		}

		#endregion

		#region OnResize()

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			// The designer can resize the control before the chart is built, so resizing is
			// ignored until construction finishes.
			if (!this.m_initialized)
				return;

			// The legend that InitializeComponent adds.
			Legend legend = m_chart.Legends[0];

			// Positions are percentages of the chart. With X at 3 and the legend at 74.89855, the
			// width becomes 68.89855, the designer's own value.
			foreach (ChartArea area in m_chart.ChartAreas)
			{
				// Each area is stretched to end at the legend, leaving the same gap on the right
				// as its left offset. Positions are chart percentages.
				area.Position.Width = legend.Position.X - (2.0f * area.Position.X);
			}
		}

		#endregion

		#region InitializeDisplayUnits()

		/// <summary>
		/// Called at the start of each units update so that a missing units list falls back to the
		/// design units.
		/// </summary>
		private void InitializeDisplayUnits()
		{
			m_tempUnits = Constants.DesignTemperature;
		}

		#endregion

		#region GetDisplayTemp()

		/// <summary>
		/// Converts a point into the same units that AddTemperature plots in.
		/// </summary>
		public double GetDisplayTemp(ModbusDataPoint pt)
		{
			return UnitsTool.Convert(pt.AsDouble, pt.Units, m_tempUnits);
		}

		#endregion
		#endregion

		#region Private Methods

		#region UpdateInterface()
		/// <summary>
		/// The button shows the action the next click takes. Image 0 is the stop image and image 1
		/// the start image, by the image list's key names.
		/// </summary>
		private void UpdateInterface()
		{
			m_startStopButton.Text = m_started ? "Stop" : "Start";
			m_startStopButton.ImageIndex = m_started ? 0 : 1;

			m_intervalComboBox.Enabled = !m_started;
			m_periodComboBox.Enabled = !m_started;
		}
		#endregion

		#region AddTemperature()...
		/// <summary>
		/// Converts the reading, widens the range and rebuilds the axis if needed, then appends the
		/// point, so the axis already fits the point when it is added.
		/// </summary>
		private void AddTemperature(
			Series series, DateTime time, ModbusDataPoint pt)
		{
			bool rescaleNeeded = false;
			double temp = 0;

			temp = UnitsTool.Convert(pt.AsDouble, pt.Units, m_tempUnits);

			// The temperature range only ever grows while sampling. A reading outside it widens
			// the range to the next 50-degree mark, and the axis is rebuilt before the point is
			// added. Clear or a units change resets it.
			if (temp > m_maxTemperature)
			{
				// For example, with the maximum at 250, a reading of 263 raises it to 300.
				m_maxTemperature =
					MathTool.RoundUpToInterval(temp, Constants.TemperatureInterval);
				rescaleNeeded = true;
			}

			if (temp < m_minTemperature)
			{
				m_minTemperature =
					MathTool.RoundDownToInterval(temp, Constants.TemperatureInterval);
				rescaleNeeded = true;
			}

			if (rescaleNeeded)
				UpdateTemperaturesYAxis();

			series.Points.AddXY(time, temp);
		}
		#endregion

		#region GetXAxisLabel()...

		/// <summary>
		/// H and M are unpadded and dd is padded, and the separators follow the current culture.
		/// </summary>
		private string GetXAxisLabel(DateTime dt)
		{
			// The escaped \n is passed as literal backslash-n text for the chart to split the
			// label into two lines: time over date.
			return String.Format("{0}\\n{1}", dt.ToString("H:mm:ss"),
				dt.ToString("M/dd/yyyy"));
		}

		#endregion

		#region GetTimeSpanLabel()

		/// <summary>
		/// Uses the largest unit in which the span is at least 1.
		/// </summary>
		private string GetTimeSpanLabel(TimeSpan span)
		{
			double val = 0;
			DateTimeUnits units = DateTimeUnits.Second;

			// The largest whole unit is chosen. For example, 5 minutes gives "5 minutes" and 1
			// second gives "1 second". Values of 2 or more get a plural "s".
			if (span.TotalDays >= 1.0)
			{
				val = span.TotalDays;
				units = DateTimeUnits.Day;
			}
			else if (span.TotalHours >= 1.0)
			{
				val = span.TotalHours;
				units = DateTimeUnits.Hour;
			}
			else if (span.TotalMinutes >= 1.0)
			{
				val = span.TotalMinutes;
				units = DateTimeUnits.Minute;
			}
			else
			{
				val = span.TotalSeconds;
				units = DateTimeUnits.Second;
			}

			string suffix = val >= 2 ? "s" : "";

			return String.Format("{0:F0} {1}{2}", val,
				units.ToString().ToLower(), suffix);
		}
		#endregion

		#region PopulateInvervalComboBox()
		/// <summary>
		/// Gives "1 second", "5 seconds" and up to "1 minute" for 60, because 60 seconds reaches
		/// the minute branch.
		/// </summary>
		private void PopulateInvervalComboBox()
		{
			m_intervalComboBox.Items.Clear();

			TimeSpan span;
			foreach (int seconds in SampleIntervals)
			{
				span = new TimeSpan(0, 0, seconds);
				m_intervalComboBox.Items.Add(new TimeSpanNameValue(
					GetTimeSpanLabel(span), span));
			}

			m_intervalComboBox.DisplayMember = "Name";
			m_intervalComboBox.ValueMember = "Value";

			// Selecting an item here ensures the start handler always finds a selection.
			if (m_intervalComboBox.Items.Count > 0)
				m_intervalComboBox.SelectedIndex = 0;
		}
		#endregion

		#region PopulatePeriodComboBox()
		/// <summary>
		/// The loop variable holds minutes; 60 is labelled "1 hour".
		/// </summary>
		private void PopulatePeriodComboBox()
		{
			m_periodComboBox.Items.Clear();

			TimeSpan span;
			foreach (int seconds in ViewPeriods)
			{
				span = new TimeSpan(0, seconds, 0);
				m_periodComboBox.Items.Add(new TimeSpanNameValue(
					GetTimeSpanLabel(span), span));
			}

			m_periodComboBox.DisplayMember = "Name";
			m_periodComboBox.ValueMember = "Value";

			if (m_periodComboBox.Items.Count > 0)
				m_periodComboBox.SelectedIndex = 0;
		}
		#endregion

		#region UpdateXAxis()
		/// <summary>
		/// With a 5 minute window, the step is 75 seconds, so labels fall at 0, 1:15, 2:30, 3:45
		/// and 5:00 from the start.
		/// </summary>
		private void UpdateXAxis()
		{
			double minx = m_minDateTime.ToOADate();
			double maxx = m_maxDateTime.ToOADate();

			for (int i = 0; i < m_chart.ChartAreas.Count; i++)
			{
				ChartArea area = m_chart.ChartAreas[i];

				area.AxisX.Minimum = minx;
				area.AxisX.Maximum = maxx;

				// The window is split into four equal steps, so there are five labels from the
				// start to the end. Each label spans half a step on either side of its position.
				double step = (maxx - minx) / 4.0;
				double margin = step / 2.0;

				// Labels are rebuilt from scratch each call, so they never pile up as the window
				// slides.
				area.AxisX.CustomLabels.Clear();
				// Only the second area (Firing, the lower chart) shows time text. The temperature
				// area gets blank labels that only draw gridlines, so both grids line up.
				if (i == 1)
					area.AxisX.CustomLabels.Add(
						minx - margin, minx + margin, GetXAxisLabel(m_minDateTime));

				// The three inner positions; the two end labels are added only in the firing area,
				// above and below this loop.
				for (int j = 1; j <= 3; j++)
				{
					double val = minx + (j * step);
					DateTime dt = DateTime.FromOADate(val);
					if (i == 1)
						area.AxisX.CustomLabels.Add(
							val - margin, val + margin, GetXAxisLabel(dt), LabelRow.First, LabelMark.None,
							GridTick.All);
					else
						area.AxisX.CustomLabels.Add(
							val - margin, val + margin, "", LabelRow.First, LabelMark.None,
							GridTick.Gridline);
				}

				if (i == 1)
					area.AxisX.CustomLabels.Add(
						maxx - margin, maxx + margin, GetXAxisLabel(m_maxDateTime));
			}
		}
		#endregion

		#region UpdateTemperaturesYAxis()
		/// <summary>
		/// For the default 50 to 250 range, the axis runs 40 to 260 with labels 50, 100, 150, 200
		/// and 250. The left axis draws gridlines and ticks, and the right axis ticks only.
		/// </summary>
		private void UpdateTemperaturesYAxis()
		{
			ChartArea area = m_chart.ChartAreas[Constants.ChartAreas.Temperature];

			// The axis extends TemperatureMargin beyond the labelled range so the extreme lines
			// are not drawn on the border.
			area.AxisY.Minimum = m_minTemperature - Constants.TemperatureMargin;
			area.AxisY.Maximum = m_maxTemperature + Constants.TemperatureMargin;

			area.AxisY2.Minimum = m_minTemperature - Constants.TemperatureMargin;
			area.AxisY2.Maximum = m_maxTemperature + Constants.TemperatureMargin;

			double minVal = m_minTemperature;
			double maxVal = m_maxTemperature;
			double step = Constants.TemperatureInterval;
			// Each label covers half a step on either side, so neighbouring labels meet without
			// overlapping.
			double margin = step / 2.0;

			area.AxisY.CustomLabels.Clear();
			area.AxisY2.CustomLabels.Clear();

			// Labels run every 50 degrees from the minimum to the maximum inclusive. This assumes
			// both ends are on the 50-degree grid.
			for (double val = minVal; val <= maxVal; val += step)
			{
				area.AxisY.CustomLabels.Add(val - margin, val + margin, val.ToString("F0"),
					LabelRow.First, LabelMark.None, GridTick.All);

				area.AxisY2.CustomLabels.Add(val - margin, val + margin, val.ToString("F0"),
					LabelRow.First, LabelMark.None, GridTick.TickMark);
			}
		}
		#endregion

		#region UpdateFiringYAxis()
		/// <summary>
		/// Called only from the constructor, because the firing scale is fixed. Axis minimum and
		/// maximum are left at the designer's -200 and 1800, which pads 0 to 1600.
		/// </summary>
		private void UpdateFiringYAxis()
		{
			ChartArea area = m_chart.ChartAreas[Constants.ChartAreas.Firing];

			double minVal = FIRING_MIN;
			// 16 * 100 = 1600.
			double maxVal = FIRING_MAX * 100;
			// Four steps give five labels: 0, 400, 800, 1200 and 1600.
			double step = (maxVal / 4.0);
			double margin = step / 2.0;

			area.AxisY.CustomLabels.Clear();
			area.AxisY2.CustomLabels.Clear();

			for (double val = minVal; val <= maxVal; val += step)
			{
				// The same position gets two labels. At val = 800, the left label is 800 / 16 = 50
				// (% modulation) and the right label is 800 / 100 = 8 (boilers).
				double d1 = val / FIRING_MAX;
				double d2 = val / 100;

				area.AxisY.CustomLabels.Add(val - margin, val + margin, d1.ToString("F0"),
					LabelRow.First, LabelMark.None, GridTick.All);

				area.AxisY2.CustomLabels.Add(val - margin, val + margin, d2.ToString("F0"),
					LabelRow.First, LabelMark.None, GridTick.TickMark);
			}
		}
		#endregion

		#region Control Events

		#region OnClearButton_Click()...
		private void OnClearButton_Click(object sender, EventArgs e)
		{
			Clear();
		}
		#endregion

		#region OnStartStopButton_Click()
		private void OnStartStopButton_Click(object sender, EventArgs e)
		{
			// Flipped before UpdateInterface so the button text and the combo state show the new
			// state. Stopping keeps the plotted points.
			m_started = !m_started;
			UpdateInterface();

			// Interval and period are read from the combos only when starting. The combos are
			// disabled while running, so the values cannot change mid-run. Old points are cleared
			// so they do not mix with a different interval.
			if (m_started)
			{
				// Update interval and period...
				//
				TimeSpanNameValue tsnv = m_intervalComboBox.SelectedItem as TimeSpanNameValue;
				// The interval and period arrays are non-empty, so both combos hold a selection
				// here.
				m_sampleInterval = tsnv.Value;

				tsnv = m_periodComboBox.SelectedItem as TimeSpanNameValue;
				m_viewPeriod = tsnv.Value;

				// Clears after the new interval and period are read, so no points from an earlier
				// run remain.
				Clear();
			}
		}
		#endregion
		#endregion

		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;
		private Chart m_chart;
		private BorderPanel m_controlPanel;
		private System.Windows.Forms.Button m_clearButton;
		private System.Windows.Forms.ComboBox m_periodComboBox;
		private System.Windows.Forms.Label m_periodLabel;
		private System.Windows.Forms.ComboBox m_intervalComboBox;
		private System.Windows.Forms.Label m_intervalLabel;
		private System.Windows.Forms.Button m_startStopButton;
		private System.Windows.Forms.ImageList m_imageList;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The add order here fixes the indexes: area 0 is Temperature and area 1 is Firing; series
		/// 0 to 5 are Supply, Return, Header, Outside, Modulation and Firing. The temperature axis
		/// limits set here are replaced in the constructor by UpdateTemperaturesYAxis. Firing is a
		/// step line, so each boiler count holds until the next sample.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ChartArea chartArea1 = new ChartArea();
			ChartArea chartArea2 = new ChartArea();
			Legend legend1 = new Legend();
			Series series1 = new Series();
			Series series2 = new Series();
			Series series3 = new Series();
			Series series4 = new Series();
			Series series5 = new Series();
			Series series6 = new Series();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterForm_StripChart));
			this.m_chart = new Chart();
			this.m_controlPanel = new BorderPanel();
			this.m_startStopButton = new System.Windows.Forms.Button();
			this.m_imageList = new System.Windows.Forms.ImageList(this.components);
			this.m_clearButton = new System.Windows.Forms.Button();
			this.m_periodComboBox = new System.Windows.Forms.ComboBox();
			this.m_periodLabel = new System.Windows.Forms.Label();
			this.m_intervalComboBox = new System.Windows.Forms.ComboBox();
			this.m_intervalLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_chart)).BeginInit();
			this.m_controlPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// m_chart
			//
			this.m_chart.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
			this.m_chart.BackGradientType = Dundas.Charting.WinControl.GradientType.TopBottom;
			chartArea1.AlignWithChartArea = "Firing";
			chartArea1.AxisX.Enabled = AxisEnabled.True;
			chartArea1.AxisX.LabelsAutoFit = false;
			chartArea1.AxisX.LabelStyle.Enabled = false;
			chartArea1.AxisX.LabelStyle.Interval = 0;
			chartArea1.AxisX.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisX.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisX.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorGrid.Interval = 0;
			chartArea1.AxisX.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisX.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorTickMark.Enabled = false;
			chartArea1.AxisX.MajorTickMark.Interval = 0;
			chartArea1.AxisX.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisX.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisX.MajorTickMark.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisX.Margin = false;
			chartArea1.AxisX.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.AxisX2.Enabled = AxisEnabled.True;
			chartArea1.AxisX2.LabelsAutoFit = false;
			chartArea1.AxisX2.LabelStyle.Enabled = false;
			chartArea1.AxisX2.LabelStyle.Interval = 0;
			chartArea1.AxisX2.LabelStyle.IntervalOffset = 0;
			chartArea1.AxisX2.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisX2.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorGrid.Enabled = false;
			chartArea1.AxisX2.MajorGrid.Interval = 0;
			chartArea1.AxisX2.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisX2.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorTickMark.Enabled = false;
			chartArea1.AxisX2.MajorTickMark.Interval = 0;
			chartArea1.AxisX2.MajorTickMark.IntervalOffset = 0;
			chartArea1.AxisX2.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisX2.MajorTickMark.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisY.Enabled = AxisEnabled.True;
			chartArea1.AxisY.LabelsAutoFit = false;
			chartArea1.AxisY.LabelStyle.Interval = 50;
			chartArea1.AxisY.LabelStyle.IntervalOffset = 25;
			chartArea1.AxisY.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisY.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.Interval = 50;
			chartArea1.AxisY.MajorGrid.IntervalOffset = 25;
			chartArea1.AxisY.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorTickMark.Interval = 50;
			chartArea1.AxisY.MajorTickMark.IntervalOffset = 25;
			chartArea1.AxisY.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorTickMark.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisY.Maximum = 375;
			chartArea1.AxisY.Minimum = -75;
			chartArea1.AxisY.Title = "Temperature";
			chartArea1.AxisY.TitleFont = new System.Drawing.Font("Tahoma", 8F);
			chartArea1.AxisY2.Enabled = AxisEnabled.True;
			chartArea1.AxisY2.LabelsAutoFit = false;
			chartArea1.AxisY2.LabelStyle.Interval = 50;
			chartArea1.AxisY2.LabelStyle.IntervalOffset = 25;
			chartArea1.AxisY2.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisY2.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorGrid.Enabled = false;
			chartArea1.AxisY2.MajorGrid.Interval = 0;
			chartArea1.AxisY2.MajorGrid.IntervalOffset = 0;
			chartArea1.AxisY2.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorTickMark.Interval = 50;
			chartArea1.AxisY2.MajorTickMark.IntervalOffset = 25;
			chartArea1.AxisY2.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea1.AxisY2.MajorTickMark.IntervalType = DateTimeIntervalType.Auto;
			chartArea1.AxisY2.Maximum = 375;
			chartArea1.AxisY2.Minimum = -75;
			chartArea1.AxisY2.Title = "Temperature";
			chartArea1.AxisY2.TitleFont = new System.Drawing.Font("Tahoma", 8F);
			chartArea1.BackColor = System.Drawing.Color.PaleGoldenrod;
			chartArea1.BackGradientEndColor = System.Drawing.Color.Beige;
			chartArea1.BackGradientType = Dundas.Charting.WinControl.GradientType.DiagonalLeft;
			chartArea1.EquallySizedAxesFont = true;
			chartArea1.Name = "Temperature";
			chartArea1.Position.Auto = false;
			chartArea1.Position.Height = 55F;
			chartArea1.Position.Width = 68.89855F;
			chartArea1.Position.X = 3F;
			chartArea1.Position.Y = 3F;
			chartArea1.ShadowOffset = 5;
			chartArea2.AxisX.Enabled = AxisEnabled.True;
			chartArea2.AxisX.LabelsAutoFit = false;
			chartArea2.AxisX.LabelStyle.Format = "mm:ss";
			chartArea2.AxisX.LabelStyle.Interval = 0;
			chartArea2.AxisX.LabelStyle.IntervalOffset = 0;
			chartArea2.AxisX.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea2.AxisX.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
			chartArea2.AxisX.MajorGrid.Interval = 0;
			chartArea2.AxisX.MajorGrid.IntervalOffset = 0;
			chartArea2.AxisX.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea2.AxisX.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
			chartArea2.AxisX.MajorTickMark.Interval = 0;
			chartArea2.AxisX.MajorTickMark.IntervalOffset = 0;
			chartArea2.AxisX.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea2.AxisX.MajorTickMark.IntervalType = DateTimeIntervalType.Auto;
			chartArea2.AxisX.Margin = false;
			chartArea2.AxisX2.Enabled = AxisEnabled.True;
			chartArea2.AxisX2.LabelsAutoFit = false;
			chartArea2.AxisX2.LabelStyle.Enabled = false;
			chartArea2.AxisX2.LabelStyle.Interval = 0;
			chartArea2.AxisX2.LabelStyle.IntervalOffset = 0;
			chartArea2.AxisX2.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea2.AxisX2.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
			chartArea2.AxisX2.MajorGrid.Enabled = false;
			chartArea2.AxisX2.MajorGrid.Interval = 0;
			chartArea2.AxisX2.MajorGrid.IntervalOffset = 0;
			chartArea2.AxisX2.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea2.AxisX2.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
			chartArea2.AxisX2.MajorTickMark.Enabled = false;
			chartArea2.AxisX2.MajorTickMark.Interval = 0;
			chartArea2.AxisX2.MajorTickMark.IntervalOffset = 0;
			chartArea2.AxisX2.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea2.AxisX2.MajorTickMark.IntervalType = DateTimeIntervalType.Auto;
			chartArea2.AxisY.Enabled = AxisEnabled.True;
			chartArea2.AxisY.LabelsAutoFit = false;
			chartArea2.AxisY.LabelStyle.Interval = 400;
			chartArea2.AxisY.LabelStyle.IntervalOffset = 200;
			chartArea2.AxisY.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea2.AxisY.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
			chartArea2.AxisY.MajorGrid.Interval = 400;
			chartArea2.AxisY.MajorGrid.IntervalOffset = 200;
			chartArea2.AxisY.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea2.AxisY.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
			chartArea2.AxisY.MajorTickMark.Interval = 400;
			chartArea2.AxisY.MajorTickMark.IntervalOffset = 200;
			chartArea2.AxisY.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea2.AxisY.MajorTickMark.IntervalType = DateTimeIntervalType.Auto;
			chartArea2.AxisY.Maximum = 1800;
			chartArea2.AxisY.Minimum = -200;
			chartArea2.AxisY.Title = "Modulation (%)";
			chartArea2.AxisY.TitleFont = new System.Drawing.Font("Tahoma", 8F);
			chartArea2.AxisY2.Enabled = AxisEnabled.True;
			chartArea2.AxisY2.LabelsAutoFit = false;
			chartArea2.AxisY2.LabelStyle.Interval = 400;
			chartArea2.AxisY2.LabelStyle.IntervalOffset = 200;
			chartArea2.AxisY2.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea2.AxisY2.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
			chartArea2.AxisY2.MajorGrid.Enabled = false;
			chartArea2.AxisY2.MajorGrid.Interval = 0;
			chartArea2.AxisY2.MajorGrid.IntervalOffset = 0;
			chartArea2.AxisY2.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea2.AxisY2.MajorGrid.IntervalType = DateTimeIntervalType.Auto;
			chartArea2.AxisY2.MajorTickMark.Interval = 400;
			chartArea2.AxisY2.MajorTickMark.IntervalOffset = 200;
			chartArea2.AxisY2.MajorTickMark.IntervalOffsetType = DateTimeIntervalType.Auto;
			chartArea2.AxisY2.MajorTickMark.IntervalType = DateTimeIntervalType.Auto;
			chartArea2.AxisY2.Maximum = 1800;
			chartArea2.AxisY2.Minimum = -200;
			chartArea2.AxisY2.Title = "Boilers Firing";
			chartArea2.AxisY2.TitleFont = new System.Drawing.Font("Tahoma", 8F);
			chartArea2.BackColor = System.Drawing.Color.PaleGoldenrod;
			chartArea2.BackGradientEndColor = System.Drawing.Color.Beige;
			chartArea2.BackGradientType = Dundas.Charting.WinControl.GradientType.DiagonalLeft;
			chartArea2.EquallySizedAxesFont = true;
			chartArea2.Name = "Firing";
			chartArea2.Position.Auto = false;
			chartArea2.Position.Height = 38F;
			chartArea2.Position.Width = 68.89855F;
			chartArea2.Position.X = 3F;
			chartArea2.Position.Y = 61F;
			chartArea2.ShadowOffset = 5;
			this.m_chart.ChartAreas.Add(chartArea1);
			this.m_chart.ChartAreas.Add(chartArea2);
			this.m_chart.Dock = System.Windows.Forms.DockStyle.Fill;
			legend1.AutoFitText = false;
			legend1.BackColor = System.Drawing.Color.WhiteSmoke;
			legend1.BackGradientType = Dundas.Charting.WinControl.GradientType.DiagonalLeft;
			legend1.BorderColor = System.Drawing.Color.Black;
			legend1.Name = "Default";
			legend1.Position.Auto = false;
			legend1.Position.Height = 32F;
			legend1.Position.Width = 22.10145F;
			legend1.Position.X = 74.89855F;
			legend1.Position.Y = 3F;
			legend1.ShadowOffset = 5;
			this.m_chart.Legends.Add(legend1);
			this.m_chart.Location = new System.Drawing.Point(0, 36);
			this.m_chart.Name = "m_chart";
			this.m_chart.Palette = ChartColorPalette.Dundas;
			this.m_chart.PaletteCustomColors = new System.Drawing.Color[] {
				System.Drawing.Color.Firebrick,
				System.Drawing.Color.RoyalBlue,
				System.Drawing.Color.ForestGreen,
				System.Drawing.Color.OrangeRed,
				System.Drawing.Color.MediumVioletRed,
				System.Drawing.Color.Gray,
				System.Drawing.Color.Sienna,
				System.Drawing.Color.SteelBlue};
			series1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			series1.BorderWidth = 2;
			series1.ChartArea = "Temperature";
			series1.ChartType = "Line";
			series1.Name = "Supply Temp";
			series1.XValueType = ChartValueTypes.DateTime;
			series2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			series2.BorderWidth = 2;
			series2.ChartArea = "Temperature";
			series2.ChartType = "Line";
			series2.Name = "Return Temp";
			series2.XValueType = ChartValueTypes.DateTime;
			series3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			series3.BorderWidth = 2;
			series3.ChartArea = "Temperature";
			series3.ChartType = "Line";
			series3.Name = "Header Temp";
			series3.XValueType = ChartValueTypes.DateTime;
			series4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			series4.BorderWidth = 2;
			series4.ChartArea = "Temperature";
			series4.ChartType = "Line";
			series4.Name = "Outside Temp";
			series4.XValueType = ChartValueTypes.DateTime;
			series5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			series5.BorderWidth = 2;
			series5.ChartArea = "Firing";
			series5.ChartType = "Line";
			series5.LegendText = "Modulation (%)";
			series5.Name = "Modulation";
			series5.XValueType = ChartValueTypes.DateTime;
			series6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			series6.BorderWidth = 2;
			series6.ChartArea = "Firing";
			series6.ChartType = "StepLine";
			series6.LegendText = "Boilers Firing";
			series6.Name = "Firing";
			series6.XValueType = ChartValueTypes.DateTime;
			this.m_chart.Series.Add(series1);
			this.m_chart.Series.Add(series2);
			this.m_chart.Series.Add(series3);
			this.m_chart.Series.Add(series4);
			this.m_chart.Series.Add(series5);
			this.m_chart.Series.Add(series6);
			this.m_chart.Size = new System.Drawing.Size(553, 302);
			this.m_chart.TabIndex = 1;
			this.m_chart.Tag = "";
			//
			// m_controlPanel
			//
			this.m_controlPanel.BackColor = System.Drawing.Color.Transparent;
			this.m_controlPanel.BottomBorderColor = System.Drawing.SystemColors.GrayText;
			this.m_controlPanel.BottomBorderWidth = 1;
			this.m_controlPanel.Controls.Add(this.m_startStopButton);
			this.m_controlPanel.Controls.Add(this.m_clearButton);
			this.m_controlPanel.Controls.Add(this.m_periodComboBox);
			this.m_controlPanel.Controls.Add(this.m_periodLabel);
			this.m_controlPanel.Controls.Add(this.m_intervalComboBox);
			this.m_controlPanel.Controls.Add(this.m_intervalLabel);
			this.m_controlPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_controlPanel.LeftBorderColor = System.Drawing.SystemColors.WindowFrame;
			this.m_controlPanel.Location = new System.Drawing.Point(0, 0);
			this.m_controlPanel.Name = "m_controlPanel";
			this.m_controlPanel.RightBorderColor = System.Drawing.SystemColors.WindowFrame;
			this.m_controlPanel.Size = new System.Drawing.Size(553, 36);
			this.m_controlPanel.TabIndex = 0;
			this.m_controlPanel.TopBorderColor = System.Drawing.SystemColors.WindowFrame;
			//
			// m_startStopButton
			//
			this.m_startStopButton.ImageIndex = 0;
			this.m_startStopButton.ImageList = this.m_imageList;
			this.m_startStopButton.Location = new System.Drawing.Point(369, 6);
			this.m_startStopButton.Name = "m_startStopButton";
			this.m_startStopButton.Size = new System.Drawing.Size(62, 25);
			this.m_startStopButton.TabIndex = 4;
			this.m_startStopButton.Text = "Start";
			this.m_startStopButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_startStopButton.UseVisualStyleBackColor = true;
			this.m_startStopButton.Click += new System.EventHandler(this.OnStartStopButton_Click);
			//
			// m_imageList
			//
			this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
			this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.m_imageList.Images.SetKeyName(0, "stop.gif");
			this.m_imageList.Images.SetKeyName(1, "start.gif");
			this.m_imageList.Images.SetKeyName(2, "erase.gif");
			this.m_imageList.Images.SetKeyName(3, "undo.gif");
			//
			// m_clearButton
			//
			this.m_clearButton.ImageIndex = 2;
			this.m_clearButton.ImageList = this.m_imageList;
			this.m_clearButton.Location = new System.Drawing.Point(440, 6);
			this.m_clearButton.Name = "m_clearButton";
			this.m_clearButton.Size = new System.Drawing.Size(62, 25);
			this.m_clearButton.TabIndex = 5;
			this.m_clearButton.Text = "Clear";
			this.m_clearButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_clearButton.UseVisualStyleBackColor = true;
			this.m_clearButton.Click += new System.EventHandler(this.OnClearButton_Click);
			//
			// m_periodComboBox
			//
			this.m_periodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_periodComboBox.FormattingEnabled = true;
			this.m_periodComboBox.Location = new System.Drawing.Point(265, 8);
			this.m_periodComboBox.Name = "m_periodComboBox";
			this.m_periodComboBox.Size = new System.Drawing.Size(90, 21);
			this.m_periodComboBox.TabIndex = 3;
			//
			// m_periodLabel
			//
			this.m_periodLabel.AutoSize = true;
			this.m_periodLabel.Location = new System.Drawing.Point(195, 12);
			this.m_periodLabel.Name = "m_periodLabel";
			this.m_periodLabel.Size = new System.Drawing.Size(66, 13);
			this.m_periodLabel.TabIndex = 2;
			this.m_periodLabel.Text = "View Period:";
			this.m_periodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// m_intervalComboBox
			//
			this.m_intervalComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_intervalComboBox.FormattingEnabled = true;
			this.m_intervalComboBox.Location = new System.Drawing.Point(90, 8);
			this.m_intervalComboBox.Name = "m_intervalComboBox";
			this.m_intervalComboBox.Size = new System.Drawing.Size(90, 21);
			this.m_intervalComboBox.TabIndex = 1;
			//
			// m_intervalLabel
			//
			this.m_intervalLabel.AutoSize = true;
			this.m_intervalLabel.Location = new System.Drawing.Point(3, 12);
			this.m_intervalLabel.Name = "m_intervalLabel";
			this.m_intervalLabel.Size = new System.Drawing.Size(83, 13);
			this.m_intervalLabel.TabIndex = 0;
			this.m_intervalLabel.Text = "Sample Interval:";
			this.m_intervalLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// MasterForm_StripChart
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_chart);
			this.Controls.Add(this.m_controlPanel);
			this.Name = "MasterMonitorForm_StripChart";
			this.Size = new System.Drawing.Size(553, 338);
			((System.ComponentModel.ISupportInitialize)(this.m_chart)).EndInit();
			this.m_controlPanel.ResumeLayout(false);
			this.m_controlPanel.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
