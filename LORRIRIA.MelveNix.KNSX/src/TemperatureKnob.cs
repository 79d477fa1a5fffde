/*
 * A WinForms user control for picking a number three ways: by turning a gauge knob, by typing into
 * a pattern-checked text box, or with the arrow, plus/minus and page keys. The constructor takes
 * the first gauge, knob, range, scale and input value that InitializeComponent built and keeps
 * them in fields. It then applies the defaults through the public properties. Those properties
 * push the limits into the scale and range and rebuild the text box pattern. A change to the input
 * value comes back through the container's ValueChanged handler, which reformats the text and
 * raises ValueChanged. While a mouse button is held on the gauge, that event is held back until
 * MouseUp.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;

using System.ComponentModel;

using Dundas.Gauges.WinControl;


namespace LORRIRIA.MelveNix.KNSX
{
    internal class TemperatureKnob : UserControl
    {
        #region Fields

        /// <summary>
        /// Guards m_mouseDown and m_fireValueChanged, which the mouse handlers and the value-change
        /// handler both read and write.
        /// </summary>
        private object m_lock = new object();
        private IContainer components = null;

        private const String DEFAULT_FORMAT = "F1";
        private const float DEFAULT_TEXTTOP = 80;
        private const int DEFAULT_TEXTWIDTH = 30;
        private const double DEFAULT_MINIMUM = 0;
        private const double DEFAULT_MAXIMUM = 100;
        private const double DEFAULT_VALUE = 0;

        private GaugeContainer m_gaugeContainer;
        private LORRIRIA.Controls.RegExTextBox m_textBox;
        
        private CircularGauge m_gauge;
        private Knob m_knob;
        private CircularRange m_range;
        private CircularScale m_scale;
        private InputValue m_value;

        /// <summary>
        /// True from MouseDown until MouseUp on the gauge container; while it is set, ValueChanged
        /// is deferred.
        /// </summary>
        private bool m_mouseDown = false;
        /// <summary>
        /// Records that the value changed during a drag, so MouseUp raises ValueChanged once for
        /// the whole drag.
        /// </summary>
        private bool m_fireValueChanged = false;

        private String m_format;
        private float m_textTop;
        #endregion

        #region Events
        public event ValueChangedEventHandler ValueChanged;

        public delegate void ValueChangedEventHandler(object sender, EventArgs e);
        #endregion

        #region Life Cycle

        public TemperatureKnob()
        {
            // Must run first because the next lines index into the collections it fills; an empty
            // collection would make the [0] lookups throw.
            InitializeComponent();

            // Have the control support transparent back color
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Get the default pointers from the controls
            m_gauge = m_gaugeContainer.CircularGauges[0];
            m_knob = m_gauge.Knobs[0];
            m_range = m_gauge.Ranges[0];
            m_scale = m_gauge.Scales[0];
            m_value = m_gaugeContainer.Values[0];

            // Disable the history in the value
            m_value.History.Capacity = 0;

            // Set the default values 
            TextTop = DEFAULT_TEXTTOP;
            // TextTop and TextWidth each relayout, and Format reformats the text. Minimum is set
            // before Maximum, so each one is clamped against whatever the scale holds at that
            // moment.
            TextWidth = DEFAULT_TEXTWIDTH;
            Format = DEFAULT_FORMAT;
            Minimum = DEFAULT_MINIMUM;
            Maximum = DEFAULT_MAXIMUM;
            Value = 0;     

            UpdateRegularExpresion();

        }
        #endregion

        #region Methods


        private void ShowFocus(Boolean show)
        {
            // Blue border while the gauge has focus, black otherwise.
            m_knob.BorderColor = show ? Color.Blue : Color.Black;
        }

        /// <summary>
        /// Update the regular expression on the text box
        /// </summary>
        private void UpdateRegularExpresion()
        {

            // Builds the pattern from the limits. With Minimum 0 and Maximum 100, absMax is 100
            // and Ceiling(Log10(101)) gives 3, so the pattern is ^((\d{0,3})((\.\d?)?))?$. With
            // Minimum -20 and Maximum 50 it gives 2 digits plus an optional leading minus.
            Boolean isNeg            = Minimum < 0;
            Double absMax            = Math.Max(Math.Abs(Minimum), Math.Abs(Maximum));
            Int32 numberOfDigits     = ((Int32)Math.Ceiling(Math.Log10(absMax + 1)));

            StringBuilder sb = new StringBuilder();
            sb.Append("^(");
            if (isNeg)
                sb.Append(@"(\-?)");
            // The braces are passed as arguments because literal braces in a format string would
            // need escaping; the result is \d{0,N}.
            sb.AppendFormat(@"(\d{0}0,{1}{2})", "{", numberOfDigits, "}");
            // Allows an optional point with at most one digit after it. The outer group is
            // optional, so empty text also matches.
            sb.AppendFormat(@"((\.\d?)?)");
            sb.Append(")?$");

            
            m_textBox.RegularExpression = sb.ToString();
        }

        /// <summary>
        /// Update the text field with the updated value
        /// </summary>
        private void UpdateText()
        {
            // If formatting with m_format throws, for example on an invalid format string, the
            // text falls back to the F1 default.
            try
            {
                String text = m_value.Value.ToString(m_format);
                m_textBox.Text = m_value.Value.ToString(m_format);

            }
            catch
            {
                m_textBox.Text = m_value.Value.ToString(DEFAULT_FORMAT);
            }
        }

        /// <summary>
        /// Layout the control
        /// </summary>
        private void UpdateLayout(bool scaling = false)
        {
            // The gauge container fills the whole control.
            m_gaugeContainer.Left = 0;
            m_gaugeContainer.Top = 0;
            m_gaugeContainer.Width = this.Width;
            m_gaugeContainer.Height = this.Height;

            // The text box sits 2 pixels above the bottom edge and is centred across the width;
            // with Width 150 and a text box of 50, Left = Round(100 / 2) = 50.
            m_textBox.Top = this.Height - m_textBox.Height - 2;

            m_textBox.Left = (Int32)Math.Round((this.Width - m_textBox.Width) / 2.0);

        }

        #endregion

        #region Overrides
        /// <summary>
        /// Override the OnResize to ensure the control is square
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Keeps the control square by taking the larger side, so 150x100 becomes 150x150. When
            // the nested resize runs, the sides are already equal, so nothing further changes.
            Int32 newSize = Math.Max(this.Width, this.Height);
            this.Width = newSize;
            this.Height = newSize;

            UpdateLayout();
        }

        /// <summary>
        /// Override to process the key presses from the user
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // When input is disabled, every key passes straight to the base handling.
            if (!InputEnabled) return base.ProcessDialogKey(keyData);
            Double increment = 0;
            switch(keyData)
            {
                case Keys.Up:
                case Keys.Add:
                    increment = 1;
                    break;
                case Keys.Down:
                case Keys.Subtract:
                    increment = -1;
                    break;
                case Keys.Prior:
                    increment = 10;
                    break;
                case Keys.Next:
                    increment = -10;
                    break;
                default:
                    return base.ProcessDialogKey(keyData);

            }

            // The result is rounded after the step, so 20.4 + 1 gives 21, and 21.5 rounds to 22
            // under Math.Round's to-even rule. It is then clamped to the scale limits. Returning
            // true marks the key as handled.
            Double newValue = Math.Round(m_value.Value + increment);
            if (newValue < m_scale.Minimum)
                newValue = m_scale.Minimum;
            if (newValue > m_scale.Maximum)
                newValue = m_scale.Maximum;
            m_value.Value = newValue;

            return true;
        }


        #endregion

        #region Inner Events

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
            // Only the flag is set here; ValueChanged handles any value change made during the
            // drag.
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
                // Raises a single ValueChanged if any change happened during the drag, then clears
                // the flag for the next one.
                if (m_fireValueChanged)
                    OnValueChanged(new EventArgs());
                m_fireValueChanged = false;
            }

        }

        private void OnGaugeContainer_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            // The text is refreshed on every change, drag or not. The event is raised at once
            // unless a button is down; in that case the flag is set and MouseUp raises it instead.
            UpdateText();
            lock (m_lock)
            {
                m_fireValueChanged = m_mouseDown;
                if (!m_mouseDown)
                    OnValueChanged(new EventArgs());
            }
        }

        private void OnTextBox_Validating(object sender, CancelEventArgs e)
        {
            // Leaving the text box applies the typed value exactly as an explicit commit does.
            OnTextBox_Commit(sender, e);
        }

        private void OnTextBox_Commit(object sender, EventArgs e)
        {
            // The typed value is clamped to the limits. The pattern allows as many digits as the
            // larger limit has, so with Maximum 100 the entry 250 is accepted and becomes 100.
            Double newValue = StringConvert.ToDouble(m_textBox.Text, 0);

            if (newValue < Minimum)
                newValue = Minimum;
            if (newValue > Maximum)
                newValue = Maximum;

            // Only a real change is written to the input value. The text is reformatted either
            // way, so "12" shows as "12.0" under F1.
            if (newValue != m_value.Value)
                m_value.Value = newValue;
            UpdateText();

        }
        #endregion

        #region Event Firing


        /// <summary>
        /// Fires the event indicating the Value has changed
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnValueChanged(EventArgs e)
        {
            if(ValueChanged != null)
                ValueChanged(this, e);
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Forward the backcolor change to the gauge container
        /// </summary>
        /// <param name="e"></param>
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);

            // Keeps the gauge container's background in step with the control's, including
            // transparent colours, which the control's style allows.
            m_gaugeContainer.BackColor = this.BackColor;
        }

        #endregion

        #region Properties


        [DefaultValue(DEFAULT_MAXIMUM)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public double Maximum
        {
            get
            {
                return m_scale.Maximum;
            }
            set
            {
                // Do not allow the value to be lower than the minimum
                value = System.Math.Max(value, m_scale.Minimum);

                // Update the gauge
                m_scale.Maximum = value;
                m_range.EndValue = value;

                // Update the regular expression
                UpdateRegularExpresion();
            }
        }


        [DefaultValue(DEFAULT_MINIMUM)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public double Minimum
        {
            get
            {
                return m_scale.Minimum;
            }
            set
            {
                // Do not allow the value to be larger than the maximum
                value = System.Math.Min(value, m_scale.Maximum);

                // Update the scale
                m_scale.Minimum = value;
                m_range.StartValue = value;   

                // Update the regular expression
                UpdateRegularExpresion();
            }
        }

        [DefaultValue(DEFAULT_VALUE)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public double Value
        {
            get
            {
                return m_value.Value;
            }
            set
            {
                // No clamping is done here; the value goes straight to the input value.
                m_value.Value = value;
            }
        }

        [DefaultValue(DEFAULT_FORMAT)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public String Format
        {
            get
            {
                return m_format;
            }
            set
            {
                m_format = value;
                // A new format takes effect on the displayed text at once.
                UpdateText();
            }

        }

        [DefaultValue(DEFAULT_TEXTWIDTH)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Int32 TextWidth
        {
            get
            {
                return m_textBox.Width;
            }
            set
            {
                // Negative widths become 1; a width of zero is kept.
                if (value < 0)
                    value = 1;
                m_textBox.Width = value;
                UpdateLayout();
            }
        }


        [DefaultValue(DEFAULT_TEXTTOP)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public float TextTop
        {
            get
            {
                return m_textTop;
            }
            set
            {
                // Clamped to the 0..100 range and stored, then the control is laid out again.
                if (value < 0f)
                    value = 0f;
                if (value > 100f)
                    value = 100f;
                m_textTop = value;
                UpdateLayout();
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool InputEnabled
        {
            get
            {
                return m_textBox.Enabled;
            }
            set
            {
                // Returns early when nothing changes, so the focus handling below runs only on a
                // real switch.
                if (m_textBox.Enabled == value)
                    return;
                m_textBox.Enabled = value;
                // The gauge's tab stop and knob dragging follow the text box's enabled state.
                m_gaugeContainer.TabStop = value;
                m_knob.Interactive = value;

                if (!value)
                {
                    // When input is disabled while focus is inside the control, focus moves to the
                    // parent, and the border is reset to match.
                    if (ContainsFocus)
                        this.Parent.Focus();
                    ShowFocus(Focused);
                }
            }
        }
        #endregion

        #region Scaling

        /// <summary>
        /// Captured on the first ScaleControl call. Every later scaling works from these originals,
        /// so repeated factors don't compound.
        /// </summary>
        private Point? m_designLocation = null;
        private Size? m_designSize = null;
        private Size? m_designTextBoxSize = null;
        /// <summary>
        /// Returning false stops the base class from scaling the child controls; ScaleControl sizes
        /// the text box itself.
        /// </summary>
        protected override bool ScaleChildren
        {
            get
            {
                return false;
            }
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            
            // Record the design time size
            if(!m_designLocation.HasValue)
                m_designLocation = Location;
            if(!m_designSize.HasValue)
                m_designSize = Size;
            if (!m_designTextBoxSize.HasValue)
                m_designTextBoxSize = m_textBox.Size;

            Point  location = m_designLocation.Value;
            // Ceiling rounds up: a design width of 150 at factor 1.25 gives 188. Only the text box
            // width is scaled; its height is left alone.
            Left = (Int32)Math.Ceiling(location.X * factor.Width);
            Top  = (Int32)Math.Ceiling(location.Y * factor.Height);

            Size   size     = m_designSize.Value;
            Width  = (Int32)Math.Ceiling(size.Width  * factor.Width);
            Height = (Int32) Math.Ceiling(size.Height * factor.Height);

            Size textBoxSize       = m_designTextBoxSize.Value;
            m_textBox.Width        = (Int32)Math.Ceiling(textBoxSize.Width * factor.Width);

            UpdateLayout(true);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, not when called from
            // finalisation.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Dundas.Gauges.WinControl.CircularGauge o_gauge = new Dundas.Gauges.WinControl.CircularGauge();
            Dundas.Gauges.WinControl.Knob o_Knob = new Dundas.Gauges.WinControl.Knob();
            Dundas.Gauges.WinControl.CircularRange o_Range = new Dundas.Gauges.WinControl.CircularRange();
            Dundas.Gauges.WinControl.CircularScale o_Scale = new Dundas.Gauges.WinControl.CircularScale();
            Dundas.Gauges.WinControl.InputValue o_Value = new Dundas.Gauges.WinControl.InputValue();

            this.m_gaugeContainer = new Dundas.Gauges.WinControl.GaugeContainer();

            this.m_textBox = new LORRIRIA.Controls.RegExTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_gaugeContainer)).BeginInit();
            this.SuspendLayout();
            // 
            // m_gaugeContainer
            // 
            this.m_gaugeContainer.AutoLayout = false;
            this.m_gaugeContainer.BackColor = Color.Transparent;

            // Configure the outer most frame
            this.m_gaugeContainer.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            this.m_gaugeContainer.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;

            // Make the gauge's background transparent
            o_gauge.BackFrame.BackColor = Color.Transparent;
            o_gauge.BackFrame.BackGradientEndColor = Color.Transparent;
            o_gauge.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            o_gauge.BackFrame.FrameColor = Color.Transparent;
            o_gauge.BackFrame.FrameGradientEndColor = Color.Transparent;
            o_gauge.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
            o_gauge.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Circular;
            o_gauge.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
    
            // Configure the knob
            o_Knob.BorderStyle = Dundas.Gauges.WinControl.GaugeDashStyle.Solid;
            o_Knob.CapFillColor = System.Drawing.Color.LightGray;
            o_Knob.CapShadowOffset = 1F;
            o_Knob.CapWidth = 70F;
            o_Knob.Cursor = System.Windows.Forms.Cursors.Hand;
            o_Knob.FillColor = System.Drawing.Color.Silver;
            o_Knob.FillGradientEndColor = System.Drawing.Color.DimGray;
            o_Knob.KnobStyle = Dundas.Gauges.WinControl.KnobStyle.Style2;
            o_Knob.MarkerFillColor = System.Drawing.Color.Black;
            o_Knob.MarkerFillGradientEndColor = System.Drawing.Color.Black;
            o_Knob.MarkerPosition = 42F;
            o_Knob.MarkerStyle = Dundas.Gauges.WinControl.MarkerStyle.Rectangle;
            o_Knob.MarkerWidth = 12F;
            o_Knob.Name = "Knob";
            o_Knob.ScaleName = "Scale";
            o_Knob.SnappingEnabled = true;
            o_Knob.SnappingInterval = 1d;
            o_Knob.KnobStyle = Dundas.Gauges.WinControl.KnobStyle.Style2;
            o_Knob.ValueSource = "Default";
            o_Knob.Width = 85F;
            
            
            o_gauge.Knobs.Add(o_Knob);
            o_gauge.Location.X = 0F;
            o_gauge.Location.Y = 0F;
            o_gauge.Name = "Guage";
            o_gauge.PivotPoint.X = 50F;
            o_gauge.PivotPoint.Y = 50F;

            o_Range.DistanceFromScale = 0F;
            o_Range.EndWidth = 12F;
            o_Range.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            o_Range.FillGradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            o_Range.Name = "Range";
            o_Range.Placement = Dundas.Gauges.WinControl.Placement.Cross;
            o_Range.ScaleName = "Scale";
            o_Range.StartValue = 0D;
            o_Range.StartWidth = 12F;
            o_gauge.Ranges.Add(o_Range);

   
            // Scale wide background
            o_Scale.BorderWidth = 1;
            o_Scale.FillColor = System.Drawing.Color.Transparent;
            // Configure the tick mark labels
            o_Scale.LabelStyle.AllowUpsideDown = true;
            o_Scale.LabelStyle.DistanceFromScale = 5F;
            o_Scale.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 30F);
            o_Scale.LabelStyle.Placement = Dundas.Gauges.WinControl.Placement.Outside;
            // Configure the major tick marks
            o_Scale.MajorTickMark.Length = 20F;
            o_Scale.MajorTickMark.Placement = Dundas.Gauges.WinControl.Placement.Outside;
            o_Scale.MajorTickMark.Width = 1F;
            // Configure the minor tick marks
            o_Scale.MinorTickMark.Length = 15F;
            o_Scale.MinorTickMark.Placement = Dundas.Gauges.WinControl.Placement.Outside;
            o_Scale.MinorTickMark.Width = 1F;
            o_Scale.Name = "Scale";
            o_Scale.Radius = 30F;
            o_Scale.StartAngle = 60F;
            o_Scale.SweepAngle = 240F;
            o_Scale.Width = 12F;
            o_gauge.Scales.Add(o_Scale);

            o_gauge.Size.Height = 100F;
            o_gauge.Size.Width = 100F;
            this.m_gaugeContainer.CircularGauges.Add(o_gauge);
            this.m_gaugeContainer.InternalBackgroundPaint = false;
            this.m_gaugeContainer.Location = new System.Drawing.Point(0, 0);
            this.m_gaugeContainer.Name = "m_gaugeContainer";
            this.m_gaugeContainer.RefreshRate = 5D;
            this.m_gaugeContainer.Size = new System.Drawing.Size(150, 150);
            this.m_gaugeContainer.TabIndex = 39;
            o_Value.Name = "Default";
            this.m_gaugeContainer.Values.Add(o_Value);
            this.m_gaugeContainer.ValueChanged += new Dundas.Gauges.WinControl.ValueChangedEvent(this.OnGaugeContainer_ValueChanged);
            m_gaugeContainer.Enter += new System.EventHandler(OnGaugeContainer_Enter);
            m_gaugeContainer.Leave += new System.EventHandler(OnGaugeContainer_Leave);
            m_gaugeContainer.MouseDown += new MouseEventHandler(OnGaugeContainer_MouseDown);
            m_gaugeContainer.MouseUp += new MouseEventHandler(OnGaugeContainer_MouseUp);

            // 
            // m_textBox
            // 
            this.m_textBox.BeepOnError = true;
            this.m_textBox.DefaultText = "0.0";
            this.m_textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_textBox.Location = new System.Drawing.Point(48, 120);
            this.m_textBox.Name = "m_textBox";
            this.m_textBox.RegularExpression = "^(\\d{1,2}|\\d{0,2}\\.\\d{0,1})$";
            this.m_textBox.Size = new System.Drawing.Size(50, 20);
            this.m_textBox.TabIndex = 42;
            this.m_textBox.Text = "0.0";
            this.m_textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_textBox.Commit += new System.EventHandler(this.OnTextBox_Commit);
            this.m_textBox.Validating += new CancelEventHandler(OnTextBox_Validating);
            // 
            // TemperatureKnob
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_textBox);
            this.Controls.Add(this.m_gaugeContainer);

            this.Name = "TemperatureKnob";
            ((System.ComponentModel.ISupportInitialize)(this.m_gaugeContainer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
