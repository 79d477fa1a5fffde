/*
 * Shows a temperature reading on a vertical bar gauge, with minimum and maximum marker pointers, a
 * numeric readout and a title label that names the units. Temperature, Minimum, Maximum, Digits
 * and the pointer flags pass straight through to the gauge parts that the constructor fetches
 * after InitializeComponent builds them. Setting Units converts the current reading and clears the
 * history, stores the new unit, then refreshes the label. Disabling the control, or setting
 * Temperature while it is disabled, stores NaN as the reading.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Dundas.Gauges.WinControl;
using LORRIRIA.Controls;

namespace LORRIRIA.MelveNix.PELTARIA
{
	/// <summary>
	/// Thermometer...
	/// </summary>
	internal class Thermometer : UserControl
	{
		#region Constants
		private const string DEFAULT_TITLE = "Temperature";
		private const int DEFAULT_DIGITS = 3;
		/// <summary>
		/// NaN serves both as the starting reading and as the value Temperature stores while the
		/// control is disabled.
		/// </summary>
		private const double DEFAULT_TEMPERATURE = double.NaN;
		private const double DEFAULT_MAXIMUM = 300d;
		private const double DEFAULT_MINIMUM = -50d;
		private const bool DEFAULT_MAXIMUM_POINTER = true;
		private const bool DEFAULT_MINIMUM_POINTER = true;
		#endregion

		#region Member Variables
		/// <summary>
		/// There is no DEFAULT constant for this field. The DefaultValue attribute on Units names
		/// the same member as a string, so the two must be changed together.
		/// </summary>
		private Units m_units = Units.DegreesFahrenheit;
		private string m_title = DEFAULT_TITLE;

		/// <summary>
		/// The constructor caches these three parts, and the properties use them instead of looking
		/// the parts up again.
		/// </summary>
		private LinearGauge m_gauge;
		private NumericIndicator m_indicator;
		private InputValue m_value;
		#endregion

		#region Components
		private System.ComponentModel.IContainer components;
		private LORRIRIA.Controls.BorderPanel m_borderPanel;
		private Dundas.Gauges.WinControl.GaugeContainer m_gaugeContainer;
		private System.Windows.Forms.Label m_titleLabel;

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
				components.Dispose();
			base.Dispose( disposing );
		}
		#endregion

		#region Constructors, Destructors
		public Thermometer()
		{
			InitializeComponent();

			// These indexes rely on InitializeComponent having added exactly one gauge, indicator
			// and value, so these lines must stay after it.
			m_gauge		 = m_gaugeContainer.LinearGauges[ 0 ];
			m_indicator	 = m_gaugeContainer.NumericIndicators[ 0 ];
			m_value		 = m_gaugeContainer.Values[ 0 ];

			// Defaults are applied through the properties and must equal the DefaultValue
			// attributes. The designer does not serialize a value equal to its DefaultValue, so a
			// mismatch would lose it.
			this.Title		 = DEFAULT_TITLE;
			// Title returns early when the new value equals m_title, and m_title already holds
			// DEFAULT_TITLE from its initializer. Without this call the label would keep the
			// designer text with no unit abbreviation.
			this.UpdateTitleLabel();
			this.Temperature = DEFAULT_TEMPERATURE;
			this.Digits		 = DEFAULT_DIGITS;
			this.Minimum	 = DEFAULT_MINIMUM;
			this.MinimumPointer = DEFAULT_MINIMUM_POINTER;
			this.Maximum	 = DEFAULT_MAXIMUM;
			this.MaximumPointer = DEFAULT_MAXIMUM_POINTER;
		}
		#endregion

		#region Windows Forms Designer generated code
		/// <summary>
		/// The pointers and the numeric indicator find their data through ValueSource strings.
		/// These name the input value "Value" and its calculated values "MinTemperature" and
		/// "MaxTemperature", so renaming any of them breaks that link.
		/// </summary>
		private void InitializeComponent()
		{
            Dundas.Gauges.WinControl.LinearGauge linearGauge1 = new Dundas.Gauges.WinControl.LinearGauge();
            Dundas.Gauges.WinControl.LinearPointer linearPointer1 = new Dundas.Gauges.WinControl.LinearPointer();
            Dundas.Gauges.WinControl.LinearPointer linearPointer2 = new Dundas.Gauges.WinControl.LinearPointer();
            Dundas.Gauges.WinControl.LinearPointer linearPointer3 = new Dundas.Gauges.WinControl.LinearPointer();
            Dundas.Gauges.WinControl.LinearScale linearScale1 = new Dundas.Gauges.WinControl.LinearScale();
            Dundas.Gauges.WinControl.NumericIndicator numericIndicator1 = new Dundas.Gauges.WinControl.NumericIndicator();
            Dundas.Gauges.WinControl.InputValue inputValue1 = new Dundas.Gauges.WinControl.InputValue();
            Dundas.Gauges.WinControl.CalculatedValueMin calculatedValueMin1 = new Dundas.Gauges.WinControl.CalculatedValueMin();
            Dundas.Gauges.WinControl.CalculatedValueMax calculatedValueMax1 = new Dundas.Gauges.WinControl.CalculatedValueMax();
            this.m_borderPanel = new LORRIRIA.Controls.BorderPanel();
            this.m_gaugeContainer = new Dundas.Gauges.WinControl.GaugeContainer();
            this.m_titleLabel = new System.Windows.Forms.Label();
            this.m_borderPanel.SuspendLayout();
            this.m_gaugeContainer.BeginInit();
            this.SuspendLayout();                    
            // 
            // m_borderPanel
            // 
            this.m_borderPanel.BackColor = System.Drawing.Color.Transparent;
            this.m_borderPanel.BottomBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_borderPanel.BottomBorderWidth = 1;
            this.m_borderPanel.Controls.Add( this.m_gaugeContainer );
            this.m_borderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_borderPanel.LeftBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_borderPanel.LeftBorderWidth = 1;
            this.m_borderPanel.Location = new System.Drawing.Point( 0, 0 );
            this.m_borderPanel.Name = "m_borderPanel";
            this.m_borderPanel.RightBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_borderPanel.RightBorderWidth = 1;
            this.m_borderPanel.Size = new System.Drawing.Size( 105, 390 );
            this.m_borderPanel.TabIndex = 0;
            this.m_borderPanel.TopBorderColor = System.Drawing.SystemColors.WindowFrame;
            this.m_borderPanel.TopBorderWidth = 1;
            // 
            // m_gaugeContainer
            // 
            this.m_gaugeContainer.AutoLayout = false;
            this.m_gaugeContainer.BackColor = System.Drawing.Color.Transparent;
            this.m_gaugeContainer.BackFrame.BackColor = System.Drawing.Color.Empty;
            this.m_gaugeContainer.BackFrame.BackGradientEndColor = System.Drawing.Color.Empty;
            this.m_gaugeContainer.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.None;
            this.m_gaugeContainer.BackFrame.FrameColor = System.Drawing.Color.Empty;
            this.m_gaugeContainer.BackFrame.FrameGradientEndColor = System.Drawing.Color.Empty;
            this.m_gaugeContainer.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
            this.m_gaugeContainer.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            this.m_gaugeContainer.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            this.m_gaugeContainer.BackFrame.FrameWidth = 0F;
            this.m_gaugeContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gaugeContainer.InternalBackgroundPaint = false;
            linearGauge1.BackFrame.BackColor = System.Drawing.SystemColors.ControlLightLight;
            linearGauge1.BackFrame.BackGradientEndColor = System.Drawing.SystemColors.ControlLightLight;
            linearGauge1.BackFrame.BackGradientType = Dundas.Gauges.WinControl.GradientType.VerticalCenter;
            linearGauge1.BackFrame.FrameColor = System.Drawing.Color.Transparent;
            linearGauge1.BackFrame.FrameGradientEndColor = System.Drawing.Color.Transparent;
            linearGauge1.BackFrame.FrameGradientType = Dundas.Gauges.WinControl.GradientType.None;
            linearGauge1.BackFrame.FrameShape = Dundas.Gauges.WinControl.BackFrameShape.Rectangular;
            linearGauge1.BackFrame.FrameStyle = Dundas.Gauges.WinControl.BackFrameStyle.Simple;
            linearGauge1.BackFrame.FrameWidth = 0F;
            linearGauge1.Location.X = 0F;
            linearGauge1.Location.Y = 0F;
            linearGauge1.Name = "TemperatureGuage";
            linearPointer1.BorderColor = System.Drawing.Color.DarkGray;
            linearPointer1.FillGradientType = Dundas.Gauges.WinControl.GradientType.LeftRight;
            linearPointer1.Name = "Temperature";
            linearPointer1.Placement = Dundas.Gauges.WinControl.Placement.Outside;
            linearPointer1.ScaleName = "TemperatureScale";
            linearPointer1.ShadowOffset = 0F;
            linearPointer1.ThermometerBackColor = System.Drawing.Color.Empty;
            linearPointer1.ThermometerBackGradientEndColor = System.Drawing.Color.Empty;
            linearPointer1.ThermometerBulbSize = 25F;
            linearPointer1.Type = Dundas.Gauges.WinControl.LinearPointerType.Bar;
            linearPointer1.ValueSource = "Value";
            linearPointer1.Width = 17F;
            linearPointer2.FillGradientEndColor = System.Drawing.Color.Blue;
            linearPointer2.MarkerLength = 10F;
            linearPointer2.Name = "MinPointer";
            linearPointer2.ScaleName = "TemperatureScale";
            linearPointer2.ThermometerBackColor = System.Drawing.Color.Empty;
            linearPointer2.ThermometerBackGradientEndColor = System.Drawing.Color.Empty;
            linearPointer2.ToolTip = "Minimum";
            linearPointer2.ValueSource = "Value.MinTemperature";
            linearPointer2.Width = 15F;
            linearPointer3.MarkerLength = 10F;
            linearPointer3.Name = "MaxPointer";
            linearPointer3.ScaleName = "TemperatureScale";
            linearPointer3.ThermometerBackColor = System.Drawing.Color.Empty;
            linearPointer3.ThermometerBackGradientEndColor = System.Drawing.Color.Empty;
            linearPointer3.ToolTip = "Maximum";
            linearPointer3.ValueSource = "Value.MaxTemperature";
            linearPointer3.Width = 15F;
            linearGauge1.Pointers.Add( linearPointer1 );
            linearGauge1.Pointers.Add( linearPointer2 );
            linearGauge1.Pointers.Add( linearPointer3 );
            linearScale1.BorderWidth = 1;
            linearScale1.EndMargin = 5F;
            linearScale1.FillColor = System.Drawing.SystemColors.ControlDark;
            linearScale1.FillGradientEndColor = System.Drawing.SystemColors.ControlLight;
            linearScale1.FillGradientType = Dundas.Gauges.WinControl.GradientType.VerticalCenter;
            linearScale1.LabelStyle.DistanceFromScale = 5F;
            linearScale1.LabelStyle.Font = new Font( "Microsoft Sans Serif", 12F );
            linearScale1.MajorTickMark.BorderColor = System.Drawing.Color.Black;
            linearScale1.MajorTickMark.BorderWidth = 0;
            linearScale1.MajorTickMark.EnableGradient = false;
            linearScale1.MajorTickMark.FillColor = System.Drawing.Color.Black;
            linearScale1.MajorTickMark.Interval = 50;
            linearScale1.MajorTickMark.Length = 20F;
            linearScale1.MajorTickMark.Width = 2F;
            linearScale1.Maximum = 300;
            linearScale1.Minimum = -50;
            linearScale1.MinorTickMark.BorderColor = System.Drawing.Color.Black;
            linearScale1.MinorTickMark.BorderWidth = 0;
            linearScale1.MinorTickMark.EnableGradient = false;
            linearScale1.MinorTickMark.FillColor = System.Drawing.Color.Black;
            linearScale1.MinorTickMark.Interval = 10;
            linearScale1.MinorTickMark.Width = 1F;
            linearScale1.Name = "TemperatureScale";
            linearScale1.ShadowOffset = 0F;
            linearScale1.StartMargin = 20F;
            linearScale1.TickMarksOnTop = true;
            linearScale1.Width = 25F;
            linearGauge1.Scales.Add( linearScale1 );
            linearGauge1.Size.Height = 100F;
            linearGauge1.Size.Width = 100F;
            this.m_gaugeContainer.LinearGauges.Add( linearGauge1 );
            this.m_gaugeContainer.Location = new System.Drawing.Point( 1, 1 );
            this.m_gaugeContainer.Name = "m_gaugeContainer";
            numericIndicator1.BackColor = System.Drawing.SystemColors.ControlText;
            numericIndicator1.BackGradientEndColor = System.Drawing.SystemColors.ControlDarkDark;
            numericIndicator1.BackGradientType = Dundas.Gauges.WinControl.GradientType.TopBottom;
            numericIndicator1.BorderColor = System.Drawing.Color.Black;
            numericIndicator1.DecimalColor = System.Drawing.Color.Lime;
            numericIndicator1.Decimals = 0;
            numericIndicator1.DigitColor = System.Drawing.Color.Lime;
            numericIndicator1.Digits = 3;
            numericIndicator1.Font = new Font( "Microsoft Sans Serif", 9F );
            numericIndicator1.FormatString = "###0;-##0;";
            numericIndicator1.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            numericIndicator1.LedDimColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 30 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ) );
            numericIndicator1.Location.X = 10F;
            numericIndicator1.Location.Y = 87F;
            numericIndicator1.Name = "NumericIndicator";
            numericIndicator1.OffString = "";
            numericIndicator1.Parent = "LinearGauges.TemperatureGuage";
            numericIndicator1.SeparatorColor = System.Drawing.Color.WhiteSmoke;
            numericIndicator1.SeparatorWidth = 0F;
            numericIndicator1.ShowDecimalPoint = true;
            numericIndicator1.ShowLeadingZeros = false;
            numericIndicator1.ShowSign = Dundas.Gauges.WinControl.ShowSign.NegativeOnly;
            numericIndicator1.Size.Height = 10F;
            numericIndicator1.Size.Width = 80F;
            numericIndicator1.IndicatorStyle = Dundas.Gauges.WinControl.NumericIndicatorStyle.Mechanical;
            numericIndicator1.ValueSource = "Value";
            this.m_gaugeContainer.NumericIndicators.Add( numericIndicator1 );
            this.m_gaugeContainer.RefreshRate = 5;
            this.m_gaugeContainer.Size = new System.Drawing.Size( 103, 388 );
            this.m_gaugeContainer.TabIndex = 5;
            calculatedValueMin1.BaseValueName = "Value";
            calculatedValueMin1.Name = "MinTemperature";
            calculatedValueMax1.BaseValueName = "Value";
            calculatedValueMax1.Name = "MaxTemperature";
            inputValue1.CalculatedValues.Add( calculatedValueMin1 );
            inputValue1.CalculatedValues.Add( calculatedValueMax1 );
            inputValue1.Name = "Value";
            this.m_gaugeContainer.Values.Add( inputValue1 );
            // 
            // m_titleLabel
            // 
            this.m_titleLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_titleLabel.Location = new System.Drawing.Point( 0, 390 );
            this.m_titleLabel.Name = "m_titleLabel";
            this.m_titleLabel.Padding = new System.Windows.Forms.Padding( 0, 6, 0, 0 );
            this.m_titleLabel.Size = new System.Drawing.Size( 105, 21 );
            this.m_titleLabel.TabIndex = 7;
            this.m_titleLabel.Text = "Temperature";
            this.m_titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Thermometer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add( this.m_borderPanel );
            this.Controls.Add( this.m_titleLabel );
            this.Name = "Thermometer";
            this.Size = new System.Drawing.Size( 105, 411 );
            this.FontChanged += new System.EventHandler( this.OnUserControl_FontChanged );
            this.m_borderPanel.ResumeLayout( false );
            this.m_gaugeContainer.EndInit();
            this.ResumeLayout( false );

		}
		#endregion

		#region Private Methods, Functions
		private void UpdateTitleLabel()
		{
			// The text has the form "Title (abbreviation)". An empty title hides the label even
			// though the text still holds the parenthesised abbreviation.
			m_titleLabel.Text = String.Format( "{0} ({1})", m_title, UnitsTool.GetAbbreviation(m_units) );
			m_titleLabel.Visible = ( m_title.Length > 0 );
		}

		private void OnUserControl_FontChanged( object sender, EventArgs e )
		{
			Graphics graphics = this.CreateGraphics();
			// The text is measured with the control's font, which the label also uses because it
			// sets no font of its own.
			SizeF label = graphics.MeasureString( m_titleLabel.Text, this.Font );

			// Padding is 6 at the top and 0 at the bottom. A string measuring 13.6 px gives 13.6 +
			// 6 + 0 = 19.6, truncated to 19.
			int height = (int) ( label.Height + m_titleLabel.Padding.Top + m_titleLabel.Padding.Bottom );

			// The label is docked to the bottom and the border panel fills the rest, so a taller
			// label leaves less height for the gauge.
			m_titleLabel.Height = height;
		}
		#endregion

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);

			if ( this.Enabled )
			{
				return;
			}

			// Disabling clears the reading. Re-enabling does not bring back the earlier value.
			this.Temperature = Double.NaN;
		}

		/// <summary>
		/// The Units setter also calls this, so that no reading in the old units stays in the
		/// history.
		/// </summary>
		public void ClearValueHistory()
		{
			m_value.History.Clear();
		}

		#region Public Data Members
		/// <summary>
		/// These strings must match the Name values set in InitializeComponent, because pointers
		/// are looked up by name.
		/// </summary>
		private static class Objects
		{
			public static string MinPointer = "MinPointer";
			public static string MaxPointer = "MaxPointer";
			public static string MinTemperature = "MinTemperature";
			public static string MaxTemperature = "MaxTemperature";
		}
		#endregion
			
		#region Public Properties
		[ System.ComponentModel.Browsable( true ) ]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Always ) ]
		[ System.ComponentModel.DefaultValue( DEFAULT_MAXIMUM_POINTER ) ]
		public bool MaximumPointer
		{
			get
			{
				// The pointer is looked up by name on each access, using the Objects strings.
				return ( m_gauge.Pointers[ Objects.MaxPointer ].Visible );
			}

			set
			{
				m_gauge.Pointers[ Objects.MaxPointer ].Visible = value;
			}
		}

		[ System.ComponentModel.Browsable( true ) ]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Always ) ]
		[ System.ComponentModel.DefaultValue( DEFAULT_MINIMUM_POINTER ) ]
		public bool MinimumPointer
		{
			get
			{
				return ( m_gauge.Pointers[ Objects.MinPointer ].Visible );
			}

			set
			{
				m_gauge.Pointers[ Objects.MinPointer ].Visible = value;
			}
		}
		[System.ComponentModel.Browsable( true )]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Always ) ]
		[ System.ComponentModel.DefaultValue( DEFAULT_MAXIMUM ) ]
		public double Maximum
		{
			get
			{
				// This is the gauge's only scale. Neither setter checks that Minimum stays below
				// Maximum.
				return ( m_gauge.Scales[ 0 ].Maximum );
			}
			
			set
			{
				m_gauge.Scales[ 0 ].Maximum = value;
			}
		}
		[ System.ComponentModel.Browsable( true ) ]
		[ System.ComponentModel.DefaultValue( DEFAULT_MINIMUM ) ]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Always ) ]
		public double Minimum
		{
			get
			{
				return( m_gauge.Scales[ 0 ].Minimum );
			}

			set
			{
				m_gauge.Scales[ 0 ].Minimum = value;
			}
		}
		[ System.ComponentModel.Browsable( true ) ]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Always ) ]
		[ System.ComponentModel.DefaultValue( DEFAULT_DIGITS ) ]
		public int Digits
		{
			get
			{
				// There is no range check here. The designer value of 3 on the indicator matches
				// DEFAULT_DIGITS.
				return ( m_indicator.Digits );
			}

			set
			{
				m_indicator.Digits = value;
			}
		}
		[ System.ComponentModel.Browsable( true ) ]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Always ) ]
		[ System.ComponentModel.DefaultValue( typeof( Units ), "DegreesFahrenheit" ) ]
		public Units Units
		{
			get
			{
				return ( m_units );
			}

			set
			{
				// Units outside the temperature category are ignored without error.
				if ( UnitsTool.GetCategory( value ) != UnitsCategory.Temperature )
				{
					return;
				}

                // Setting the unit already in use returns here, so the history and the reading are
                // kept unchanged.
                if ( m_units == value )
                {
                    return;
                }

				// The history holds readings in the old units, so it is cleared before the value
				// changes to the new units.
				this.ClearValueHistory();

				// The conversion runs from m_units to the new value, so it must happen before
				// m_units is reassigned.
				this.Temperature = UnitsTool.Convert( this.Temperature, m_units, value );

				m_units = value;

				// This runs after m_units is updated, so the label shows the new unit's
				// abbreviation.
				this.UpdateTitleLabel();
			}
		}

		[ System.ComponentModel.Browsable( true ) ]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Always ) ]
		[ System.ComponentModel.DefaultValue( DEFAULT_TEMPERATURE ) ]
		public double Temperature
		{
			get
			{
				return ( m_value.Value );
			}

			set
			{
				// No? Then...
				if ( Enabled == false )
				{
					// While disabled, any reading is replaced with NaN, which means no reading.
					value = DEFAULT_TEMPERATURE;
				}
				
				// The bar pointer and the numeric indicator show this value. The min and max
				// pointers follow the calculated values built on it.
				m_value.Value = value;
			}
		}

		[ System.ComponentModel.Browsable( true ) ]
		[ System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Always ) ]
		[ System.ComponentModel.DefaultValue( DEFAULT_TITLE ) ]
		public string Title
		{
			get
			{
				return ( m_title );
			}

			set
			{
				// An unchanged title returns early without refreshing the label.
				if ( m_title == value )
				{
					return;
				}

				m_title = value;

				this.UpdateTitleLabel();
			}
		}
		#endregion

	}
}
