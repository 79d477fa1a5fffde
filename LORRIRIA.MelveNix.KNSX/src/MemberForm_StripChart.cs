using System;
using System.Windows.Forms;
using LORRIRIA.Controls;
using LORRIRIA.Modbus;
using LORRIRIA.Enums;
using LORRIRIA;
using Dundas.Charting.WinControl;
using DKC = Dundas.Charting.WinControl;

namespace LORRIRIA.MelveNix.KNSX
{
    /// <summary>
    /// Displays a strip chart of the data for a boiler member from its MelveNix data channel.
    /// </summary>
    internal partial class MemberForm_StripChart : MelveNixFormUserControl
    {
        #region Fields

        DateTime m_lastUpdateTime;
        DateTime m_minDateTime;
        DateTime m_maxDateTime;

        bool m_started = false;
        TimeSpan m_sampleInterval = new TimeSpan(0, 0, 1);
        TimeSpan m_viewPeriod = new TimeSpan(0, 1, 0);

        double m_minTemperature = Constants.DefaultMinTemperature;
        double m_maxTemperature = Constants.DefaultMaxTemperature;

        Units m_tempUnits = Constants.DesignTemperature;

        object m_updateLock = new object();

        /// <summary>
        /// The sample intervals are in seconds and the view periods in minutes. Index 0 of each
        /// list is selected by default.
        /// </summary>
        readonly int[] SampleIntervals = new int[] { 1, 5, 10, 15, 30, 60 };  // seconds
        readonly int[] ViewPeriods = new int[] { 5, 10, 15, 30, 60 };  // minutes

        /// <summary>
        /// Indexes into m_imageList, in its SetKeyName order (stop.gif, start.gif).
        /// </summary>
        enum Images { Stop = 0, Start = 1 }
        
        #endregion
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MemberForm_StripChart()
        {
            InitializeComponent();

            m_maxDateTime = DateTime.Now;
            m_minDateTime = m_maxDateTime.Subtract(m_viewPeriod);

            // Backdating by one sample interval makes the first UpdateDisplay after Start pass the
            // interval check at once instead of waiting a full interval.
            m_lastUpdateTime = DateTime.Now.Subtract(m_sampleInterval);

            PopulateInvervalComboBox();
            PopulatePeriodComboBox();

            UpdateInterface();
            UpdateTemperaturesYAxis();
            UpdateFiringYAxis();
        }
        #endregion
        #region Callbacks

        /// <summary>
        /// Callback for the clear button click event.
        /// Clears the chart.
        /// </summary>
        private void OnClearButton_Click(object sender, EventArgs e)
        {
            Clear();
        }

        /// <summary>
        /// Callback for the start stop button click event.
        /// Starts or stops the chart updates.
        /// </summary>
        private void OnStartStopButton_Click(object sender, EventArgs e)
        {
            // The state is toggled first so that UpdateInterface shows the new Start or Stop
            // state.
            m_started = !m_started;
            UpdateInterface();

            // The settings are read only when the chart starts. The combo boxes are disabled while
            // it runs, so these values stay fixed for the whole run.
            if (m_started)
            {
                TimeSpanNameValue sampleInterval = m_intervalComboBox.SelectedItem as TimeSpanNameValue;
                this.m_sampleInterval = sampleInterval.Value;

                TimeSpanNameValue viewPeriod = m_periodComboBox.SelectedItem as TimeSpanNameValue;
                this.m_viewPeriod = viewPeriod.Value;

                // Starting always begins from an empty chart with the default temperature range.
                Clear();
            }
        }

