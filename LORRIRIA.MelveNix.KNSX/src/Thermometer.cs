/*
 * Shows one temperature reading on a linear gauge: a bar pointer, minimum and maximum markers and
 * a numeric readout, with a title label and the unit abbreviation below it. InitializeComponent
 * builds the gauge objects, and the constructor caches the gauge, indicator and input value that
 * every property then reads and writes. A Temperature write lands in the single input value, which
 * the pointers and readout follow by its name. Changing Units clears the history and converts the
 * current reading, and disabling the control blanks the reading.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LORRIRIA.Controls;
using Dundas.Gauges.WinControl;

namespace LORRIRIA.MelveNix.KNSX
{
    /// <summary>
    /// Pointer ValueSource strings such as "Value.MinTemperature" refer to the input value "Value"
    /// and its calculated values by name.
    /// </summary>
    class Thermometer : UserControl
    {
        #region Constants

        /// <summary>
        /// Also used as the bar pointer's Name in InitializeComponent, so changing this text
        /// renames that pointer too.
        /// </summary>
        private const string DEFAULT_TITLE = "Temperature";
        private const int DEFAULT_DIGITS = 3;
        private const double DEFAULT_TEMPERATURE = double.NaN;
        /// <summary>
        /// With the designer's major tick interval of 50, the default range of -50 to 300 spans
        /// seven intervals.
        /// </summary>
        private const double DEFAULT_MAXIMUM = 300;
        private const double DEFAULT_MINIMUM = -50;
        private const bool DEFAULT_MAXIMUM_POINTER = true;
        private const bool DEFAULT_MINIMUM_POINTER = true;

        #endregion

        #region Fields

        private string m_title = DEFAULT_TITLE;
        private Dundas.Gauges.WinControl.LinearGauge m_gauge;
        private Dundas.Gauges.WinControl.NumericIndicator m_indicator;
        private Dundas.Gauges.WinControl.InputValue m_value;
        /// <summary>
        /// Must stay in step with the string in the Units DefaultValue attribute, or the designer
        /// treats the default as changed.
        /// </summary>
        private LORRIRIA.Units m_units = Units.DegreesFahrenheit;

        private LORRIRIA.Controls.BorderPanel m_borderPanel;
        private Dundas.Gauges.WinControl.GaugeContainer m_gaugeContainer;
        private System.Windows.Forms.Label m_titleLabel;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Construction

        public Thermometer()
        {
            // Must run first: the lines below index collections that InitializeComponent fills
            // with exactly one gauge, one indicator and one value.
            InitializeComponent();

            // Cache frequently used elements.

            m_gauge = m_gaugeContainer.LinearGauges[0];
            m_indicator = m_gaugeContainer.NumericIndicators[0];
            m_value = m_gaugeContainer.Values[0];

            // Initialize default display parameters. Set defaults not set in the designer.

            Title = DEFAULT_TITLE;
            // Turns the designer's plain "Temperature" label text into the title followed by the
            // unit abbreviation.
            UpdateTitleLabel();
            // Runs after InitializeComponent, so it passes through the Enabled check in the setter
            // and sets the gauge's input value to NaN.
            Temperature = DEFAULT_TEMPERATURE;
            Digits = DEFAULT_DIGITS;
            // These repeat the values already on the scale and pointers, so each property starts
            // at its DefaultValue.
            Minimum = DEFAULT_MINIMUM;
            MinimumPointer = DEFAULT_MINIMUM_POINTER;
            Maximum = DEFAULT_MAXIMUM;
            MaximumPointer = DEFAULT_MAXIMUM_POINTER;
        }

        #endregion

        #region Methods

        private void UpdateTitleLabel()
        {
            // Builds the text from m_title and m_units, so the Title and Units setters both call
            // this after changing their field.
            m_titleLabel.Text =
                string.Format("{0} ({1})", m_title, UnitsTool.GetAbbreviation(m_units));

            // The label is hidden only for an empty title, which also hides the unit abbreviation.
            m_titleLabel.Visible = m_title.Length > 0;
        }

        /// <summary>
        /// Only font changes resize the label; changing Title or Units does not re-measure its
        /// height.
        /// </summary>
        private void OnUserControl_FontChanged(
            object sender, EventArgs e)
        {
            // Size the title label such that there's exactly enough vertical
            // space to accommodate the font, using the full width of the
            // parent.

            Graphics graphics = CreateGraphics();

            // MeasureString returns a float height; the cast truncates it, so with the 6-pixel top
            // padding a 14.7 height gives 20.
            int height = (int)(
                graphics.MeasureString(m_titleLabel.Text, Font).Height +
                    m_titleLabel.Padding.Top + m_titleLabel.Padding.Bottom);

            // The label is docked to the bottom, so the border panel filling the rest gives up
            // exactly this height.
            m_titleLabel.Height = height;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            // The base call comes first, so EnabledChanged subscribers run before the reading is
            // cleared.
            base.OnEnabledChanged(e);

            // Enabling again does not restore the earlier reading; the display stays blank until
            // the next Temperature assignment.
            if (!Enabled)
                Temperature = double.NaN;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Public Methods

        public void ClearValueHistory()
        {
            // Both calculated values take "Value" as their base, so this restarts the minimum and
            // maximum markers. The Units setter also calls it.
            m_value.History.Clear();
        }

        #endregion

        #region Public Properties

        [DefaultValue(DEFAULT_TEMPERATURE)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public double Temperature
        {
            // Returns the gauge's stored value, so after disabling this reads NaN rather than the
            // last reading.
            get { return m_value.Value; }

            set
            {
                // While disabled every reading is forced to NaN, so values pushed by callers never
                // show until the control is enabled again and a new value is set.
                if (!Enabled)
                    value = double.NaN;

                // The bar pointer and the numeric indicator both read this value through
                // ValueSource "Value".
                m_value.Value = value;
            }
        }

        [DefaultValue(DEFAULT_DIGITS)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int Digits
        {
            get { return m_indicator.Digits; }
            // Passed straight to the indicator with no range check.
            set { m_indicator.Digits = value; }
        }

        [DefaultValue(DEFAULT_MAXIMUM)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public double Maximum
        {
            // Scale 0 is the only scale, "TemperatureScale", which all three pointers name as
            // their scale.
            get { return m_gauge.Scales[0].Maximum; }
            // Not checked against Minimum; the gauge receives the value as is.
            set { m_gauge.Scales[0].Maximum = value; }
        }

        [DefaultValue(DEFAULT_MAXIMUM_POINTER)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool MaximumPointer
        {
            get
            {
                // The pointer is found by the name given in InitializeComponent; renaming it there
                // breaks this lookup.
                return m_gauge.Pointers[
                    Objects.MaxPointer].Visible;
            }

            set
            {
                m_gauge.Pointers[
                    Objects.MaxPointer].Visible = value;
            }
        }

        [DefaultValue(DEFAULT_MINIMUM)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public double Minimum
        {
            get { return m_gauge.Scales[0].Minimum; }
            // Like Maximum, this goes to the shared scale unchecked, so setting both can briefly
            // leave Minimum above Maximum.
            set { m_gauge.Scales[0].Minimum = value; }
        }

        [DefaultValue(DEFAULT_MINIMUM_POINTER)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool MinimumPointer
        {
            get
            {
                // Looked up by the same name as the minimum pointer in InitializeComponent.
                return m_gauge.Pointers[
                    Objects.MinPointer].Visible;
            }

            set
            {
                m_gauge.Pointers[
                    Objects.MinPointer].Visible = value;
            }
        }

        [DefaultValue(DEFAULT_TITLE)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string Title 
        {
            get { return m_title; }

            set
            {
                // The early return also skips UpdateTitleLabel, so the constructor refreshes the
                // label itself after its first Title assignment.
                if (m_title == value)
                    return;

                m_title = value;
                // Only reached when the title actually changes; an empty title hides the whole
                // label.
                UpdateTitleLabel();
            }
        }

        /// <summary>
        /// The string must name a Units member and match m_units' initial value.
        /// </summary>
        [DefaultValue(typeof(LORRIRIA.Units), "DegreesFahrenheit")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public LORRIRIA.Units Units
        {
            get { return m_units; }

            set
            {
                // Only temperature units are accepted; any other unit is ignored silently and the
                // current unit stays in force.
                if (UnitsTool.GetCategory(value) != UnitsCategory.Temperature)
                    return;

                // Comes after the category check, so reassigning the current unit neither clears
                // the history nor converts.
                if (m_units == value)
                    return;

                // Min and max markers were recorded in the old unit, so the history is cleared
                // before converting or the markers would mix two scales.
                ClearValueHistory();

                // Converts with the outgoing unit still in m_units; assigning m_units first would
                // make this a same-unit conversion. A NaN reading (disabled or never set) is
                // passed to the converter as is.
                Temperature =
                    UnitsTool.Convert(Temperature, m_units, value);

                // Stored only after the conversion, which needs the old unit.
                m_units = value;
                // Refreshes the abbreviation; the label height is not measured again here.
                UpdateTitleLabel();
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The Name values set here are what the Objects names and the ValueSource strings
        /// ("Value", "Value.MinTemperature", "Value.MaxTemperature") refer to. Renaming one breaks
        /// those lookups.
        /// </summary>
        private void InitializeComponent()
        {
            LinearGauge temperatureGauge = new LinearGauge();
            LinearPointer temperaturePointer = new LinearPointer();
            LinearPointer minPointer = new LinearPointer();
            LinearPointer maxPointer = new LinearPointer();
            LinearScale temperatureScale = new LinearScale();
            NumericIndicator numericIndicator = new NumericIndicator();
            InputValue inputValue = new InputValue();
            CalculatedValueMin minTemperature = new CalculatedValueMin();
            CalculatedValueMax maxTemperature = new CalculatedValueMax();
            m_borderPanel = new LORRIRIA.Controls.BorderPanel();
            m_gaugeContainer = new GaugeContainer();
            m_titleLabel = new Label();
            m_borderPanel.SuspendLayout();
            ((ISupportInitialize)m_gaugeContainer).BeginInit();
            SuspendLayout();
            // 
            // m_borderPanel
            // 
            m_borderPanel.BackColor = Color.Transparent;
            m_borderPanel.BottomBorderColor = SystemColors.WindowFrame;
            m_borderPanel.BottomBorderWidth = 1;
            m_borderPanel.Controls.Add(m_gaugeContainer);
            m_borderPanel.Dock = DockStyle.Fill;
            m_borderPanel.LeftBorderColor = SystemColors.WindowFrame;
            m_borderPanel.LeftBorderWidth = 1;
            m_borderPanel.Location = new Point(0, 0);
            m_borderPanel.Name = "m_borderPanel";
            m_borderPanel.RightBorderColor = SystemColors.WindowFrame;
            m_borderPanel.RightBorderWidth = 1;
            m_borderPanel.Size = new Size(105, 390);
            m_borderPanel.TabIndex = 0;
            m_borderPanel.TopBorderColor = SystemColors.WindowFrame;
            m_borderPanel.TopBorderWidth = 1;
            // 
            // m_gaugeContainer
            // 
            m_gaugeContainer.AutoLayout = false;
            m_gaugeContainer.BackColor = Color.Transparent;
            m_gaugeContainer.BackFrame.BackColor = Color.Empty;
            m_gaugeContainer.BackFrame.BackGradientEndColor = Color.Empty;
            m_gaugeContainer.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            m_gaugeContainer.BackFrame.FrameColor = Color.Empty;
            m_gaugeContainer.BackFrame.FrameGradientEndColor = Color.Empty;
            m_gaugeContainer.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
            m_gaugeContainer.BackFrame.FrameShape = BackFrameShape.Rectangular;
            m_gaugeContainer.BackFrame.FrameStyle = BackFrameStyle.Simple;
            m_gaugeContainer.BackFrame.FrameWidth = 0F;
            m_gaugeContainer.Dock = DockStyle.Fill;
            m_gaugeContainer.InternalBackgroundPaint = false;
            temperatureGauge.BackFrame.BackColor = SystemColors.ControlLightLight;
            temperatureGauge.BackFrame.BackGradientEndColor = SystemColors.ControlLightLight;
            temperatureGauge.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.VerticalCenter;
            temperatureGauge.BackFrame.FrameColor = Color.Transparent;
            temperatureGauge.BackFrame.FrameGradientEndColor = Color.Transparent;
            temperatureGauge.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
            temperatureGauge.BackFrame.FrameShape = BackFrameShape.Rectangular;
            temperatureGauge.BackFrame.FrameStyle = BackFrameStyle.Simple;
            temperatureGauge.BackFrame.FrameWidth = 0F;
            temperatureGauge.Location.X = 0F;
            temperatureGauge.Location.Y = 0F;
            temperatureGauge.Name = "TemperatureGuage";
            temperaturePointer.BorderColor = Color.DarkGray;
            temperaturePointer.FillGradientType = Dundas.Gauges.WinControl.GradientType.LeftRight;
            temperaturePointer.Name = DEFAULT_TITLE;
            temperaturePointer.Placement = Placement.Outside;
            temperaturePointer.ScaleName = "TemperatureScale";
            temperaturePointer.ShadowOffset = 0F;
            temperaturePointer.ThermometerBackColor = Color.Empty;
            temperaturePointer.ThermometerBackGradientEndColor = Color.Empty;
            temperaturePointer.ThermometerBulbSize = 25F;
            temperaturePointer.Type = LinearPointerType.Bar;
            temperaturePointer.ValueSource = "Value";
            temperaturePointer.Width = 17F;
            minPointer.FillGradientEndColor = Color.Blue;
            minPointer.MarkerLength = 10F;
            minPointer.Name = "MinPointer";
            minPointer.ScaleName = "TemperatureScale";
            minPointer.ThermometerBackColor = Color.Empty;
            minPointer.ThermometerBackGradientEndColor = Color.Empty;
            minPointer.ToolTip = "Minimum";
            minPointer.ValueSource = "Value.MinTemperature";
            minPointer.Width = 15F;
            maxPointer.MarkerLength = 10F;
            maxPointer.Name = "MaxPointer";
            maxPointer.ScaleName = "TemperatureScale";
            maxPointer.ThermometerBackColor = Color.Empty;
            maxPointer.ThermometerBackGradientEndColor = Color.Empty;
            maxPointer.ToolTip = "Maximum";
            maxPointer.ValueSource = "Value.MaxTemperature";
            maxPointer.Width = 15F;
            temperatureGauge.Pointers.Add(temperaturePointer);
            temperatureGauge.Pointers.Add(minPointer);
            temperatureGauge.Pointers.Add(maxPointer);
            temperatureScale.BorderWidth = 1;
            temperatureScale.EndMargin = 5F;
            temperatureScale.FillColor = SystemColors.ControlDark;
            temperatureScale.FillGradientEndColor = SystemColors.ControlLight;
            temperatureScale.FillGradientType = Dundas.Gauges.WinControl.GradientType.VerticalCenter;
            temperatureScale.LabelStyle.DistanceFromScale = 5F;
            temperatureScale.LabelStyle.Font = new Font("Microsoft Sans Serif", 12F);
            temperatureScale.MajorTickMark.BorderColor = Color.Black;
            temperatureScale.MajorTickMark.BorderWidth = 0;
            temperatureScale.MajorTickMark.EnableGradient = false;
            temperatureScale.MajorTickMark.FillColor = Color.Black;
            temperatureScale.MajorTickMark.Interval = 50D;
            temperatureScale.MajorTickMark.Length = 20F;
            temperatureScale.MajorTickMark.Width = 2F;
            temperatureScale.Maximum = DEFAULT_MAXIMUM;
            temperatureScale.Minimum = DEFAULT_MINIMUM;
            temperatureScale.MinorTickMark.BorderColor = Color.Black;
            temperatureScale.MinorTickMark.BorderWidth = 0;
            temperatureScale.MinorTickMark.EnableGradient = false;
            temperatureScale.MinorTickMark.FillColor = Color.Black;
            temperatureScale.MinorTickMark.Interval = 10D;
            temperatureScale.MinorTickMark.Width = 1F;
            temperatureScale.Name = "TemperatureScale";
            temperatureScale.ShadowOffset = 0F;
            temperatureScale.StartMargin = 20F;
            temperatureScale.TickMarksOnTop = true;
            temperatureScale.Width = 25F;
            temperatureGauge.Scales.Add(temperatureScale);
            temperatureGauge.Size.Height = 100F;
            temperatureGauge.Size.Width = 100F;
            m_gaugeContainer.LinearGauges.Add(temperatureGauge);
            m_gaugeContainer.Location = new Point(1, 1);
            m_gaugeContainer.Name = "m_gaugeContainer";
            numericIndicator.BackColor = SystemColors.ControlText;
            numericIndicator.BackGradientEndColor = SystemColors.ControlDarkDark;
            numericIndicator.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
            numericIndicator.BorderColor = Color.Black;
            numericIndicator.DecimalColor = Color.Lime;
            numericIndicator.Decimals = 0;
            numericIndicator.DigitColor = Color.Lime;
            numericIndicator.Digits = 3;
            numericIndicator.Font = new Font("Microsoft Sans Serif", 9F);
            numericIndicator.FormatString = "###0;-##0;";
            numericIndicator.IndicatorStyle = NumericIndicatorStyle.Mechanical;
            numericIndicator.LedDimColor = Color.FromArgb(30, 0, 255, 0);
            numericIndicator.Location.X = 10F;
            numericIndicator.Location.Y = 87F;
            numericIndicator.Name = "NumericIndicator";
            numericIndicator.OffString = "";
            numericIndicator.Parent = "LinearGauges.TemperatureGuage";
            numericIndicator.SeparatorColor = Color.WhiteSmoke;
            numericIndicator.SeparatorWidth = 0F;
            numericIndicator.ShowDecimalPoint = true;
            numericIndicator.ShowLeadingZeros = false;
            numericIndicator.ShowSign = ShowSign.None;
            numericIndicator.Size.Height = 10F;
            numericIndicator.Size.Width = 80F;
            numericIndicator.IndicatorStyle = NumericIndicatorStyle.Mechanical;
            numericIndicator.ValueSource = "Value";
            m_gaugeContainer.NumericIndicators.Add(numericIndicator);
            m_gaugeContainer.RefreshRate = 5D;
            m_gaugeContainer.Size = new Size(103, 388);
            m_gaugeContainer.TabIndex = 5;
            minTemperature.BaseValueName = "Value";
            minTemperature.Name = "MinTemperature";
            maxTemperature.BaseValueName = "Value";
            maxTemperature.Name = "MaxTemperature";
            inputValue.CalculatedValues.Add(minTemperature);
            inputValue.CalculatedValues.Add(maxTemperature);
            inputValue.Name = "Value";
            m_gaugeContainer.Values.Add(inputValue);
            // 
            // m_titleLabel
            // 
            m_titleLabel.Dock = DockStyle.Bottom;
            m_titleLabel.Location = new Point(0, 390);
            m_titleLabel.Name = "m_titleLabel";
            m_titleLabel.Padding = new Padding(0, 6, 0, 0);
            m_titleLabel.Size = new Size(105, 21);
            m_titleLabel.TabIndex = 7;
            m_titleLabel.Text = DEFAULT_TITLE;
            m_titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Thermometer
            // 
            AutoScaleMode = AutoScaleMode.Inherit;
            BackColor = Color.Transparent;
            Controls.Add(m_borderPanel);
            Controls.Add(m_titleLabel);
            Name = "Thermometer";
            Size = new Size(105, 411);
            FontChanged += new EventHandler(OnUserControl_FontChanged);
            m_borderPanel.ResumeLayout(false);
            ((ISupportInitialize)m_gaugeContainer).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Types

        /// <summary>
        /// These names must match the Name values set in InitializeComponent.
        /// </summary>
        private static class Objects
        {
            /// <summary>
            /// Matches minPointer.Name, and MinimumPointer uses it as the key into the gauge's
            /// pointers.
            /// </summary>
            public static string
                MinPointer = "MinPointer";

            /// <summary>
            /// Matches maxPointer.Name and serves as the key in MaximumPointer.
            /// </summary>
            public static string
                MaxPointer = "MaxPointer";

            /// <summary>
            /// Matches the calculated minimum's Name, the part after "Value." in the minimum
            /// pointer's ValueSource.
            /// </summary>
            public static string
                MinTemperature = "MinTemperature";

            /// <summary>
            /// Matches the calculated maximum's Name, referred to as "Value.MaxTemperature" by the
            /// maximum pointer.
            /// </summary>
            public static string
                MaxTemperature = "MaxTemperature";
        }

        #endregion

    }
}
