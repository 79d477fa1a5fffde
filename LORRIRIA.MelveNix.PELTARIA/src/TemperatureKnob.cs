/*
 * A round WinForms control that pairs a Dundas circular gauge and its interactive knob with a
 * regex-filtered text box, so a value can be set between Minimum and Maximum by dragging, by keys
 * or by typing. The constructor takes the single gauge, knob, range, scale and input value built
 * by the designer, and the public properties read and write those parts directly. Every change
 * lands in the gauge's input value. The container's value-changed handler then refreshes the text
 * and raises this control's ValueChanged. While a mouse button is held on the gauge, that event is
 * deferred and raised once on release, using two flags guarded by a shared lock.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Dundas.Gauges.WinControl;
using LORRIRIA.Controls;

namespace LORRIRIA.MelveNix.PELTARIA
{
    internal class TemperatureKnob : UserControl
    {
        /// <summary>
        /// Used when Format is first set, and as the fallback in UpdateText when the custom format
        /// string throws.
        /// </summary>
        private const string DEFAULT_FORMAT = "F1";

        /// <summary>
        /// TextTop is a percentage of the control height on a 0 to 100 scale, not pixels.
        /// </summary>
        private const float DEFAULT_TEXTTOP = 80;
        private const float DEFAULT_TEXTWIDTH = 30;

        private const double DEFAULT_MINIMUM = 0;
        private const double DEFAULT_MAXIMUM = 100;
        private const double DEFAULT_VALUE = 0;

        private System.ComponentModel.IContainer components;
        private GaugeContainer m_gaugeContainer;
        private RegExTextBox m_textBox;

        private CircularGauge m_gauge;
        private Knob m_knob;
        private CircularRange m_range;
        private CircularScale m_scale;
        private InputValue m_value;

        private string m_format;
        private float m_textTop;
        private float m_textWidth;
        private bool m_mouseDown;

        /// <summary>
        /// Set when the value changes during a mouse drag, so that MouseUp raises ValueChanged once
        /// instead of on every step.
        /// </summary>
        private bool m_fireValueChanged;

        /// <summary>
        /// Guards m_mouseDown and m_fireValueChanged, which are shared between the mouse handlers
        /// and the value-changed handler.
        /// </summary>
        private object m_lock = new object();
        public delegate void ValueChangedEventHandler(object sender, EventArgs e);
        public event ValueChangedEventHandler ValueChanged;

        /// <summary>
        /// Create a temperature knob.
        /// </summary>
        public TemperatureKnob()
        {
            InitializeComponent();

            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Index 0 is used for each collection because InitializeComponent adds exactly one
            // gauge, knob, range, scale and input value.
            m_gauge = m_gaugeContainer.CircularGauges[0];
            m_knob = m_gauge.Knobs[0];
            m_range = m_gauge.Ranges[0];
            m_scale = m_gauge.Scales[0];
            m_value = m_gaugeContainer.Values[0];
            m_value.History.Capacity = 0;

            // Each limit setter clamps against the other limit. To move the range past a current
            // bound, set the far bound first: going from 0..100 to 200..300 needs Maximum = 300
            // before Minimum = 200, or Minimum is clamped to 100.
            TextTop = DEFAULT_TEXTTOP;
            TextWidth = DEFAULT_TEXTWIDTH;
            Format = DEFAULT_FORMAT;

            Minimum = DEFAULT_MINIMUM;
            Maximum = DEFAULT_MAXIMUM;
            Value = DEFAULT_VALUE;

            UpdateRegularExpresion();
        }

        /// <summary>
        /// The maximum value.
        /// </summary>
        [DefaultValue(DEFAULT_MAXIMUM)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public double Maximum
        {
            get { return m_scale.Maximum; }
            set
            {
                // Maximum can never fall below Minimum: with Minimum 10, setting 5 stores 10. The
                // range end follows, so the coloured band always spans the whole scale. The
                // current value is not re-clamped here.
                value = Math.Max(value, m_scale.Minimum);
                m_scale.Maximum = value;
                m_range.EndValue = value;
                UpdateRegularExpresion();
            }
        }

        /// <summary>
        /// The minimum value.
        /// </summary>
        [DefaultValue(DEFAULT_MINIMUM)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public double Minimum
        {
            get { return m_scale.Minimum; }
            set
            {
                // This mirrors Maximum, so Minimum never exceeds Maximum, and the range start
                // tracks it.
                value = Math.Min(value, m_scale.Maximum);
                m_scale.Minimum = value;
                m_range.StartValue = value;
                UpdateRegularExpresion();
            }
        }

        /// <summary>
        /// The value.
        /// </summary>
        [DefaultValue(DEFAULT_VALUE)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public double Value
        {
            get { return m_value.Value; }
            // Writing goes through the gauge input value, whose change handler updates the text
            // and raises ValueChanged. This setter does no clamping.
            set { m_value.Value = value; }
        }

        /// <summary>
        /// The value format.
        /// </summary>
        [DefaultValue(DEFAULT_FORMAT)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string Format
        {
            get { return m_format; }
            // The text is reformatted at once with the new format.
            set { m_format = value; UpdateText(); }
        }

        /// <summary>
        /// The width of the text display box.
        /// </summary>
        [DefaultValue(DEFAULT_TEXTWIDTH)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public float TextWidth
        {
            get { return m_textWidth; }
            set
            {
                // A negative width is stored as zero.
                if (value < 0) value = 0;
                m_textWidth = value;
                UpdateTextBoxLocation();
            }
        }

        /// <summary>
        /// The top of the text display box.  This value
        /// defines where the value will be placed along a 100
        /// point scale in height, regardless of the 
        /// control's actual height.
        /// </summary>
        [DefaultValue(DEFAULT_TEXTTOP)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public float TextTop
        {
            get { return m_textTop; }
            set
            {
                // Clamped so the text box top stays within the control's height.
                if (value < 0) value = 0;
                else if (value > 100) value = 100;
                m_textTop = value;
                UpdateTextBoxLocation();
            }
        }

        /// <summary>
        /// If true, condition gauge value can be modified by user.
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool InputEnabled
        {
            get { return m_textBox.Enabled; }
            set
            {
                // Returning early on an unchanged value avoids moving focus again when the state
                // is already set.
                if (m_textBox.Enabled == value) return;
                m_textBox.Enabled = value;
                m_gaugeContainer.TabStop = value;
                m_knob.Interactive = value;
                if (!value)
                {
                    // When input is disabled while focus is inside, focus is handed to the parent.
                    // The border is then repainted to match the control's own focus state.
                    if (this.ContainsFocus) this.Parent.Focus();
                    ShowFocus(this.Focused);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Dundas.Gauges.WinControl.CircularGauge circularGauge1 = new Dundas.Gauges.WinControl.CircularGauge();
            Dundas.Gauges.WinControl.Knob knob1 = new Dundas.Gauges.WinControl.Knob();
            Dundas.Gauges.WinControl.CircularRange circularRange1 = new Dundas.Gauges.WinControl.CircularRange();
            Dundas.Gauges.WinControl.CircularScale circularScale1 = new Dundas.Gauges.WinControl.CircularScale();
            Dundas.Gauges.WinControl.InputValue inputValue1 = new Dundas.Gauges.WinControl.InputValue();
            this.m_gaugeContainer = new Dundas.Gauges.WinControl.GaugeContainer();
            this.m_textBox = new LORRIRIA.Controls.RegExTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_gaugeContainer)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gaugeContainer
            // 
            this.m_gaugeContainer.AutoLayout = false;
            this.m_gaugeContainer.BackColor = System.Drawing.Color.Transparent;
            this.m_gaugeContainer.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            this.m_gaugeContainer.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
            circularGauge1.BackFrame.BackColor = System.Drawing.Color.Transparent;
            circularGauge1.BackFrame.BackGradientEndColor = System.Drawing.Color.Transparent;
            circularGauge1.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            circularGauge1.BackFrame.FrameColor = System.Drawing.Color.Transparent;
            circularGauge1.BackFrame.FrameGradientEndColor = System.Drawing.Color.Transparent;
            circularGauge1.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
            circularGauge1.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Circular;
            circularGauge1.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
            knob1.BorderStyle = Dundas.Gauges.WinControl.GaugeDashStyle.Solid;
            knob1.CapFillColor = System.Drawing.Color.LightGray;
            knob1.CapShadowOffset = 1F;
            knob1.CapWidth = 70F;
            knob1.Cursor = System.Windows.Forms.Cursors.Hand;
            knob1.FillColor = System.Drawing.Color.Silver;
            knob1.FillGradientEndColor = System.Drawing.Color.DimGray;
            knob1.KnobStyle = Dundas.Gauges.WinControl.KnobStyle.Style2;
            knob1.MarkerFillColor = System.Drawing.Color.Black;
            knob1.MarkerFillGradientEndColor = System.Drawing.Color.Black;
            knob1.MarkerPosition = 42F;
            knob1.MarkerStyle = Dundas.Gauges.WinControl.MarkerStyle.Rectangle;
            knob1.MarkerWidth = 12F;
            knob1.Name = "Knob";
            knob1.ScaleName = "Scale";
            knob1.SnappingEnabled = true;
            knob1.SnappingInterval = 1;
            knob1.KnobStyle = Dundas.Gauges.WinControl.KnobStyle.Style2;
            knob1.ValueSource = "Default";
            knob1.Width = 85F;
            circularGauge1.Knobs.Add(knob1);
            circularGauge1.Location.X = 0F;
            circularGauge1.Location.Y = 0F;
            circularGauge1.Name = "Guage";
            circularGauge1.PivotPoint.X = 50F;
            circularGauge1.PivotPoint.Y = 50F;
            circularRange1.DistanceFromScale = 0F;
            circularRange1.EndWidth = 12F;
            circularRange1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            circularRange1.FillGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            circularRange1.Name = "Range";
            circularRange1.Placement = Dundas.Gauges.WinControl.Placement.Outside;
            circularRange1.ScaleName = "Scale";
            circularRange1.StartValue = 0;
            circularRange1.StartWidth = 12F;
            circularGauge1.Ranges.Add(circularRange1);
            circularScale1.BorderWidth = 1;
            circularScale1.FillColor = System.Drawing.Color.Transparent;
            circularScale1.LabelStyle.AllowUpsideDown = true;
            circularScale1.LabelStyle.DistanceFromScale = 5F;
            circularScale1.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 30F);
            circularScale1.LabelStyle.Placement = Dundas.Gauges.WinControl.Placement.Cross;
            circularScale1.MajorTickMark.Length = 20F;
            circularScale1.MajorTickMark.Placement = Dundas.Gauges.WinControl.Placement.Cross;
            circularScale1.MajorTickMark.Width = 1F;
            circularScale1.MinorTickMark.Length = 15F;
            circularScale1.MinorTickMark.Placement = Dundas.Gauges.WinControl.Placement.Cross;
            circularScale1.MinorTickMark.Width = 1F;
            circularScale1.Name = "Scale";
            circularScale1.Radius = 30F;
            circularScale1.StartAngle = 60F;
            circularScale1.SweepAngle = 240F;
            circularScale1.Width = 12F;
            circularGauge1.Scales.Add(circularScale1);
            circularGauge1.Size.Height = 100F;
            circularGauge1.Size.Width = 100F;
            this.m_gaugeContainer.CircularGauges.Add(circularGauge1);
            this.m_gaugeContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gaugeContainer.InternalBackgroundPaint = false;
            this.m_gaugeContainer.Location = new System.Drawing.Point(0, 0);
            this.m_gaugeContainer.Name = "m_gaugeContainer";
            this.m_gaugeContainer.RefreshRate = 5D;
            this.m_gaugeContainer.Size = new System.Drawing.Size(150, 150);
            this.m_gaugeContainer.TabIndex = 39;
            inputValue1.Name = "Default";
            this.m_gaugeContainer.Values.Add(inputValue1);
            this.m_gaugeContainer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnGaugeContainer_MouseUp);
            this.m_gaugeContainer.ValueChanged += new Dundas.Gauges.WinControl.ValueChangedEvent(this.OnGaugeContainer_ValueChanged);
            this.m_gaugeContainer.Enter += new System.EventHandler(this.OnGaugeContainer_Enter);
            this.m_gaugeContainer.Leave += new System.EventHandler(this.OnGaugeContainer_Leave);
            this.m_gaugeContainer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnGaugeContainer_MouseDown);
            // 
            // m_textBox
            // 
            this.m_textBox.BeepOnError = true;
            this.m_textBox.DefaultText = "0.0";
            this.m_textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_textBox.Location = new System.Drawing.Point(48, 120);
            this.m_textBox.Name = "m_textBox";
            this.m_textBox.NextControlOnEnter = false;
            this.m_textBox.RegularExpression = "^(\\d{1,2}|\\d{0,2}\\.\\d{0,1})$";
            this.m_textBox.Size = new System.Drawing.Size(50, 20);
            this.m_textBox.TabIndex = 42;
            this.m_textBox.Text = "0.0";
            this.m_textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_textBox.TextChanged += new System.EventHandler(this.OnTextBox_TextChanged);
            this.m_textBox.Leave += new System.EventHandler(this.OnTextBox_Leave);
            // 
            // TemperatureKnob
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_textBox);
            this.Controls.Add(this.m_gaugeContainer);
            this.Name = "TemperatureKnob";
            ((System.ComponentModel.ISupportInitialize)(this.m_gaugeContainer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Private methods

        /// <summary>
        /// A blue knob border marks keyboard focus and black marks its absence; Enter, Leave and
        /// InputEnabled call this.
        /// </summary>
        private void ShowFocus(bool show)
        {
            Color borderColor = show ? Color.Blue : Color.Black;
            m_knob.BorderColor = borderColor;
        }

        private void UpdateRegularExpresion()
        {
            // Builds the text box pattern. It allows a minus sign only when Minimum is negative,
            // up to digits integer digits, and an optional point with at most one decimal. For
            // Minimum -40 and Maximum 150 the pattern is ^((\-?)(\d{0,3})((\.\d?)?))?$.
            bool allowNegative = (Minimum < 0);
            double maxValue = Math.Max(Math.Abs(Minimum), Math.Abs(Maximum));
            // Counts integer digits of the largest magnitude. 99 gives log10(100) = 2, so 2
            // digits; 100 gives log10(101) ≈ 2.004, so 3 digits.
            int digits = (int)Math.Ceiling(Math.Log10(maxValue + 1));

            StringBuilder sb = new StringBuilder();
            sb.Append("^(");
            if (allowNegative)
            {
                sb.Append(@"(\-?)");
            }
            // The braces are passed as arguments because literal braces in the format string would
            // be parsed as placeholders.
            sb.AppendFormat(@"(\d{0}0,{1}{2})", "{", digits, "}");
            sb.AppendFormat(@"((\.\d?)?)", new object[] { });
            sb.Append(")?$");
            m_textBox.RegularExpression = sb.ToString();
        }

        private void UpdateText()
        {
            // An invalid Format string makes double.ToString throw a FormatException, and the
            // catch then falls back to F1.
            try
            {
                double value = m_value.Value;
                string s = value.ToString(m_format);
                m_textBox.Text = m_value.Value.ToString(m_format);
            }
            catch
            {
                m_textBox.Text = m_value.Value.ToString(DEFAULT_FORMAT);
            }
        }

        private void UpdateTextBoxLocation()
        {
            // With height 150 and TextTop 80, the top is 120. The box is centred horizontally:
            // width 150 and TextWidth 30 give a left of 60.
            m_textBox.Top = (int)Math.Floor(this.Height * (m_textTop / 100.0));
            float w = m_textWidth;
            m_textBox.Width = (int)w;
            m_textBox.Left = (int)Math.Round((this.Width - w) / 2);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Keeps the control round.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The control is squared to its larger side. Setting Width and Height re-enters
            // OnResize, but both sides are then equal, so the sizes stop changing.
            int m = Math.Max(Width, Height);
            this.Width = m;
            this.Height = m;
            UpdateTextBoxLocation();
        }

        /// <summary>
        /// Allows keyboard function near control.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // When input is disabled, the keys fall through to normal dialog handling such as tab
            // navigation.
            if (!InputEnabled) return base.ProcessDialogKey(keyData);
            double dValue = 0;
            switch (keyData)
            {
                case Keys.Up:
				case Keys.Add:
                    dValue = 1;
                    break;
                case Keys.Down:
				case Keys.Subtract:
                    dValue = -1;
                    break;
                case Keys.Prior:
                    dValue = 10;
                    break;
                case Keys.Next:
                    dValue = -10;
                    break;
                default:
                    return base.ProcessDialogKey(keyData);
            }
            // Rounding after the step snaps the value to whole numbers: 21.4 plus Up gives 22.4,
            // stored as 22. The result is clamped to the scale, and returning true marks the key
            // as handled.
            double newValue = Math.Round(m_value.Value + dValue);
            if (newValue < m_scale.Minimum) newValue = m_scale.Minimum;
            if (newValue > m_scale.Maximum) newValue = m_scale.Maximum;
            m_value.Value = newValue;
            return true;
        }

        private void OnGaugeContainer_Enter(object sender, EventArgs e)
        {
            ShowFocus(true);
        }

        private void OnGaugeContainer_Leave(object sender, EventArgs e)
        {
            ShowFocus(false);
        }

        private void OnGaugeContainer_MouseDown(object sender, MouseEventArgs e)
        {
            lock (m_lock)
            {
                m_mouseDown = true;
            }
        }

        private void OnGaugeContainer_MouseUp(object sender, MouseEventArgs e)
        {
            lock (m_lock)
            {
                m_mouseDown = false;
                // A value change seen during the drag is reported once, now that the button is
                // released.
                if (m_fireValueChanged) OnValueChanged(new EventArgs());
                m_fireValueChanged = false;
            }
        }

        private void OnGaugeContainer_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Text is left alone while the user is typing in the box; it is reformatted when the
            // box loses focus.
            if (!m_textBox.Focused) UpdateText();
            lock (m_lock)
            {
                // Keyboard and typed changes arrive with no mouse down, so they raise the event
                // immediately. During a drag the change is only recorded.
                m_fireValueChanged = m_mouseDown;
                if (!m_mouseDown) OnValueChanged(new EventArgs());
            }
        }

        private void OnTextBox_TextChanged(object sender, EventArgs e)
        {
            // Typed text is clamped to the limits: "150" with Maximum 100 becomes 100. The value
            // is written only when it differs, which avoids redundant change events.
            double v = StringConvert.ToDouble(m_textBox.Text, 0);
            if (v < Minimum) v = Minimum;
            if (v > Maximum) v = Maximum;
            if (v != m_value.Value) m_value.Value = v;
            if (!m_textBox.Focused) UpdateText();
        }

        private void OnTextBox_Leave(object sender, EventArgs e)
        {
            // Leaving the box replaces partial entries such as "12." with the formatted current
            // value.
            UpdateText();
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null) ValueChanged(this, e);
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            // The gauge container fills the control, so its background is kept in step with the
            // control's BackColor.
            m_gaugeContainer.BackColor = BackColor;
        }
        #endregion
    }
}