        /// <summary>
        /// Callback for the user control resized event.
        /// Resizes the chart areas to align between the colored title and the legend.
        /// </summary>
        void OnUserControl_Resize(object sender, EventArgs e)
        {
            Dundas.Charting.WinControl.Legend legend = m_chart.Legends[0];

            foreach (ChartArea area in m_chart.ChartAreas)
            {
                // The width is the legend's left edge minus twice the area's left offset, which
                // leaves the same gap on both sides of each area. Example: with the legend at
                // 75.62 and the area at X = 3, the width is 69.62.
                area.Position.Width = legend.Position.X - (2 * area.Position.X);
            }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Adds a new Temperature Series point with the specified timestamp and data channel point.
        /// Adjusts the strip chart's temperature range to contain the new point.
        /// </summary>
        /// <param name="series">Series</param>
        /// <param name="time">Timestamp.</param>
        /// <param name="pt">Data channel data point containing the temperature value.</param>
        private void AddTemperature(Dundas.Charting.WinControl.Series series, DateTime time, ModbusDataPoint pt)
        {
            bool updateYAxis = false;

            double temp = UnitsTool.Convert(pt.AsDouble, pt.Units, m_tempUnits);

            if (temp > m_maxTemperature)
            {
                // The range only grows, and it is rounded outward to the label interval so the
                // labels stay on multiples of 50. Example: a reading of 253 raises the maximum to
                // 300.
                m_maxTemperature = MathTool.RoundUpToInterval(temp, Constants.TemperatureInterval);
                updateYAxis = true;
            }
            if (temp < m_minTemperature)
            {
                m_minTemperature = MathTool.RoundDownToInterval(temp, Constants.TemperatureInterval);
                updateYAxis = true;
            }

            if (updateYAxis)
            {
                UpdateTemperaturesYAxis();
            }

            // The point is added after any axis update, and its value is stored in the current
            // display units.
            series.Points.AddXY(time, temp);
        }

        /// <summary>
        /// Converts the ModbusDataPoint temperature value to the current display unit.
        /// </summary>
        /// <param name="pt">ModbusDataPoint</param>
        /// <returns></returns>
        public double GetDisplayTemp(ModbusDataPoint pt)
        {
            return UnitsTool.Convert(pt.AsDouble, pt.Units, m_tempUnits);
        }
        /// <summary>
        /// Gets the specified timespan in a human-readable unit. 
        /// Ex: "10 seconds", "1 hour", "2 days" etc.
        /// </summary>
        /// <param name="span">TimeSpan</param>
        private string GetTimeSpanLabel(TimeSpan span)
        {
            double value = 0;
            DateTimeUnits unit = DateTimeUnits.Second;

            if (span.TotalDays >= 1)
            {
                value = span.TotalDays;
                unit = DateTimeUnits.Day;
            }
            else if (span.TotalHours >= 1)
            {
                value = span.TotalHours;
                unit = DateTimeUnits.Hour;
            }
            else if (span.TotalMinutes >= 1)
            {
                value = span.TotalMinutes;
                unit = DateTimeUnits.Minute;
            }
            else
            {
                value = span.TotalSeconds;
                unit = DateTimeUnits.Second;
            }

            // "s" is added for values of 2 or more. Every value in SampleIntervals and ViewPeriods
            // converts to a whole number of seconds or minutes.
            string plural = value >= 2 ? "s" : "";
            return string.Format("{0:F0} {1}{2}", value, unit.ToString().ToLower(), plural);
        }
        /// <summary>
        /// Gets the formatted x axis value for the specified DateTime.
        /// </summary>
        /// <param name="dt">DateTime</param>
        /// <returns></returns>
        private string GetXAxisLabel(DateTime dt)
        {
            return string.Format("{0}\\n{1}", dt.ToString("H:mm:ss"), dt.ToString("M/dd/yyyy"));
        }
        /// <summary>
        /// Initialize the display units for the strip chart.
        /// </summary>
        private void InitializeDisplayUnits()
        {
            m_tempUnits = Constants.DesignTemperature;
        }
        /// <summary>
        /// Populates the sample interval combo box with discrete values.
        /// </summary>
        private void PopulateInvervalComboBox()
        {
            m_intervalComboBox.Items.Clear();

            foreach (int seconds in SampleIntervals)
            {
                TimeSpan time = new TimeSpan(0, 0, seconds);
                m_intervalComboBox.Items.Add(new TimeSpanNameValue(GetTimeSpanLabel(time), time));
            }

            m_intervalComboBox.DisplayMember = "Name";
            m_intervalComboBox.ValueMember = "Value";
            
            // The first entry is selected so the Start button always finds a selected item.
            if (m_intervalComboBox.Items.Count > 0)
                m_intervalComboBox.SelectedIndex = 0;
        }
        /// <summary>
        /// Populates the view period combo box with discrete values.
        /// </summary>
        private void PopulatePeriodComboBox()
        {
            m_periodComboBox.Items.Clear();

            foreach (int minutes in ViewPeriods)
            {
                TimeSpan time = new TimeSpan(0, minutes, 0);
                m_periodComboBox.Items.Add(new TimeSpanNameValue(GetTimeSpanLabel(time), time));
            }

            m_periodComboBox.DisplayMember = "Name";
            m_periodComboBox.ValueMember = "Value";

            if ( m_periodComboBox.Items.Count > 0 )
                m_periodComboBox.SelectedIndex = 0;
        }
        /// <summary>
        /// Update the strip chart display with the current display units.
        /// </summary>
        private void UpdateDisplayUnits()
        {
            UpdateDisplayUnits(false);
        }
        /// <summary>
        /// Update the strip chart display with the current display units.
        /// </summary>
        /// <param name="forceUpdate">True to force the display unit change even if the units are unchanged.</param>
        private void UpdateDisplayUnits(bool forceUpdate)
        {
            // The old units must be read before InitializeDisplayUnits overwrites them, because
            // the stored points are converted from the old units below.
            Units oldTempUnits = m_tempUnits;

            InitializeDisplayUnits();

            MelveNixUnitsList units = this.DisplayUnitsList;
            // Without a units list the chart falls back to DesignTemperature.
            if (units != null)
                m_tempUnits = units[UnitsCategory.Temperature];

            if (forceUpdate || oldTempUnits != m_tempUnits)
            {
                // The range is reset to a span of -50 to 300 °F expressed in the new units and
                // widened outward to multiples of 50. Example: in °C the span is about -45.6 to
                // 148.9, which becomes -50 to 150.
                double minTemp = UnitsTool.Convert(Limits.Display.MinSensorTempF, Units.DegreesFahrenheit, m_tempUnits);
                double maxTemp = UnitsTool.Convert(Limits.Display.MaxSensorTempF, Units.DegreesFahrenheit, m_tempUnits);
                
                minTemp = MathTool.RoundDownToInterval(minTemp, 50);
                maxTemp = MathTool.RoundUpToInterval(maxTemp, 50);

                minTemp = Math.Round(minTemp, 0);
                maxTemp = Math.Round(maxTemp, 0);

                m_minTemperature = minTemp;
                m_maxTemperature = maxTemp;

                UpdateTemperaturesYAxis();

                string unitAbbrev = UnitsTool.GetAbbreviation(m_tempUnits);

                ChartArea area = m_chart.ChartAreas[Constants.ChartAreas.Temperature];
                area.AxisY.Title = string.Format("{0} ({1})", area.Name, unitAbbrev);
                area.AxisY2.Title = string.Format("{0} ({1})", area.Name, unitAbbrev);

                foreach (Dundas.Charting.WinControl.Series series in m_chart.Series)
                {
                    if (series.ChartArea == area.Name)
                    {
                        foreach (DataPoint pt in series.Points)
                        {
                            // The points already plotted were stored in the old units, so they are
                            // rescaled to keep the lines matching the new axis.
                            pt.YValues[0] = UnitsTool.Convert(pt.YValues[0], oldTempUnits, m_tempUnits);
                        }

                        series.LegendText = string.Format("{0} ({1})", series.Name, unitAbbrev);
                    }
                }
            }
        }
        /// <summary>
        /// Update the strip chart firing Y axis.
        /// </summary>
        private void UpdateFiringYAxis()
        {
            ChartArea area = m_chart.ChartAreas[Constants.ChartAreas.Firing];

            double min = Constants.MinModulation;
            double max = Constants.MaxModulation;

            // This gives labels at 0, 25, 50, 75 and 100, each spanning 12.5 on either side.
            double interval = (max - min) / 4;
            double intervalLabel = interval / 2;

            area.AxisY.CustomLabels.Clear();
            area.AxisY2.CustomLabels.Clear();
            
            for (double i = min; i <= max; i += interval)
            {
                area.AxisY.CustomLabels.Add(i - intervalLabel, i + intervalLabel, i.ToString("F0"), LabelRow.First, LabelMark.None, GridTick.All);
                area.AxisY2.CustomLabels.Add(i - intervalLabel, i + intervalLabel, i.ToString("F0"), LabelRow.First, LabelMark.None, GridTick.TickMark);
            }
        }
        /// <summary>
        /// Update the state of the user interface controls based on whether the strip chart is running.
        /// </summary>
        private void UpdateInterface()
        {
            m_startStopButton.Text = m_started ? "Stop" : "Start";
            m_startStopButton.ImageIndex = m_started ? (int)Images.Stop : (int)Images.Start;

            m_intervalComboBox.Enabled = !m_started;
            m_periodComboBox.Enabled = !m_started;
        }
        /// <summary>
        /// Update the labels for temperature Y axis based on the current temperatures range.
        /// </summary>
        private void UpdateTemperaturesYAxis()
        {
            ChartArea area = m_chart.ChartAreas[Constants.ChartAreas.Temperature];

            // The margin keeps values at the range limits from touching the plot edge. Example:
            // the default 50 to 250 gives an axis of 40 to 260.
            area.AxisY.Minimum = m_minTemperature - Constants.TemperatureMargin;
            area.AxisY.Maximum = m_maxTemperature + Constants.TemperatureMargin;

            area.AxisY2.Minimum = m_minTemperature - Constants.TemperatureMargin;
            area.AxisY2.Maximum = m_maxTemperature + Constants.TemperatureMargin;

            double min = m_minTemperature;
            double max = m_maxTemperature;

            double interval = Constants.TemperatureInterval;
            double intervalLabel = interval / 2;

            area.AxisY.CustomLabels.Clear();
            area.AxisY2.CustomLabels.Clear();

            // Labels run from the minimum to the maximum every TemperatureInterval. Each label
            // spans half an interval on either side of its value.
            for (double i = min; i <= max; i += interval)
            {
                area.AxisY.CustomLabels.Add(i - intervalLabel, i + intervalLabel, i.ToString("F0"), LabelRow.First, LabelMark.None, GridTick.All);
                area.AxisY2.CustomLabels.Add(i - intervalLabel, i + intervalLabel, i.ToString("F0"), LabelRow.First, LabelMark.None, GridTick.TickMark);
            }
        }
        /// <summary>
        /// Update the X axis labels. 
        /// Should be called whenever the minimum or maximum DateTimes are changed.
        /// </summary>
        private void UpdateXAxis()
        {
            double minDateTime = this.m_minDateTime.ToOADate();
            double maxDateTime = this.m_maxDateTime.ToOADate();
            
            for ( int i = 0; i < m_chart.ChartAreas.Count; i++ )
            {
                ChartArea area = m_chart.ChartAreas[i];

                area.AxisX.Minimum = minDateTime;
                area.AxisX.Maximum = maxDateTime;

                // The window is split into four equal parts, which gives five labels: the start,
                // three inner ones and the end. Example: a 5 minute view places labels 75 s apart,
                // and each label spans 37.5 s on either side of its position.
                double interval = (maxDateTime - minDateTime) / 4;
                double intervalLabel = interval / 2;

                area.AxisX.CustomLabels.Clear();

                // Only chart area 1 (Firing, the lower area) shows time text. The Temperatures
                // area above it gets blank labels that only draw gridlines, so both areas share
                // the same vertical grid.
                if (i == 1)
                {
                    area.AxisX.CustomLabels.Add(minDateTime - intervalLabel, minDateTime + intervalLabel, GetXAxisLabel(m_minDateTime));
                }

                for (int j = 1; j <= 3; j++)
                {
                    double dt = minDateTime + (j * interval);
                    DateTime time = DateTime.FromOADate(dt);

                    if (i == 1)
                    {
                        area.AxisX.CustomLabels.Add(dt - intervalLabel, dt + intervalLabel, GetXAxisLabel(time), LabelRow.First, LabelMark.None, GridTick.All);
                    }
                    else
                    {
                        area.AxisX.CustomLabels.Add(dt - intervalLabel, dt + intervalLabel, "", LabelRow.First, LabelMark.None, GridTick.Gridline);
                    }
                }

                if (i == 1)
                {
                    area.AxisX.CustomLabels.Add(maxDateTime - intervalLabel, maxDateTime + intervalLabel, GetXAxisLabel(m_maxDateTime));
                }
            }
        }
        /// <summary>
        /// Called when the current display units change.
        /// </summary>
        /// <param name="category">The unit category whose units changed: Temperature.</param>
        /// <param name="units">The new units for the specified category.</param>
        protected override void OnDisplayUnitsChanged(UnitsCategory category, Units units)
        {
            base.OnDisplayUnitsChanged(category, units);
            UpdateDisplayUnits();
        }
        /// <summary>
        /// Called when the current display units list changes.
        /// Re-update the display units.
        /// </summary>
        protected override void OnDisplayUnitsListChanged()
        {
            base.OnDisplayUnitsListChanged();
            UpdateDisplayUnits();
        }

        public void Clear()
        {
            foreach (Dundas.Charting.WinControl.Series series in m_chart.Series)
            {
                series.Points.Clear();
            }

            // The temperature range goes back to the defaults here, and only grows again as new
            // samples arrive.
            m_minTemperature = Constants.DefaultMinTemperature;
            m_maxTemperature = Constants.DefaultMaxTemperature;

            m_chart.ResetAutoValues();
            m_chart.Invalidate();
        }

        /// <summary>
        /// Update the display with the current member information in the most recent update packet.
        /// </summary>
        public void UpdateDisplay(byte member)
        {
            // exit if we don't have an MelveNix DataChannel yet
            MelveNixDataChannel dataChannel = this.DataChannel;

            // The lock keeps two updates from adding and pruning points at the same time. The
            // check that the chart is running is also made inside the lock.
            lock (m_updateLock)
            {
                if (dataChannel == null || !m_started)
                    return;

                // exit if the sample interval hasn't passed yet
                if (m_lastUpdateTime.Add(m_sampleInterval) > DateTime.Now)
                    return;

                // add a new data point
                DateTime now = DateTime.Now;

                // The view always ends at the time of the latest sample.
                m_maxDateTime = now;
                m_minDateTime = m_maxDateTime.Subtract(m_viewPeriod);

                double minDateTime = m_minDateTime.ToOADate();

                string supTempAddr = MelveNixDataPointInfoList.BoilerNSupplyTemp(member);
                string retTempAddr = MelveNixDataPointInfoList.BoilerNReturnTemp(member);

                string status1Addr = MelveNixDataPointInfoList.BoilerNStatus1(member);
                string status2Addr = MelveNixDataPointInfoList.BoilerNStatus2(member);

                Bits status1 = new Bits(0);
                Bits status2 = new Bits(0);

                // Both status words are read as 16-bit values and then tested bit by bit.
                status1.Value = dataChannel[status1Addr].AsUInt16;
                status2.Value = dataChannel[status2Addr].AsUInt16;

                AddTemperature(m_chart.Series[Constants.Series.Supply], now, dataChannel[supTempAddr]);
                AddTemperature(m_chart.Series[Constants.Series.Return], now, dataChannel[retTempAddr]);

                // A temperature point is still recorded when its sensor is flagged NA, but the
                // whole series is hidden.
                m_chart.Series[Constants.Series.Supply].Enabled = !status1[BoilerStatus1Bit.SupplySensorNA];
                m_chart.Series[Constants.Series.Return].Enabled = !status1[BoilerStatus1Bit.ReturnSensorNA];

                double modulation = dataChannel["Modulation"].AsDouble;

                // Modulation is plotted as 0 whenever the Running bit is clear, whatever the
                // channel reports.
                if (!status2[BoilerStatus2Bit.Running])
                    modulation = 0;

                m_chart.Series[Constants.Series.Modulation].Points.AddXY(now, modulation);

                // remove the expired points
                foreach (Dundas.Charting.WinControl.Series series in m_chart.Series)
                {
                    // Pruning stops while the second point is still inside the window, so one
                    // point older than the window's start is kept. That lets the line run in from
                    // the left edge instead of starting partway in. Example: with a 5 minute
                    // window and points at 0, 30 and 60 s, at 5:40 the window starts at 0:40, so
                    // the point at 0 s is removed and the one at 30 s is kept.
                    while (series.Points.Count > 1)
                    {
                        // XValue holds the OLE Automation date of the point, so it is compared
                        // with minDateTime in that same form.
                        if (series.Points[1].XValue >= minDateTime)
                        {
                            break;
                        }

                        series.Points.RemoveAt(0);
                    }
                }

                // update the display
                UpdateXAxis();

                m_chart.ResetAutoValues();
                m_chart.Invalidate();

                // The timestamp is recorded only after a sample has been added, so skipped calls
                // never move the interval forward.
                m_lastUpdateTime = now;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the sample interval for updating the chart.  
        /// Setting the sample interval calls UpdateXAxis to update the display correctly.
        /// </summary>
        public TimeSpan SampleInterval
        {
            get { return m_sampleInterval; }
            set
            {
                m_sampleInterval = value;
                // Setting this also redraws the X axis from the stored window limits.
                UpdateXAxis();
            }
        }

        /// <summary>
        /// Gets or sets the view period of the chart.  
        /// Setting the view period calls UpdateXAxis to update the display correctly.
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
       
        #region TimeSpanNameValue class

        /// <summary>
        /// Name/value pair for TimeSpan items.
        /// </summary>
        class TimeSpanNameValue : NameValue<TimeSpan>
        {
            public TimeSpanNameValue(string name, TimeSpan value)
                : base(name, value)
            {
            }
        }

        #endregion
    }
}
