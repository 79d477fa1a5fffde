/*
 * Samples one boiler member's supply temperature, return temperature and modulation from a data
 * channel and plots them against wall-clock time in two stacked chart areas. The Start/Stop button
 * toggles sampling. On start it copies the chosen sample interval and view period from the combo
 * boxes and clears the chart. Each UpdateDisplay call is throttled by the sample interval, appends
 * one point per series, drops points that have scrolled out of the view window, and rebuilds the
 * time labels. Temperatures are stored in the current display unit, so a unit change rescales
 * existing points and the Y-axis range. All sampling state is touched under m_updateLock inside
 * UpdateDisplay.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Dundas.Charting.WinControl;
using LORRIRIA.Enums;
using LORRIRIA.Modbus;

namespace LORRIRIA.MelveNix.PELTARIA
{
    partial class MemberForm_StripChart : MelveNixFormUserControl
    {
        #region Constants

        /// <summary>
        /// The ChartAreas and Series indexes must match the order in which InitializeComponent adds
        /// the areas (Temperatures, then Firing) and the series (Supply, Return, Modulation).
        /// </summary>
        static class Constants
        {
            //---------------------------------------------------------
            // Temperatures
            //---------------------------------------------------------
            public const double DefaultMinTemperature = 50;
            /// <summary>
            /// Starting temperature range, also restored by Clear; it is widened as samples fall
            /// outside it.
            /// </summary>
            public const double DefaultMaxTemperature = 250;
            /// <summary>
            /// Pads the axis on both sides of the labelled range: for 50..250 the axis runs from 40
            /// to 260, so extreme readings do not sit on the plot border.
            /// </summary>
            public const double TemperatureMargin = 10;
            /// <summary>
            /// Step between temperature labels and the granularity the range is snapped to.
            /// </summary>
            public const double TemperatureInterval = 50;
            /// <summary>
            /// Unit in which the Limits sensor temperatures are expressed, and the fallback display
            /// unit when no units list is available.
            /// </summary>
            public static Units DesignTemperature = Units.DegreesFahrenheit;

            public static class ChartAreas
            {
                public const Int32 Temperature = 0;
                public const Int32 Firing = 1;
            }

            public static class Series
            {
                public const Int32 Supply = 0;
                public const Int32 Return = 1;
                public const Int32 Modulation = 2;
            }

            /// <summary>
            /// Modulation labels are drawn in quarter steps across this range: 0, 25, 50, 75, 100.
            /// </summary>
            public const Double MinModulation = 0;
            public const Double MaxModulation = 100;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Defaults only; starting the chart overwrites both from the combo box selections.
        /// </summary>
        TimeSpan m_sampleInterval = new TimeSpan(0, 0, 1);
        TimeSpan m_viewPeriod = new TimeSpan(0, 1, 0);

        /// <summary>
        /// Current labelled temperature range, in m_tempUnits.
        /// </summary>
        Double m_minTemperature = Constants.DefaultMinTemperature;
        Double m_maxTemperature = Constants.DefaultMaxTemperature;

        /// <summary>
        /// Unit that every plotted temperature point is currently stored in; UpdateDisplayUnits
        /// converts points from this value when it changes.
        /// </summary>
        Units m_tempUnits = Constants.DesignTemperature;

        /// <summary>
        /// Values in seconds, used to build the sample interval choices.
        /// </summary>
        readonly Int32[] SampleIntervals = new Int32[] { 1, 5, 10, 15, 30, 60, };
        /// <summary>
        /// Values are used as minutes, since PopulatePeriodComboBox passes them as the minutes
        /// argument of TimeSpan.
        /// </summary>
        readonly Int32[] ViewPeriods = new Int32[] { 5, 10, 15, 30, 60, };

        /// <summary>
        /// While false, UpdateDisplay ignores every call and the combo boxes stay editable.
        /// </summary>
        Boolean m_started;

        /// <summary>
        /// Set one interval in the past by the constructor so the first sample after start is not
        /// throttled.
        /// </summary>
        DateTime m_lastUpdateTime;

        /// <summary>
        /// Edges of the visible time window, recomputed on each accepted sample and used by
        /// UpdateXAxis.
        /// </summary>
        DateTime m_minDateTime;
        DateTime m_maxDateTime;

        /// <summary>
        /// Serializes UpdateDisplay calls so throttling, point appends and trimming are not
        /// interleaved.
        /// </summary>
        Object m_updateLock = new Object();

        #endregion

        #region Construction

        /// <summary>
        /// InitializeComponent must run first because every later step touches the designer-created
        /// controls and chart areas.
        /// </summary>
        public MemberForm_StripChart()
        {
            InitializeComponent();

            m_maxDateTime = System.DateTime.Now;
            m_minDateTime = m_maxDateTime.Subtract(m_viewPeriod);
            m_lastUpdateTime = System.DateTime.Now.Subtract(m_sampleInterval);

            // Each combo box selects its first entry, giving 1 second and 5 minutes as the initial
            // choices.
            PopulateInvervalComboBox();
            PopulatePeriodComboBox();

            UpdateInterface();

            // Replaces the designer's fixed -75..375 temperature scale with custom labels for the
            // default range.
            UpdateTemperaturesYAxis();
            UpdateFiringYAxis();
        }

        #endregion

        #region Overridden Members

        /// <summary>
        /// Both unit notifications force a full refresh, even when the temperature unit itself is
        /// unchanged.
        /// </summary>
        protected override void OnDisplayUnitsChanged(UnitsCategory category, Units units)
        {
            base.OnDisplayUnitsChanged(category, units);

            UpdateDisplayUnits(true);
        }

        protected override void OnDisplayUnitsListChanged()
        {
            base.OnDisplayUnitsListChanged();

            UpdateDisplayUnits(true);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Picks the largest unit with at least one whole count and pluralizes when the count is 2
        /// or more. For example, 5 s gives "5 seconds", 60 s gives "1 minute" and 60 min gives "1
        /// hour"; the unit word is the lowercased enum member name.
        /// </summary>
        private string GetTimeSpanLabel(TimeSpan span)
        {
            Double number = 0;
            DateTimeUnits units = DateTimeUnits.Second;

            if (span.TotalDays >= 1)
            {
                number = span.TotalDays;
                units = DateTimeUnits.Day;
            }
            else if (span.TotalHours >= 1)
            {
                number = span.TotalHours;
                units = DateTimeUnits.Hour;
            }
            else if (span.TotalMinutes >= 1)
            {
                number = span.TotalMinutes;
                units = DateTimeUnits.Minute;
            }
            else
            {
                number = span.TotalSeconds;
                units = DateTimeUnits.Second;
            }

            String s = number >= 2 ? "s" : "";

            return String.Format("{0:F0} {1}{2}", number, units.ToString().ToLower(), s);
        }

        /// <summary>
        /// Fills the view-period list from ViewPeriods as minutes, so the choices run from "5
        /// minutes" to "1 hour".
        /// </summary>
        private void PopulatePeriodComboBox()
        {
            m_periodComboBox.Items.Clear();

            foreach (Int32 seconds in ViewPeriods)
            {
                TimeSpan span = new TimeSpan(0, seconds, 0);
                m_periodComboBox.Items.Add(new TimeSpanNameValue(GetTimeSpanLabel(span), span));
            }

            m_periodComboBox.DisplayMember = "Name";
            m_periodComboBox.ValueMember = "Value";

            if (m_periodComboBox.Items.Count > 0)
            {
                m_periodComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills the sample-interval list from SampleIntervals, giving choices from "1 second" to
        /// "1 minute".
        /// </summary>
        private void PopulateInvervalComboBox()
        {
            m_intervalComboBox.Items.Clear();

            foreach (Int32 seconds in SampleIntervals)
            {
                TimeSpan span = new TimeSpan(0, 0, seconds);
                m_intervalComboBox.Items.Add(new TimeSpanNameValue(GetTimeSpanLabel(span), span));
            }

            m_intervalComboBox.DisplayMember = "Name";
            m_intervalComboBox.ValueMember = "Value";

            if (m_intervalComboBox.Items.Count > 0)
            {
                m_intervalComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Image 0 is the stop icon and 1 the start icon, so the button shows the action it will
        /// perform. The combo boxes are locked while running because their values are read only at
        /// start.
        /// </summary>
        private void UpdateInterface()
        {
            m_startStopButton.Text = m_started ? "Stop" : "Start";
            m_startStopButton.ImageIndex = m_started ? 0 : 1;
            m_intervalComboBox.Enabled = !m_started;
            m_periodComboBox.Enabled = !m_started;
        }

        /// <summary>
        /// Sizes every chart area so the gap to the legend equals its left offset. With the legend
        /// at X 75.62 and an area at X 3, the width becomes 69.62, leaving 3 on each side.
        /// </summary>
        private void OnUserControl_Resize(object sender, EventArgs e)
        {
            Legend legend = m_chart.Legends[0];

            foreach (ChartArea area in m_chart.ChartAreas)
            {
                area.Position.Width = legend.Position.X - (2.0f * area.Position.X);
            }
        }

        /// <summary>
        /// The flag is flipped before UpdateInterface so the button and combo boxes reflect the new
        /// state. Stopping keeps the plotted points on screen.
        /// </summary>
        private void OnStartStopButton_Click(object sender, EventArgs e)
        {
            m_started = !m_started;
            UpdateInterface();

            if (m_started)
            {
                // Both combo boxes are drop-down lists populated with their first item selected,
                // so a selection exists here.
                TimeSpanNameValue item = m_intervalComboBox.SelectedItem as TimeSpanNameValue;
                m_sampleInterval = item.Value;
                item = m_periodComboBox.SelectedItem as TimeSpanNameValue;
                m_viewPeriod = item.Value;

                Clear();
            }
        }

        private void OnClearButton_Click(object sender, EventArgs e)
        {
            Clear();
        }

        //---------------------------------------------------------
        // Temperature Methods
        //---------------------------------------------------------

        private void UpdateTemperaturesYAxis()
        {
            // Sets both temperature Y axes to the range plus the margin, then places one label per
            // interval from min to max, each spanning half an interval on either side. For 50..250
            // this gives labels 50, 100, 150, 200 and 250. The left axis draws grid lines and
            // ticks; the right axis draws ticks only.
            ChartArea chartArea = m_chart.ChartAreas[Constants.ChartAreas.Temperature];

            chartArea.AxisY.Minimum = m_minTemperature - Constants.TemperatureMargin;
            chartArea.AxisY.Maximum = m_maxTemperature + Constants.TemperatureMargin;
            chartArea.AxisY2.Minimum = m_minTemperature - Constants.TemperatureMargin;
            chartArea.AxisY2.Maximum = m_maxTemperature + Constants.TemperatureMargin;

            {
                Double min_temp = m_minTemperature;
                Double max_temp = m_maxTemperature;

                Double diff = Constants.TemperatureInterval;
                Double half = diff / 2;

                chartArea.AxisY.CustomLabels.Clear();
                chartArea.AxisY2.CustomLabels.Clear();

                for (Double value = min_temp; value <= max_temp; value += diff)
                {
                    chartArea.AxisY.CustomLabels.Add(value - half, value + half, value.ToString("F0"), LabelRow.First, LabelMark.None, GridTick.All);
                    chartArea.AxisY2.CustomLabels.Add(value - half, value + half, value.ToString("F0"), LabelRow.First, LabelMark.None, GridTick.TickMark);
                }
            }
        }

        /// <summary>
        /// Resets to the design unit, so a missing units list falls back to it.
        /// </summary>
        private void InitializeDisplayUnits()
        {
            m_tempUnits = Constants.DesignTemperature;
        }

        /// <summary>
        /// Refreshes only when the temperature unit actually changed.
        /// </summary>
        private void UpdateDisplayUnits()
        {
            UpdateDisplayUnits(false);
        }

        private void UpdateDisplayUnits(Boolean forceUpdate)
        {
            // The previous unit is kept so existing points can be converted from it below.
            Units prevTempUnits = m_tempUnits;
            InitializeDisplayUnits();

            MelveNixUnitsList units = DisplayUnitsList;
            if (units != null)
            {
                m_tempUnits = units[UnitsCategory.Temperature];
            }

            if (forceUpdate || (prevTempUnits != m_tempUnits))
            {
                // update the min and max temperatures to the new units
                Double min_temp = UnitsTool.Convert(Limits.Display.MinSensorTempF, Constants.DesignTemperature, m_tempUnits);
                // Recomputes the range from the sensor limits, discarding any widening done by
                // samples.
                Double max_temp = UnitsTool.Convert(Limits.Display.MaxSensorTempF, Constants.DesignTemperature, m_tempUnits);

                // round to nearest intervals
                min_temp = MathTool.RoundDownToInterval(min_temp, Constants.TemperatureInterval);
                // Snapped to the label interval, then rounded to whole numbers so the labels print
                // cleanly.
                max_temp = MathTool.RoundUpToInterval(max_temp, Constants.TemperatureInterval);

                // round to no decimals
                min_temp = Math.Round(min_temp, 0);
                max_temp = Math.Round(max_temp, 0);

                m_minTemperature = min_temp;
                m_maxTemperature = max_temp;

                UpdateTemperaturesYAxis();

                // update unit abbreviations
                String abbrev = UnitsTool.GetAbbreviation(m_tempUnits);
                ChartArea chartArea = m_chart.ChartAreas[Constants.ChartAreas.Temperature];
                // The title combines the chart area name with the unit abbreviation, replacing the
                // designer's static title.
                chartArea.AxisY.Title = String.Format("{0} ({1})", chartArea.Name, abbrev);
                chartArea.AxisY2.Title = String.Format("{0} ({1})", chartArea.Name, abbrev);

                // update data values to new units
                foreach (Series series in m_chart.Series)
                {
                    // Only series in the temperature area hold temperatures; the modulation series
                    // is left untouched.
                    if (series.ChartArea == chartArea.Name)
                    {
                        foreach (DataPoint point in series.Points)
                        {
                            point.YValues[0] = UnitsTool.Convert(point.YValues[0], prevTempUnits, m_tempUnits);
                        }

                        series.LegendText = String.Format("{0} ({1})", series.Name, abbrev);
                    }
                }
            }
        }

        /// <summary>
        /// Performs the same conversion AddTemperature applies before plotting.
        /// </summary>
        public double GetDisplayTemp(ModbusDataPoint pt)
        {
            return UnitsTool.Convert(pt.AsDouble, pt.Units, m_tempUnits);
        }

        /// <summary>
        /// Stores the reading in the current display unit, which keeps the later point conversion
        /// in UpdateDisplayUnits consistent. The range only grows here; labels are rebuilt only
        /// when it changes, and it shrinks back only on Clear or a unit refresh.
        /// </summary>
        private void AddTemperature(Series series, DateTime time, ModbusDataPoint pt)
        {
            Boolean tempRangeChange = false;

            // convert to display units
            Double temp = UnitsTool.Convert(pt.AsDouble, pt.Units, m_tempUnits);

            if (temp > m_maxTemperature)
            {
                m_maxTemperature = MathTool.RoundUpToInterval(temp, Constants.TemperatureInterval);
                tempRangeChange = true;
            }

            if (temp < m_minTemperature)
            {
                m_minTemperature = MathTool.RoundDownToInterval(temp, Constants.TemperatureInterval);
                tempRangeChange = true;
            }

            if (tempRangeChange)
            {
                UpdateTemperaturesYAxis();
            }

            series.Points.AddXY(time, temp);
        }

        //---------------------------------------------------------
        // Firing Methods
        //---------------------------------------------------------

        private void UpdateFiringYAxis()
        {
            // With the 0..100 range the step is 25 and each label spans ±12.5 around its value;
            // the right axis again shows ticks only.
            ChartArea chartArea = m_chart.ChartAreas[Constants.ChartAreas.Firing];

            Double min_val = Constants.MinModulation;
            Double max_val = Constants.MaxModulation;
            Double diff = (max_val - min_val) / 4;
            Double half = diff / 2;

            chartArea.AxisY.CustomLabels.Clear();
            chartArea.AxisY2.CustomLabels.Clear();

            for (Double value = min_val; value <= max_val; value += diff)
            {
                chartArea.AxisY.CustomLabels.Add(value - half, value + half, value.ToString("F0"), LabelRow.First, LabelMark.None, GridTick.All);
                chartArea.AxisY2.CustomLabels.Add(value - half, value + half, value.ToString("F0"), LabelRow.First, LabelMark.None, GridTick.TickMark);
            }
        }

        //---------------------------------------------------------
        // Chart Methods
        //---------------------------------------------------------

        private string GetXAxisLabel(DateTime dt)
        {
            // Puts the 24-hour time and the date on either side of a backslash-n sequence in the
            // label text.
            return String.Format("{0}\\n{1}", dt.ToString("H:mm:ss"), dt.ToString("M/dd/yyyy"));
        }

        /// <summary>
        /// Axis values are OLE Automation dates, that is, days as a double. The window is split
        /// into quarters: the Firing area gets text labels at the two ends and the three interior
        /// points, while the Temperature area gets empty labels at the interior points only,
        /// producing matching vertical grid lines without text. A 5-minute window puts labels every
        /// 75 seconds.
        /// </summary>
        private void UpdateXAxis()
        {
            Double min_x = m_minDateTime.ToOADate();
            Double max_x = m_maxDateTime.ToOADate();

            for (Int32 i = 0; i < m_chart.ChartAreas.Count; ++i)
            {
                ChartArea chartArea = m_chart.ChartAreas[i];

                chartArea.AxisX.Minimum = min_x;
                chartArea.AxisX.Maximum = max_x;

                Double diff = (max_x - min_x) / 4;
                Double half = diff / 2;

                chartArea.AxisX.CustomLabels.Clear();

                if (i == Constants.ChartAreas.Firing)
                {
                    chartArea.AxisX.CustomLabels.Add(min_x - half, min_x + half, GetXAxisLabel(m_minDateTime));
                }

                for (Int32 j = 1; j <= 3; ++j)
                {
                    Double time = min_x + (j * diff);
                    DateTime dt = DateTime.FromOADate(time);

                    if (i == Constants.ChartAreas.Firing)
                    {
                        chartArea.AxisX.CustomLabels.Add(time - half, time + half, GetXAxisLabel(dt), LabelRow.First, LabelMark.None, GridTick.All);
                    }
                    else
                    {
                        chartArea.AxisX.CustomLabels.Add(time - half, time + half, "", LabelRow.First, LabelMark.None, GridTick.Gridline);
                    }
                }

                if (i == Constants.ChartAreas.Firing)
                {
                    chartArea.AxisX.CustomLabels.Add(max_x - half, max_x + half, GetXAxisLabel(m_maxDateTime));
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Leaves the time window and the throttle timestamp unchanged, so the next sample is
        /// accepted only once the sample interval has elapsed.
        /// </summary>
        public void Clear()
        {
            foreach (Series series in m_chart.Series)
            {
                series.Points.Clear();
            }

            m_minTemperature = Constants.DefaultMinTemperature;
            m_maxTemperature = Constants.DefaultMaxTemperature;

            m_chart.ResetAutoValues();
            m_chart.Invalidate();
        }

        /// <summary>
        /// Does nothing without a data channel or while stopped.
        /// </summary>
        public void UpdateDisplay(Byte member)
        {
            MelveNixDataChannel dc = DataChannel;
            if (dc == null)
            {
                return;
            }

            lock (m_updateLock)
            {
                if (!m_started)
                {
                    return;
                }

                // determine whether enough time has passed to update the graphs
                if (m_lastUpdateTime.Add(m_sampleInterval) > DateTime.Now)
                {
                    return;
                }

                DateTime updateTime = DateTime.Now;
                m_maxDateTime = updateTime;
                m_minDateTime = m_maxDateTime.Subtract(m_viewPeriod);
                Double minTime = m_minDateTime.ToOADate();

                // create data point keys for this member
                String supplyTempKey = MelveNixDataPointInfoList.BoilerNSupplyTemp(member);
                String returnTempKey = MelveNixDataPointInfoList.BoilerNReturnTemp(member);
                String status1Key = MelveNixDataPointInfoList.BoilerNStatus1(member);
                String status2Key = MelveNixDataPointInfoList.BoilerNStatus2(member);

                // Each status word is read as a 16-bit register and tested bit by bit below.
                Bits status1 = new Bits(0UL);
                Bits status2 = new Bits(0UL);

                status1.Value = dc[status1Key].AsUInt16;
                status2.Value = dc[status2Key].AsUInt16;

                // update temperature series points
                AddTemperature(m_chart.Series[Constants.Series.Supply], updateTime, dc[supplyTempKey]);
                AddTemperature(m_chart.Series[Constants.Series.Return], updateTime, dc[returnTempKey]);

                // determine whether the supply and return data should be displayed
                m_chart.Series[Constants.Series.Supply].Enabled = !status1[BoilerStatus1Bit.SupplySensorNA];
                m_chart.Series[Constants.Series.Return].Enabled = !status1[BoilerStatus1Bit.ReturnSensorNA];

                // update modulation series point
                Double modulation = dc["Modulation"].AsDouble;
                if (!status2[BoilerStatus2Bit.Running])
                {
                    // if the boiler is off, set the modulation to zero
                    modulation = 0;
                }

                m_chart.Series[Constants.Series.Modulation].Points.AddXY(updateTime, modulation);

                foreach (Series series in m_chart.Series)
                {
                    // remove older data points
                    while (series.Points.Count > 1)
                    {
                        // stop checking when first is in graph's domain
                        if (series.Points[1].XValue >= minTime)
                        {
                            break;
                        }

                        series.Points.RemoveAt(0);
                    }
                }

                UpdateXAxis();

                m_chart.ResetAutoValues();
                m_chart.Invalidate();
                // The timestamp is stored last, so an early return never advances the throttle.
                m_lastUpdateTime = updateTime;
            }
        }

        #endregion

        #region Nested Class TimeSpanNameValue

        /// <summary>
        /// Combo box item whose Name is displayed and whose Value is read when sampling starts.
        /// </summary>
        private class TimeSpanNameValue : NameValue<TimeSpan>
        {
            public TimeSpanNameValue(String name, TimeSpan value)
                : base(name, value)
            {
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The setter redraws labels from the stored window edges. Starting the chart overwrites
        /// this value from the interval combo box.
        /// </summary>
        public TimeSpan SampleInterval
        {
            get { return m_sampleInterval; }
            set
            {
                m_sampleInterval = value;
                UpdateXAxis();
            }
        }

        /// <summary>
        /// UpdateXAxis uses m_minDateTime and m_maxDateTime, so a new period changes the window
        /// only at the next accepted UpdateDisplay; starting the chart overwrites it from the
        /// period combo box.
        /// </summary>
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
    }
}
