/*
 * A Windows Forms control that shows one number on a Dundas gauge numeric indicator, with an
 * optional caption label docked beneath it. The constructor builds the child controls, then caches
 * the gauge container's first numeric indicator and first input value. The properties read and
 * write these cached objects directly, and the indicator is bound to the input through its "Value"
 * source name. Title, suffix and units together make up the caption text in UpdateTitleLabel, and
 * font or visibility changes resize the label. Disabling the control forces the value to NaN, and
 * changing units converts the current value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using System.Windows.Forms;
using Dundas.Gauges.WinControl;
using LORRIRIA;

namespace LORRIRIA.MelveNix.KNSX
{
    class NumericLedIndicator : UserControl
    {
        #region Constants

        private const int DEFAULT_DIGITS = 3;
        private const bool DEFAULT_SHOWLEADINGZEROS = false;
        private const bool DEFAULT_SHOWTITLE = true;
        private const string DEFAULT_TITLE = "";
        private const string DEFAULT_TITLE_SUFFIX = "";
        /// <summary>
        /// NaN is the starting value, and it is also what gets stored whenever the control is
        /// disabled or a unit conversion throws.
        /// </summary>
        private const double DEFAULT_VALUE = double.NaN;

        #endregion

        #region Private Fields

        private System.Windows.Forms.Label m_titleLabel;
        private System.Windows.Forms.Panel m_indentPanel;
        private System.Windows.Forms.Panel m_borderPanel;
        private Dundas.Gauges.WinControl.GaugeContainer m_guageContainer;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Private Variables

        /// <summary>
        /// Both fields are assigned only in the constructor, from the single indicator and single
        /// input value that InitializeComponent adds, and every property below relies on them.
        /// </summary>
        private NumericIndicator m_indicator;
        private InputValue m_value;
        /// <summary>
        /// Holds the units that the current Value is expressed in, so changing Units converts Value
        /// from these units.
        /// </summary>
        private Units m_units = Units.None;
        private bool m_showTitle;
        private string m_title = DEFAULT_TITLE;
        private string m_titleSuffix = DEFAULT_TITLE_SUFFIX;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// The constructor.
        /// </summary>
        public NumericLedIndicator()
        {
            // This call must come first, because the index lookups below need the indicator and
            // input value that it creates.
            InitializeComponent();

            // Save references to commonly accessed items.

            m_indicator = m_guageContainer.NumericIndicators[0];
            m_value = m_guageContainer.Values[0];

            // Initialize properties.

            Digits = DEFAULT_DIGITS;
            // m_showTitle starts as false, so assigning true here counts as a change and runs
            // AdjustLabelSize to size and show the label.
            ShowTitle = DEFAULT_SHOWTITLE;
            // m_title already equals DEFAULT_TITLE, so this setter returns early and does not call
            // UpdateTitleLabel.
            Title = DEFAULT_TITLE;
            Value = DEFAULT_VALUE;
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Sizes the label to one line of the control's font plus its padding. For example, a font
        /// height of 13.2 rounds up to 14, and adding the vertical padding of 5 + 3 gives a label
        /// height of 22. The label is hidden when the title is off or the rounded height is below
        /// 1.
        /// </summary>
        private void AdjustLabelSize()
        {
            if (m_showTitle)
            {
                int height = (int)Math.Ceiling((double)Font.GetHeight());
                m_titleLabel.Height = height + m_titleLabel.Padding.Vertical;
                m_titleLabel.Visible = height >= 1;
            }
            else
            {
                m_titleLabel.Visible = false;
            }
        }

        private void UpdateTitleLabel()
        {
            string abbreviation = UnitsTool.GetAbbreviation(m_units);
            // With title "Depth", abbreviation "m" and suffix ":" the caption becomes "Depth
            // (m):". With no abbreviation, the parentheses are dropped and it becomes "Depth:".
            string formatString = (abbreviation.Length > 0) ? "{0} ({1}){2}" : "{0}{2}";
            m_titleLabel.Text = string.Format(formatString, m_title, abbreviation, m_titleSuffix);
            AdjustLabelSize();
        }

        #endregion

        #region Overrides

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // Re-enabling the control does not restore the earlier value, so a new value must be
            // assigned after that.
            if (Enabled == false)
                this.Value = double.NaN;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            AdjustLabelSize();
        }

        #endregion

        #region Public Properties

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int Digits
        {
            get { return m_indicator.Digits; }
            set { m_indicator.Digits = value; }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue("")]
        public string NumericFormatString
        {
            get { return m_indicator.FormatString; }
            set
            {
                // An empty string is stored as null, so the indicator treats empty and null in the
                // same way.
                if (value != null && value.Length <= 0)
                    value = null;

                m_indicator.FormatString = value;
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(DEFAULT_TITLE)]
        [Editor("System.ComponentModel.Design.MultilineStringEditor", typeof(UITypeEditor))]
        public string Title
        {
            get { return m_title; }
            set
            {
                // Returning early on an unchanged value avoids rebuilding the caption for nothing.
                if (m_title == value)
                    return;

                m_title = value;
                UpdateTitleLabel();
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(DEFAULT_TITLE_SUFFIX)]
        public string TitleSuffix
        {
            get { return m_titleSuffix; }
            set
            {
                if (m_titleSuffix == value)
                    return;

                m_titleSuffix = value;
                UpdateTitleLabel();
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(DEFAULT_SHOWLEADINGZEROS)]
        public bool ShowLeadingZeros
        {
            get { return m_indicator.ShowLeadingZeros; }
            set { m_indicator.ShowLeadingZeros = value; }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(DEFAULT_SHOWTITLE)]
        public bool ShowTitle
        {
            get { return m_showTitle; }
            set
            {
                if (m_showTitle != value)
                {
                    m_showTitle = value;
                    AdjustLabelSize();
                }
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(DEFAULT_VALUE)]
        public double Value
        {
            get { return m_value.Value; }
            set
            {
                // While the control is disabled, every assigned value is replaced with NaN.
                if (Enabled == false)
                    value = double.NaN;

                m_value.Value = value;
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(null)]
        public string OffString
        {
            get { return m_indicator.OffString; }
            set { m_indicator.OffString = value; }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(Units.None)]
        public Units Units
        {
            get { return m_units; }
            set
            {
                Units oldUnits = m_units;
                if (oldUnits == value)
                    return;

                // Convert the current value from its present units to the new units.

                try
                {
                    // The conversion reads through the Value getter and writes through the Value
                    // setter, so a disabled control still ends up with NaN. m_units is updated
                    // only afterwards, which means it still holds the old units during the
                    // conversion.
                    Value = UnitsTool.Convert(Value, oldUnits, value);
                }
                catch
                {
                    // bad conversion, reset value
                    Value = double.NaN;
                }

                m_units = value;
                UpdateTitleLabel();
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Padding GuageIndent
        {
            // The padding of the indent panel insets the bordered panel that holds the gauge.
            get { return m_indentPanel.Padding; }
            set { m_indentPanel.Padding = value; }
        }
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, and the base call
            // then handles the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator1 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue1 = new Dundas.Gauges.WinControl.InputValue();
            this.m_titleLabel = new System.Windows.Forms.Label();
            this.m_indentPanel = new System.Windows.Forms.Panel();
            this.m_borderPanel = new System.Windows.Forms.Panel();
            this.m_guageContainer = new Dundas.Gauges.WinControl.GaugeContainer();
            this.m_indentPanel.SuspendLayout();
            this.m_borderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_guageContainer)).BeginInit();
            this.SuspendLayout();
            // 
            // m_titleLabel
            // 
            this.m_titleLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_titleLabel.Location = new System.Drawing.Point(0, 97);
            this.m_titleLabel.Name = "m_titleLabel";
            this.m_titleLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 3);
            this.m_titleLabel.Size = new System.Drawing.Size(181, 19);
            this.m_titleLabel.TabIndex = 18;
            this.m_titleLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_indentPanel
            // 
            this.m_indentPanel.Controls.Add(this.m_borderPanel);
            this.m_indentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_indentPanel.Location = new System.Drawing.Point(0, 0);
            this.m_indentPanel.Name = "m_indentPanel";
            this.m_indentPanel.Size = new System.Drawing.Size(181, 97);
            this.m_indentPanel.TabIndex = 19;
            // 
            // m_borderPanel
            // 
            this.m_borderPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_borderPanel.Controls.Add(this.m_guageContainer);
            this.m_borderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_borderPanel.Location = new System.Drawing.Point(0, 0);
            this.m_borderPanel.Name = "m_borderPanel";
            this.m_borderPanel.Size = new System.Drawing.Size(181, 97);
            this.m_borderPanel.TabIndex = 18;
            // 
            // m_guageContainer
            // 
            this.m_guageContainer.BackColor = System.Drawing.SystemColors.Window;
            this.m_guageContainer.BackFrame.BackColor = System.Drawing.Color.DimGray;
            this.m_guageContainer.BackFrame.BackGradientEndColor = System.Drawing.Color.White;
            this.m_guageContainer.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.HorizontalCenter;
            this.m_guageContainer.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
            this.m_guageContainer.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            this.m_guageContainer.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.None;
            this.m_guageContainer.BackFrame.FrameWidth = 0F;
            this.m_guageContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_guageContainer.InternalBackgroundPaint = false;
            this.m_guageContainer.Location = new System.Drawing.Point(0, 0);
            this.m_guageContainer.Name = "m_guageContainer";
            numericIndicator1.BackColor = System.Drawing.Color.Black;
            numericIndicator1.BackGradientEndColor = System.Drawing.Color.DimGray;
            numericIndicator1.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
            numericIndicator1.BorderWidth = 0;
            numericIndicator1.DecimalColor = System.Drawing.Color.Lime;
            numericIndicator1.Decimals = 0;
            numericIndicator1.DigitColor = System.Drawing.Color.Lime;
            numericIndicator1.Digits = 3;
            numericIndicator1.Font = new System.Drawing.Font("Arial Black", 9.75F, System.Drawing.FontStyle.Bold);
            numericIndicator1.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            numericIndicator1.LedDimColor = System.Drawing.Color.FromArgb(40, 0, 255, 0);
            numericIndicator1.Location.X = 0F;
            numericIndicator1.Location.Y = 0F;
            numericIndicator1.Name = "Indicator";
            numericIndicator1.OffString = "";
            numericIndicator1.Parent = "";
            numericIndicator1.ShowDecimalPoint = true;
            numericIndicator1.ShowLeadingZeros = false;
            numericIndicator1.ShowSign = Dundas.Gauges.WinControl.ShowSign.None;
            numericIndicator1.Size.Height = 100F;
            numericIndicator1.Size.Width = 100F;
            numericIndicator1.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            numericIndicator1.Value = 0;
            numericIndicator1.ValueSource = "Value";
            this.m_guageContainer.NumericIndicators.Add(numericIndicator1);
            this.m_guageContainer.RefreshRate = 5;
            this.m_guageContainer.Size = new System.Drawing.Size(179, 95);
            this.m_guageContainer.TabIndex = 0;
            inputValue1.Name = "Value";
            inputValue1.Value = 0;
            this.m_guageContainer.Values.Add(inputValue1);
            // 
            // NumericLedIndicator
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_indentPanel);
            this.Controls.Add(this.m_titleLabel);
            this.Name = "NumericLedIndicator";
            this.Size = new System.Drawing.Size(181, 116);
            this.m_indentPanel.ResumeLayout(false);
            this.m_borderPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_guageContainer)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
