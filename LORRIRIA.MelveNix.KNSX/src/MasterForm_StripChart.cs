/*
 * Records a rolling strip chart of four temperatures (supply, return, header and outside) together
 * with modulation and the number of boilers firing. The Start button toggles sampling, reads the
 * interval and period from the combo boxes and clears the old data. UpdateDisplay is called from
 * outside. It takes at most one sample per interval, appends it to each series, trims points older
 * than the view window and rebuilds the custom axis labels. The temperature axis grows in steps of
 * 50 as readings pass its limits. The unit handlers convert the limits and the stored points when
 * the display temperature unit changes. Modulation and boilers firing are scaled onto one shared
 * axis, with a separate set of labels on each side.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dundas.Charting.WinControl;

using LORRIRIA;
using LORRIRIA.Controls;
using LORRIRIA.Enums;
using LORRIRIA.Modbus;

#endregion

namespace LORRIRIA.MelveNix.KNSX
{
    internal class MasterForm_StripChart : MelveNixFormUserControl
    {
        #region Private Constants

        /// <summary>
        /// The ChartAreas and Series values are positions in the chart's collections. They must
        /// follow the order in which InitializeComponent adds the areas and series.
        /// </summary>
        private static class Constants
        {
            #region Public Constants

            // temperature axis
            public const double DefaultMinTemperature = 50;
            /// <summary>
            /// These are the limits that Clear restores. In the constructor, the forced
            /// UpdateDisplayUnits call replaces them with the converted sensor limits.
            /// </summary>
            public const double DefaultMaxTemperature = 250;

            public const double TemperatureMargin = 10;
            /// <summary>
            /// Sets the spacing of the temperature labels. AddTemperature and UpdateDisplayUnits
            /// round their limits to 50 written out directly, so changing this value alone would
            /// place the labels off the rounded limits.
            /// </summary>
            public const double TemperatureInterval = 50;

            // modulation axis
            public const double MinModulation = 0;
            public const double MaxModulation = 100;

            public static Units DesignTemperature = Units.DegreesFahrenheit;

            #endregion
            #region Chart Elements

            public static class ChartAreas
            {
                public const int Temperature = 0;
                public const int Firing      = 1;
            }

            /// <summary>
            /// Supply, Return, Header and Outside are drawn in the Temperature area, while
            /// Modulation and Firing are drawn in the Firing area. UpdateDisplay uses these values
            /// to index m_chart.Series.
            /// </summary>
            public static class Series
            {
                public const int Supply      = 0;
                public const int Return      = 1;
                public const int Header      = 2;
                public const int Outside     = 3;
                public const int Modulation  = 4;
                public const int Firing      = 5;
            }

            #endregion
        }

        #endregion
        #region Private Fields

        /// <summary>
        /// Owns the image list created in InitializeComponent, so Dispose releases it.
        /// </summary>
        private IContainer components = null;

        // view properties
        private bool m_initialized = false;
        /// <summary>
        /// While this is true, UpdateDisplay samples and UpdateInterface keeps both combo boxes
        /// disabled.
        /// </summary>
        private bool m_started     = false;

        /// <summary>
        /// Both values are overwritten from the combo boxes each time sampling starts.
        /// </summary>
        private TimeSpan m_sampleInterval = new TimeSpan(0, 0, 1);
        private TimeSpan m_viewPeriod     = new TimeSpan(0, 1, 0);

        // temperate axis
        private double m_minTemperature = Constants.DefaultMinTemperature;
        private double m_maxTemperature = Constants.DefaultMaxTemperature;

        // units
        private Units m_tempUnits = Constants.DesignTemperature;

        // dropdown lists
        private readonly int[] SampleIntervals = new int[] { 1, 5, 10, 15, 30, 60 };
        /// <summary>
        /// ViewPeriods holds minutes, while SampleIntervals holds seconds. The first entry of each
        /// list is selected when it is filled, and Start reads that entry unless the user picks
        /// another.
        /// </summary>
        private readonly int[] ViewPeriods     = new int[] { 5, 10, 15, 30, 60 };

        // data
        private DateTime m_lastUpdateTime;
        /// <summary>
        /// This is the visible time window. Each sample moves it to end at the sample time, and
        /// UpdateXAxis converts it to OLE Automation dates for the axis.
        /// </summary>
        private DateTime m_minDateTime;
        private DateTime m_maxDateTime;

        // synchronization
        private object m_updateLock = new object();

        #endregion
        #region Public Constructors

        public MasterForm_StripChart()
            : base()
        {
            InitializeComponent();

            // This is set after InitializeComponent, so Resize events raised during designer setup
            // are ignored.
            m_initialized = true;

            m_maxDateTime = DateTime.Now;
            m_minDateTime = m_maxDateTime.Subtract(m_viewPeriod);

            // The last update time is set one interval back so that the first UpdateDisplay call
            // after starting samples at once.
            m_lastUpdateTime = DateTime.Now.Subtract(m_sampleInterval);

            PopulateInvervalComboBox();
            PopulatePeriodComboBox();

            UpdateInterface();

            // The temperature axis is drawn here once with the default limits. The forced units
            // update below then rebuilds it from the converted sensor limits.
            UpdateTemperaturesYAxis();
            UpdateFiringYAxis();

            UpdateDisplayUnits(true);
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Setting this only redraws the X axis for the current window. The next UpdateDisplay call
        /// uses the new interval, but pressing Start overwrites it with the combo box selection.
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
        /// The window length changes only at the next sample, because UpdateXAxis reuses
        /// m_minDateTime and m_maxDateTime as they stand.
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
        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// The order in which areas, series and the legend are added here fixes the indexes used in
        /// Constants. The Temperature area aligns itself with the Firing area by name. The fixed Y
        /// intervals set here are overlaid by the custom labels that UpdateTemperaturesYAxis and
        /// UpdateFiringYAxis build.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Dundas.Charting.WinControl.ChartArea chartArea1 = new Dundas.Charting.WinControl.ChartArea();
            Dundas.Charting.WinControl.ChartArea chartArea2 = new Dundas.Charting.WinControl.ChartArea();
            Dundas.Charting.WinControl.Legend legend1 = new Dundas.Charting.WinControl.Legend();
            Dundas.Charting.WinControl.Series series1 = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.Series series2 = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.Series series3 = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.Series series4 = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.Series series5 = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.Series series6 = new Dundas.Charting.WinControl.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterForm_StripChart));
            this.m_chart = new Dundas.Charting.WinControl.Chart();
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
            chartArea1.AxisX.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            chartArea1.AxisX.LabelsAutoFit = false;
            chartArea1.AxisX.LabelStyle.Enabled = false;
            chartArea1.AxisX.LabelStyle.Interval = 0;
            chartArea1.AxisX.LabelStyle.IntervalOffset = 0;
            chartArea1.AxisX.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.Interval = 0;
            chartArea1.AxisX.MajorGrid.IntervalOffset = 0;
            chartArea1.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorTickMark.Enabled = false;
            chartArea1.AxisX.MajorTickMark.Interval = 0;
            chartArea1.AxisX.MajorTickMark.IntervalOffset = 0;
            chartArea1.AxisX.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX.Margin = false;
            chartArea1.AxisX.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX2.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            chartArea1.AxisX2.LabelsAutoFit = false;
            chartArea1.AxisX2.LabelStyle.Enabled = false;
            chartArea1.AxisX2.LabelStyle.Interval = 0;
            chartArea1.AxisX2.LabelStyle.IntervalOffset = 0;
            chartArea1.AxisX2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.MajorGrid.Enabled = false;
            chartArea1.AxisX2.MajorGrid.Interval = 0;
            chartArea1.AxisX2.MajorGrid.IntervalOffset = 0;
            chartArea1.AxisX2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.MajorTickMark.Enabled = false;
            chartArea1.AxisX2.MajorTickMark.Interval = 0;
            chartArea1.AxisX2.MajorTickMark.IntervalOffset = 0;
            chartArea1.AxisX2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisX2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            chartArea1.AxisY.LabelsAutoFit = false;
            chartArea1.AxisY.LabelStyle.Interval = 50;
            chartArea1.AxisY.LabelStyle.IntervalOffset = 25;
            chartArea1.AxisY.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorGrid.Interval = 50;
            chartArea1.AxisY.MajorGrid.IntervalOffset = 25;
            chartArea1.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorTickMark.Interval = 50;
            chartArea1.AxisY.MajorTickMark.IntervalOffset = 25;
            chartArea1.AxisY.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY.Maximum = 375;
            chartArea1.AxisY.Minimum = -75;
            chartArea1.AxisY.Title = "Temperature";
            chartArea1.AxisY.TitleFont = new System.Drawing.Font("Tahoma", 8F);
            chartArea1.AxisY2.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            chartArea1.AxisY2.LabelsAutoFit = false;
            chartArea1.AxisY2.LabelStyle.Interval = 50;
            chartArea1.AxisY2.LabelStyle.IntervalOffset = 25;
            chartArea1.AxisY2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorGrid.Enabled = false;
            chartArea1.AxisY2.MajorGrid.Interval = 0;
            chartArea1.AxisY2.MajorGrid.IntervalOffset = 0;
            chartArea1.AxisY2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorTickMark.Interval = 50;
            chartArea1.AxisY2.MajorTickMark.IntervalOffset = 25;
            chartArea1.AxisY2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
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
            chartArea2.AxisX.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            chartArea2.AxisX.LabelsAutoFit = false;
            chartArea2.AxisX.LabelStyle.Format = "mm:ss";
            chartArea2.AxisX.LabelStyle.Interval = 0;
            chartArea2.AxisX.LabelStyle.IntervalOffset = 0;
            chartArea2.AxisX.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisX.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisX.MajorGrid.Interval = 0;
            chartArea2.AxisX.MajorGrid.IntervalOffset = 0;
            chartArea2.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisX.MajorTickMark.Interval = 0;
            chartArea2.AxisX.MajorTickMark.IntervalOffset = 0;
            chartArea2.AxisX.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisX.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisX.Margin = false;
            chartArea2.AxisX2.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            chartArea2.AxisX2.LabelsAutoFit = false;
            chartArea2.AxisX2.LabelStyle.Enabled = false;
            chartArea2.AxisX2.LabelStyle.Interval = 0;
            chartArea2.AxisX2.LabelStyle.IntervalOffset = 0;
            chartArea2.AxisX2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisX2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisX2.MajorGrid.Enabled = false;
            chartArea2.AxisX2.MajorGrid.Interval = 0;
            chartArea2.AxisX2.MajorGrid.IntervalOffset = 0;
            chartArea2.AxisX2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisX2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisX2.MajorTickMark.Enabled = false;
            chartArea2.AxisX2.MajorTickMark.Interval = 0;
            chartArea2.AxisX2.MajorTickMark.IntervalOffset = 0;
            chartArea2.AxisX2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisX2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            chartArea2.AxisY.LabelsAutoFit = false;
            chartArea2.AxisY.LabelStyle.Interval = 400;
            chartArea2.AxisY.LabelStyle.IntervalOffset = 200;
            chartArea2.AxisY.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY.MajorGrid.Interval = 400;
            chartArea2.AxisY.MajorGrid.IntervalOffset = 200;
            chartArea2.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY.MajorTickMark.Interval = 400;
            chartArea2.AxisY.MajorTickMark.IntervalOffset = 200;
            chartArea2.AxisY.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY.Maximum = 1800;
            chartArea2.AxisY.Minimum = -200;
            chartArea2.AxisY.Title = "Modulation (%)";
            chartArea2.AxisY.TitleFont = new System.Drawing.Font("Tahoma", 8F);
            chartArea2.AxisY2.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            chartArea2.AxisY2.LabelsAutoFit = false;
            chartArea2.AxisY2.LabelStyle.Interval = 400;
            chartArea2.AxisY2.LabelStyle.IntervalOffset = 200;
            chartArea2.AxisY2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY2.MajorGrid.Enabled = false;
            chartArea2.AxisY2.MajorGrid.Interval = 0;
            chartArea2.AxisY2.MajorGrid.IntervalOffset = 0;
            chartArea2.AxisY2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY2.MajorTickMark.Interval = 400;
            chartArea2.AxisY2.MajorTickMark.IntervalOffset = 200;
            chartArea2.AxisY2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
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
            this.m_chart.Palette = Dundas.Charting.WinControl.ChartColorPalette.Custom;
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
            series1.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
            series2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            series2.BorderWidth = 2;
            series2.ChartArea = "Temperature";
            series2.ChartType = "Line";
            series2.Name = "Return Temp";
            series2.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
            series3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            series3.BorderWidth = 2;
            series3.ChartArea = "Temperature";
            series3.ChartType = "Line";
            series3.Name = "Header Temp";
            series3.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
            series4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            series4.BorderWidth = 2;
            series4.ChartArea = "Temperature";
            series4.ChartType = "Line";
            series4.Name = "Outside Temp";
            series4.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
            series5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            series5.BorderWidth = 2;
            series5.ChartArea = "Firing";
            series5.ChartType = "Line";
            series5.LegendText = "Modulation (%)";
            series5.Name = "Modulation";
            series5.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
            series6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            series6.BorderWidth = 2;
            series6.ChartArea = "Firing";
            series6.ChartType = "StepLine";
            series6.LegendText = "Boilers Firing";
            series6.Name = "Firing";
            series6.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
            this.m_chart.Series.Add(series1);
            this.m_chart.Series.Add(series2);
            this.m_chart.Series.Add(series3);
            this.m_chart.Series.Add(series4);
            this.m_chart.Series.Add(series5);
            this.m_chart.Series.Add(series6);
            this.m_chart.Size = new System.Drawing.Size(672, 396);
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
            this.m_controlPanel.Size = new System.Drawing.Size(672, 36);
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_chart);
            this.Controls.Add(this.m_controlPanel);
            this.Name = "MasterForm_StripChart";
            this.Resize += new System.EventHandler(this.OnUserControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.m_chart)).EndInit();
            this.m_controlPanel.ResumeLayout(false);
            this.m_controlPanel.PerformLayout();
            this.ResumeLayout(false);

        }


        #endregion
        /// <summary>
        /// The firing axis runs from FIRING_MIN up to FIRING_MAX times 100, which is 0 to 1600.
        /// FIRING_MAX also scales modulation in UpdateDisplay.
        /// </summary>
        private const double FIRING_MIN = 0;
        private const double FIRING_MAX = 16;
        private Chart m_chart;
        private BorderPanel m_controlPanel;
        private Button m_clearButton;
        private ComboBox m_periodComboBox;
        private Label m_periodLabel;
        private ComboBox m_intervalComboBox;
        private Label m_intervalLabel;
        private Button m_startStopButton;
        private ImageList m_imageList;

        #region Private Methods

        private void OnClearButton_Click(object sender, EventArgs e)
        {
            Clear();
        }

        void OnStartStopButton_Click(object sender, EventArgs e)
        {
            // The toggle comes first, so the button and combo boxes reflect the new state before
            // the selections are read.
            m_started = !m_started;

            UpdateInterface();

            if (m_started)
            {
                // SelectedItem is cast without a null check. The populate methods select index 0,
                // so an item is present as long as the arrays are not empty.
                TimeSpanNameValue interval = m_intervalComboBox.SelectedItem as TimeSpanNameValue;
                m_sampleInterval = interval.Value;

                TimeSpanNameValue period = m_periodComboBox.SelectedItem as TimeSpanNameValue;
                m_viewPeriod = period.Value;

                // Starting always clears earlier data, so points taken at a different interval or
                // over a different period are never mixed.
                Clear();
            }
        }

        void OnUserControl_Resize(object sender, EventArgs e)
        {
            // Resize can fire inside InitializeComponent, before the constructor has finished
            // setting up the chart.
            if (!m_initialized) return;

            Dundas.Charting.WinControl.Legend legend = m_chart.Legends[Constants.Series.Supply];

            foreach (Dundas.Charting.WinControl.ChartArea area in m_chart.ChartAreas)
            {
                // Both chart areas are stretched up to the legend's left edge, keeping the same
                // gap on the left and on the right. The lookup uses the Supply index (0) as a
                // legend index, which works only because there is a single legend.
                area.Position.Width = legend.Position.X - 2 * area.Position.X;
            }
        }

        /// <summary>
        /// The reading is converted to the display unit before it is compared, so the limits and
        /// the stored points stay in one unit. The axis is rebuilt before the point is added. For
        /// example, a reading of 32 below a minimum of 50 lowers the minimum to 0.
        /// </summary>
        private void AddTemperature(Series series, DateTime time, ModbusDataPoint pt)
        {
            bool expand = false;

            double temp = UnitsTool.Convert(pt.AsDouble, pt.Units, m_tempUnits);

            // The axis only grows, to the next multiple of 50 beyond the reading. It is reset only
            // by Clear or by a change of units. A reading of 263, for example, raises the maximum
            // to 300.
            if (temp > m_maxTemperature)
            {
                m_maxTemperature = MathTool.RoundUpToInterval(temp, 50);
                expand = true;
            }

            if (temp < m_minTemperature)
            {
                m_minTemperature = MathTool.RoundDownToInterval(temp, 50);
                expand = true;
            }

            if (expand) UpdateTemperaturesYAxis();
     
            series.Points.AddXY(time, temp);
        }

        /// <summary>
        /// Performs the same conversion as AddTemperature but changes neither the axis nor any
        /// series.
        /// </summary>
        public double GetDisplayTemp(ModbusDataPoint pt)
        {
             return UnitsTool.Convert(pt.AsDouble, pt.Units,m_tempUnits);
        }

        private string GetTimeSpanLabel(TimeSpan span)
        {
            double value = 0;
            DateTimeUnits unit = DateTimeUnits.Second;;
        
            // The units are checked from days down to seconds, each with >= 1. For the lists here,
            // 300 seconds becomes "5 minutes" and 60 minutes becomes "1 hour".
            if (span.TotalDays >= 1)
            {
                value = span.TotalDays;
                unit  = DateTimeUnits.Day;
            }
            else if (span.TotalHours >= 1)
            {
                value = span.TotalHours;
                unit  = DateTimeUnits.Hour;
            }
            else if (span.TotalMinutes >= 1)
            {
                value = span.TotalMinutes;
                unit  = DateTimeUnits.Minute;
            }
            else
            {
                value = span.TotalSeconds;
                unit  = DateTimeUnits.Second;
            }

            // Labels are whole numbers in the largest unit that is at least one. For example, 90
            // seconds gives "2 minutes" (F0 rounds 1.5 to 2), and 1 second gives "1 second".
            string plural = (value >= 2) ? "s" : "";
            return string.Format("{0:F0} {1}{2}", value, unit.ToString().ToLower(), plural);
        }

        private string GetXAxisLabel(DateTime dt)
        {
            // The escaped "\n" stays a literal backslash-n in the string, which the chart treats
            // as a line break in labels.
            return string.Format("{0}\\n{1}", dt.ToString("H:mm:ss"), dt.ToString("M/dd/yyyy"));
        }

        /// <summary>
        /// Only resets the unit. UpdateDisplayUnits compares the result against the value it saved
        /// before this call.
        /// </summary>
        private void InitializeDisplayUnits()
        {
             // temperatures
            m_tempUnits = Constants.DesignTemperature;
        }

        /// <summary>
        /// Each item pairs a label with its TimeSpan. OnStartStopButton_Click reads the selected
        /// item back as a TimeSpanNameValue, so every item must be of that type.
        /// </summary>
        private void PopulateInvervalComboBox()
        {
            m_intervalComboBox.Items.Clear();

            foreach (int seconds in SampleIntervals)
            {
                TimeSpan span = new TimeSpan(0, 0, seconds);
                m_intervalComboBox.Items.Add(new TimeSpanNameValue(GetTimeSpanLabel(span), span));
            }

            m_intervalComboBox.DisplayMember = "Name";
            m_intervalComboBox.ValueMember   = "Value";

            if (m_intervalComboBox.Items.Count > 0) m_intervalComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Built the same way as the interval list, but from minutes.
        /// </summary>
        private void PopulatePeriodComboBox()
        {
            m_periodComboBox.Items.Clear();

            foreach (int minutes in ViewPeriods)
            {
                TimeSpan span = new TimeSpan(0, minutes, 0);
                m_periodComboBox.Items.Add(new TimeSpanNameValue(GetTimeSpanLabel(span), span));
            }

            m_periodComboBox.DisplayMember = "Name";
            m_periodComboBox.ValueMember   = "Value";

            if (m_periodComboBox.Items.Count > 0) m_periodComboBox.SelectedIndex = 0;
        }

        private void UpdateDisplayUnits()
        {
            UpdateDisplayUnits(false);
        }

        private void UpdateDisplayUnits(bool forceUpdate)
        {
            // The units are reset to the design default and then taken from the display list when
            // one exists. If there is no list, the chart falls back to Fahrenheit.
            Units oldTempUnis = m_tempUnits;

            InitializeDisplayUnits();

            MelveNixUnitsList unitsList = DisplayUnitsList;

            // When a display units list exists, its Temperature entry replaces the design default.
            if ( unitsList != null)      m_tempUnits = unitsList[UnitsCategory.Temperature];
            
            // A forced call rebuilds the limits and titles even when the units have not changed.
            // The constructor and the list-changed handler use this.
            if (forceUpdate || (oldTempUnis != m_tempUnits))
            {
                // convert temperature limits
                double minTemp = LORRIRIA.UnitsTool.Convert(Limits.Display.MinSensorTempF, Units.DegreesFahrenheit, m_tempUnits);
                double maxTemp = LORRIRIA.UnitsTool.Convert(Limits.Display.MaxSensorTempF, Units.DegreesFahrenheit, m_tempUnits);

                minTemp = LORRIRIA.MathTool.RoundDownToInterval(minTemp, 50);
                maxTemp = LORRIRIA.MathTool.RoundUpToInterval(maxTemp, 50);

                minTemp = Math.Round(minTemp, 0);
                maxTemp = Math.Round(maxTemp, 0);

                m_minTemperature = minTemp;
                m_maxTemperature = maxTemp;

                UpdateTemperaturesYAxis();

                string units = LORRIRIA.UnitsTool.GetAbbreviation(m_tempUnits);

                ChartArea area = m_chart.ChartAreas[Constants.ChartAreas.Temperature];
                area.AxisY.Title  = string.Format("{0} ({1})", area.Name, units);
                area.AxisY2.Title = string.Format("{0} ({1})", area.Name, units);

                foreach (Series series in m_chart.Series)
                {
                    if (series.ChartArea == area.Name)
                    {
                        foreach (DataPoint p in series.Points)
                        {
                            // Existing points are converted from the old units to the new ones.
                            // This relies on every point in the temperature area having been
                            // stored in oldTempUnis. A forced call with unchanged units converts
                            // from a unit to itself.
                            p.YValues[0] = UnitsTool.Convert(p.YValues[0], oldTempUnis, m_tempUnits);
                        }

                        series.LegendText = string.Format("{0} ({1})", series.Name, units);
                    }
                }
            }
        }

        /// <summary>
        /// Called after each change of m_started and once in the constructor. The combo boxes are
        /// disabled while sampling, so the selections cannot change during a run.
        /// </summary>
        void UpdateInterface()
        {
            m_startStopButton.Text       = m_started ? "Stop" : "Start";
            // Image 0 is stop and image 1 is start, so the button shows the action that a click
            // will perform.
            m_startStopButton.ImageIndex = m_started ? 0 : 1;

            m_intervalComboBox.Enabled = !m_started;
            m_periodComboBox.Enabled   = !m_started;
        }

        /// <summary>
        /// The left axis labels read boiler counts (n / 16) and the right axis labels read percent
        /// (n / 100), at 400-unit steps from 0 to 1600. At 800, for example, the labels are "50" on
        /// the left and "8" on the right.
        /// </summary>
        void UpdateFiringYAxis()
        {
            ChartArea area = m_chart.ChartAreas[Constants.ChartAreas.Firing];

            double axisMin = FIRING_MIN;
            double axisMax = FIRING_MAX * 100;

            // With an axis maximum of 1600, the interval is 400 and adjust is 200. That gives
            // labels at 0, 400, 800, 1200 and 1600, reading 0 to 100 on the left and 0 to 16 on
            // the right.
            double interval = axisMax / 4;
            double adjust   = interval / 2;

            area.AxisY.CustomLabels.Clear();
            area.AxisY2.CustomLabels.Clear();

            for (double n = axisMin; n <= axisMax; n += interval)
            {
                double scaleValue = n / FIRING_MAX;
                double percent    = n / 100;

                area.AxisY.CustomLabels.Add(n - adjust, n + adjust, scaleValue.ToString("F0"), LabelRow.First, LabelMark.None, GridTick.All);
                area.AxisY2.CustomLabels.Add(n - adjust, n + adjust, percent.ToString("F0"), LabelRow.First, LabelMark.None, GridTick.TickMark);
            }
        }

        void UpdateTemperaturesYAxis()
        {
            // For example, with limits of 0 and 300 the axis runs from -10 to 310, with labels at
            // 0, 50 and so on up to 300.
            ChartArea area = m_chart.ChartAreas[Constants.ChartAreas.Temperature];

            // The visible range is padded by 10 beyond the labelled range, so lines at the
            // extremes are not drawn on the border. The custom labels still run only over the
            // min..max multiples of 50.
            area.AxisY.Minimum = m_minTemperature - 10;
            area.AxisY.Maximum = m_maxTemperature + 10;

            area.AxisY2.Minimum = m_minTemperature - 10;
            area.AxisY2.Maximum = m_maxTemperature + 10;

            double axisMin = m_minTemperature;
            double axisMax = m_maxTemperature;

            double interval = Constants.TemperatureInterval;
            double adjust   = interval / 2;

            area.AxisY.CustomLabels.Clear();
            area.AxisY2.CustomLabels.Clear();

            for (double n = axisMin; n <= axisMax; n += interval)
            {
                // Each custom label covers ±half an interval around its value, so exactly one
                // label falls on each grid position.
                area.AxisY.CustomLabels.Add(n - adjust, n + adjust, n.ToString("F0"), LabelRow.First, LabelMark.None, GridTick.All);
                area.AxisY2.CustomLabels.Add(n - adjust, n + adjust, n.ToString("F0"), LabelRow.First, LabelMark.None, GridTick.TickMark);
            }
        }

        /// <summary>
        /// For example, a five-minute window from 10:00:00 to 10:05:00 gives quarters of 75
        /// seconds. The labels fall at 10:00:00, 10:01:15, 10:02:30, 10:03:45 and 10:05:00.
        /// </summary>
        void UpdateXAxis()
        {
            double min = m_minDateTime.ToOADate();
            double max = m_maxDateTime.ToOADate();

            for (int i = 0; i < m_chart.ChartAreas.Count; i++)
            {
                ChartArea area = m_chart.ChartAreas[i];

                area.AxisX.Minimum = min;
                area.AxisX.Maximum = max;

                // The time axis is split into four quarters. Only the bottom (Firing) area gets
                // text labels, including both ends. The top area gets unlabelled gridlines at the
                // three inner quarters, which keeps the two grids aligned.
                double interval = (max - min) / 4;
                double adjust   = interval / 2;

                area.AxisX.CustomLabels.Clear();

                // These end labels use the shorter Add overload, unlike the inner labels, which
                // pass an explicit row, mark and grid tick.
                if (i == Constants.ChartAreas.Firing)
                {
                    area.AxisX.CustomLabels.Add(min - adjust, min + adjust, GetXAxisLabel(m_minDateTime));
                }

                for (int j = 1; j <= 3; j++)
                {
                    double axisValue = min + j * interval;
                    DateTime dt      = DateTime.FromOADate(axisValue);

                    if (i == Constants.ChartAreas.Firing)
                    {
                        area.AxisX.CustomLabels.Add(axisValue - adjust, axisValue + adjust, GetXAxisLabel(dt), LabelRow.First, LabelMark.None, GridTick.All);
                    }
                    else
                    {
                        area.AxisX.CustomLabels.Add(axisValue - adjust, axisValue + adjust, "", LabelRow.First, LabelMark.None, GridTick.Gridline);
                    }
                }

                if (i == Constants.ChartAreas.Firing)
                {
                    area.AxisX.CustomLabels.Add(max - adjust, max + adjust, GetXAxisLabel(m_maxDateTime));
                }
            }
        }

        #endregion
        #region Protected Properties
        #endregion
        #region Protected Methods

        /// <summary>
        /// Nothing is converted unless the temperature unit itself changed, so changes in any other
        /// category pass through UpdateDisplayUnits without effect.
        /// </summary>
        protected override void OnDisplayUnitsChanged(LORRIRIA.UnitsCategory category, LORRIRIA.Units units)
        {
            base.OnDisplayUnitsChanged(category, units);
            UpdateDisplayUnits();
        }

        /// <summary>
        /// A new list forces the limits, titles and points to be rebuilt even when the temperature
        /// unit stays the same.
        /// </summary>
        protected override void OnDisplayUnitsListChanged()
        {
            base.OnDisplayUnitsListChanged();
            UpdateDisplayUnits(true);
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// The time window and m_lastUpdateTime are left alone. After Start, the first sample
        /// therefore waits until a full interval has passed since the previous sample.
        /// </summary>
        public void Clear()
        {
            foreach (Series series in m_chart.Series)
            {
                series.Points.Clear();
            }

            // Clear shrinks the temperature limits back to the defaults but does not re-apply them
            // to the axis. The axis keeps its previous range until the next expansion or change of
            // units.
            m_minTemperature = Constants.DefaultMinTemperature;
            m_maxTemperature = Constants.DefaultMaxTemperature;

            m_chart.ResetAutoValues();
            m_chart.Invalidate();
        }

        public void UpdateDisplay()
        {
            MelveNixDataChannel channel = DataChannel;

            // The lock only serialises UpdateDisplay calls. Clear and the unit handlers change the
            // same series without taking it.
            lock (m_updateLock)
            {
                // required items
                if (channel == null) return;
                if (!m_started) return;

                // This throttles sampling to the chosen interval however often it is called.
                // m_lastUpdateTime is set only after a sample has been added, so a return here
                // leaves it unchanged.
                if (m_lastUpdateTime.Add(m_sampleInterval) > DateTime.Now) return;

                DateTime now = DateTime.Now;

                // The window always ends at the sample time, so the newest point sits on the right
                // edge.
                m_maxDateTime = now;
                m_minDateTime = m_maxDateTime.Subtract(m_viewPeriod);

                double xAxisMin = m_minDateTime.ToOADate();

                // boiler 1 status
                string name = MelveNixDataPointInfoList.BoilerNStatus1(Boilers.Master);
                // The sensor-not-available bits in status1 hide a series but do not stop it
                // collecting points. A re-enabled series therefore shows its earlier history.
                Bits status1 = new Bits(0);
                // Only the master slot's status word is read. Its sensor bits decide which
                // temperature series are shown.
                status1.Value = channel[name].AsUInt16;

                // add data
                AddTemperature(m_chart.Series[Constants.Series.Supply], now, channel["SupplyTemp"]);
                AddTemperature(m_chart.Series[Constants.Series.Return], now, channel["ReturnTemp"]);
                AddTemperature(m_chart.Series[Constants.Series.Header], now, channel["HeaderTemp"]);
                AddTemperature(m_chart.Series[Constants.Series.Outside], now, channel["OutsideTemp"]);

                m_chart.Series[Constants.Series.Header].Enabled  = (!status1[BoilerStatus1Bit.HeaderSensorNA]);
                m_chart.Series[Constants.Series.Supply].Enabled  = (!status1[BoilerStatus1Bit.SupplySensorNA]);
                m_chart.Series[Constants.Series.Return].Enabled  = (!status1[BoilerStatus1Bit.ReturnSensorNA]);
                m_chart.Series[Constants.Series.Outside].Enabled = (!status1[BoilerStatus1Bit.OutsideAirSensorNA]);

                // Both values share one axis scaled 0..1600 (FIRING_MAX * 100). Modulation 0..100
                // % times 16 and boilers firing 0..16 times 100 each span that range. For example,
                // 50 % gives 800, and 8 boilers also give 800.
                double modulation   = channel["Modulation"].AsDouble  * FIRING_MAX;
                double boilerFiring = channel["BoilersFiring"].AsDouble * 100;

                m_chart.Series[Constants.Series.Modulation].Points.AddXY(now, modulation);
                m_chart.Series[Constants.Series.Firing].Points.AddXY(now, boilerFiring);

                // trim data for view
                foreach (Series series in m_chart.Series)
                {
                    // This keeps one point older than the view minimum, so the line still enters
                    // from the left edge instead of starting partway in. The check looks at the
                    // second point, and it stops when only one point remains.
                    while (series.Points.Count > 1)
                    {
                        if (series.Points[1].XValue >= xAxisMin)
                        {
                            break;
                        }
                        else
                        {
                            series.Points.RemoveAt(0);
                        }
                    }
                }

                // The axis is rebuilt after trimming, so its labels match the window that the
                // remaining points cover.
                UpdateXAxis();

                m_chart.ResetAutoValues();
                m_chart.Invalidate();

                m_lastUpdateTime = now;
            }
        }
        #endregion
        #region Private Classes

        /// <summary>
        /// Gives NameValue&lt;TimeSpan&gt; a concrete type for the combo box items. DisplayMember
        /// and ValueMember refer to its Name and Value members.
        /// </summary>
        private class TimeSpanNameValue : NameValue<TimeSpan>
        {
            public TimeSpanNameValue(string name, TimeSpan value) : base(name, value) { }
        }
        #endregion
    }
}
