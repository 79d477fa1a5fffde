namespace LORRIRIA.MelveNix.KNSX
{
    partial class ControlForm
    {
        private LORRIRIA.Controls.GradientPanel m_backPanel;
        private LORRIRIA.Controls.GroupBox m_clockGroupBox;
        private System.Windows.Forms.Button m_clockCancelButton;
        private System.Windows.Forms.Button m_clockSaveButton;
        private System.Windows.Forms.Label m_yearLabel;
        private LORRIRIA.Controls.UpDownButtons m_yearUpDown;
        private NumericLedIndicator m_yearIndicator;
        private System.Windows.Forms.Label m_dayLabel;
        private LORRIRIA.Controls.UpDownButtons m_dayUpDown;
        private NumericLedIndicator m_dayIndicator;
        private System.Windows.Forms.Label m_monthLabel;
        private LORRIRIA.Controls.UpDownButtons m_monthUpDown;
        private NumericLedIndicator m_monthIndicator;
        private System.Windows.Forms.Label m_secondLabel;
        private LORRIRIA.Controls.UpDownButtons m_secondUpDown;
        private NumericLedIndicator m_secondIndicator;
        private System.Windows.Forms.Label m_minuteLabel;
        private LORRIRIA.Controls.UpDownButtons m_minuteUpDown;
        private NumericLedIndicator m_minuteIndicator;
        private System.Windows.Forms.Label m_hourLabel;
        private LORRIRIA.Controls.UpDownButtons m_hourUpDown;
        private NumericLedIndicator m_hourIndicator;
        private LORRIRIA.Controls.GroupBox m_heatGroupBox;
        private LORRIRIA.Controls.GroupBox m_oarGroupBox;
        private System.Windows.Forms.Label m_oarMaxAirLabel;
        private System.Windows.Forms.Label m_oarMinWaterLabel;
        private System.Windows.Forms.Label m_oarMinAirLabel;
        private System.Windows.Forms.Label m_oarMaxWaterLabel;
        private Dundas.Charting.WinControl.Chart m_chart;
        private TemperatureKnob m_oarHighAirTempKnob;
        private TemperatureKnob m_oarLowAirTempKnob;
        private TemperatureKnob m_oarWaterAtLowAirTempKnob;
        private TemperatureKnob m_heatSetpointTempKnob;
        private System.Windows.Forms.CheckBox m_heatOffCheckBox;
        private System.Windows.Forms.CheckBox m_heatOnCheckBox;
        private TemperatureKnob m_oarWaterAtHighAirTempKnob;
        private System.Windows.Forms.Label m_heatSetpointLabel;
        private System.Windows.Forms.CheckBox m_resetOffCheckBox;
        private System.Windows.Forms.CheckBox m_resetOnCheckBox;
        private System.Windows.Forms.Label m_oarSetpointLabel;
        private TemperatureKnob m_oarSetpointTempKnob;
        private System.Windows.Forms.Button m_clockSyncButton;
        private System.Windows.Forms.Timer m_timer;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Dundas.Charting.WinControl.ChartArea chartArea1 = new Dundas.Charting.WinControl.ChartArea();
            Dundas.Charting.WinControl.Legend legend1 = new Dundas.Charting.WinControl.Legend();
            Dundas.Charting.WinControl.Series series1 = new Dundas.Charting.WinControl.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlForm));
            this.m_timer = new System.Windows.Forms.Timer(this.components);
            this.m_backPanel = new LORRIRIA.Controls.GradientPanel();
            this.m_oarGroupBox = new LORRIRIA.Controls.GroupBox();
            this.m_oarSetpointLabel = new System.Windows.Forms.Label();
            this.m_oarSetpointTempKnob = new TemperatureKnob();
            this.m_resetOffCheckBox = new System.Windows.Forms.CheckBox();
            this.m_resetOnCheckBox = new System.Windows.Forms.CheckBox();
            this.m_oarWaterAtHighAirTempKnob = new TemperatureKnob();
            this.m_oarMaxAirLabel = new System.Windows.Forms.Label();
            this.m_oarMinWaterLabel = new System.Windows.Forms.Label();
            this.m_oarMinAirLabel = new System.Windows.Forms.Label();
            this.m_oarMaxWaterLabel = new System.Windows.Forms.Label();
            this.m_chart = new Dundas.Charting.WinControl.Chart();
            this.m_oarHighAirTempKnob = new TemperatureKnob();
            this.m_oarLowAirTempKnob = new TemperatureKnob();
            this.m_oarWaterAtLowAirTempKnob = new TemperatureKnob();
            this.m_heatGroupBox = new LORRIRIA.Controls.GroupBox();
            this.m_heatSetpointLabel = new System.Windows.Forms.Label();
            this.m_heatOffCheckBox = new System.Windows.Forms.CheckBox();
            this.m_heatOnCheckBox = new System.Windows.Forms.CheckBox();
            this.m_heatSetpointTempKnob = new TemperatureKnob();
            this.m_clockGroupBox = new LORRIRIA.Controls.GroupBox();
            this.m_clockSyncButton = new System.Windows.Forms.Button();
            this.m_clockCancelButton = new System.Windows.Forms.Button();
            this.m_clockSaveButton = new System.Windows.Forms.Button();
            this.m_yearLabel = new System.Windows.Forms.Label();
            this.m_yearUpDown = new LORRIRIA.Controls.UpDownButtons();
            this.m_yearIndicator = new NumericLedIndicator();
            this.m_dayLabel = new System.Windows.Forms.Label();
            this.m_dayUpDown = new LORRIRIA.Controls.UpDownButtons();
            this.m_dayIndicator = new NumericLedIndicator();
            this.m_monthLabel = new System.Windows.Forms.Label();
            this.m_monthUpDown = new LORRIRIA.Controls.UpDownButtons();
            this.m_monthIndicator = new NumericLedIndicator();
            this.m_secondLabel = new System.Windows.Forms.Label();
            this.m_secondUpDown = new LORRIRIA.Controls.UpDownButtons();
            this.m_secondIndicator = new NumericLedIndicator();
            this.m_minuteLabel = new System.Windows.Forms.Label();
            this.m_minuteUpDown = new LORRIRIA.Controls.UpDownButtons();
            this.m_minuteIndicator = new NumericLedIndicator();
            this.m_hourLabel = new System.Windows.Forms.Label();
            this.m_hourUpDown = new LORRIRIA.Controls.UpDownButtons();
            this.m_hourIndicator = new NumericLedIndicator();
            this.m_backPanel.SuspendLayout();
            this.m_oarGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_chart)).BeginInit();
            this.m_heatGroupBox.SuspendLayout();
            this.m_clockGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_timer
            // 
            this.m_timer.Tick += new System.EventHandler(this.OnTimer_Tick);
            // 
            // m_backPanel
            // 
            this.m_backPanel.BackColor = System.Drawing.Color.White;
            this.m_backPanel.BackGradientType = LORRIRIA.Controls.GradientType.TopBottom;
            this.m_backPanel.Controls.Add(this.m_oarGroupBox);
            this.m_backPanel.Controls.Add(this.m_heatGroupBox);
            this.m_backPanel.Controls.Add(this.m_clockGroupBox);
            this.m_backPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_backPanel.Location = new System.Drawing.Point(0, 0);
            this.m_backPanel.Name = "m_backPanel";
            this.m_backPanel.Size = new System.Drawing.Size(694, 473);
            this.m_backPanel.TabIndex = 0;
            this.m_backPanel.TabStop = false;
            this.m_backPanel.Text = "decorativePanel1";
            // 
            // m_oarGroupBox
            // 
            this.m_oarGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.m_oarGroupBox.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
            this.m_oarGroupBox.BackGradientStartColor = System.Drawing.SystemColors.Control;
            this.m_oarGroupBox.BackGradientType = LORRIRIA.Controls.GradientType.TopBottom;
            this.m_oarGroupBox.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_oarGroupBox.Controls.Add(this.m_oarSetpointLabel);
            this.m_oarGroupBox.Controls.Add(this.m_oarSetpointTempKnob);
            this.m_oarGroupBox.Controls.Add(this.m_resetOffCheckBox);
            this.m_oarGroupBox.Controls.Add(this.m_resetOnCheckBox);
            this.m_oarGroupBox.Controls.Add(this.m_oarWaterAtHighAirTempKnob);
            this.m_oarGroupBox.Controls.Add(this.m_oarMaxAirLabel);
            this.m_oarGroupBox.Controls.Add(this.m_oarMinWaterLabel);
            this.m_oarGroupBox.Controls.Add(this.m_oarMinAirLabel);
            this.m_oarGroupBox.Controls.Add(this.m_oarMaxWaterLabel);
            this.m_oarGroupBox.Controls.Add(this.m_chart);
            this.m_oarGroupBox.Controls.Add(this.m_oarHighAirTempKnob);
            this.m_oarGroupBox.Controls.Add(this.m_oarLowAirTempKnob);
            this.m_oarGroupBox.Controls.Add(this.m_oarWaterAtLowAirTempKnob);
            this.m_oarGroupBox.CornerRadius = 10F;
            this.m_oarGroupBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_oarGroupBox.Location = new System.Drawing.Point(10, 172);
            this.m_oarGroupBox.Name = "m_oarGroupBox";
            this.m_oarGroupBox.ShadowColor = System.Drawing.SystemColors.ControlDark;
            this.m_oarGroupBox.Size = new System.Drawing.Size(680, 292);
            this.m_oarGroupBox.TabIndex = 2;
            this.m_oarGroupBox.TabStop = false;
            this.m_oarGroupBox.Text = "Outdoor Air Reset";
            this.m_oarGroupBox.TextBackColor = System.Drawing.Color.Transparent;
            // 
            // m_oarSetpointLabel
            // 
            this.m_oarSetpointLabel.AutoSize = true;
            this.m_oarSetpointLabel.Location = new System.Drawing.Point(30, 132);
            this.m_oarSetpointLabel.Name = "m_oarSetpointLabel";
            this.m_oarSetpointLabel.Size = new System.Drawing.Size(65, 13);
            this.m_oarSetpointLabel.TabIndex = 1;
            this.m_oarSetpointLabel.Text = "Setpoint (°F)";
            this.m_oarSetpointLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_oarSetpointTempKnob
            // 
            this.m_oarSetpointTempKnob.BackColor = System.Drawing.Color.Transparent;
            this.m_oarSetpointTempKnob.InputEnabled = true;
            this.m_oarSetpointTempKnob.Location = new System.Drawing.Point(12, 28);
            this.m_oarSetpointTempKnob.Name = "m_oarSetpointTempKnob";
            this.m_oarSetpointTempKnob.Size = new System.Drawing.Size(100, 100);
            this.m_oarSetpointTempKnob.TabIndex = 0;
            this.m_oarSetpointTempKnob.TextTop = 77F;
            this.m_oarSetpointTempKnob.TextWidth = 40;
            this.m_oarSetpointTempKnob.ValueChanged += new TemperatureKnob.ValueChangedEventHandler(this.OnKnob_ValueChanged);
            // 
            // m_resetOffCheckBox
            // 
            this.m_resetOffCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.m_resetOffCheckBox.AutoCheck = false;
            this.m_resetOffCheckBox.AutoSize = true;
            this.m_resetOffCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_resetOffCheckBox.Checked = true;
            this.m_resetOffCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_resetOffCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_resetOffCheckBox.Location = new System.Drawing.Point(28, 160);
            this.m_resetOffCheckBox.Name = "m_resetOffCheckBox";
            this.m_resetOffCheckBox.Size = new System.Drawing.Size(31, 23);
            this.m_resetOffCheckBox.TabIndex = 2;
            this.m_resetOffCheckBox.Text = "Off";
            this.m_resetOffCheckBox.UseVisualStyleBackColor = false;
            this.m_resetOffCheckBox.Click += new System.EventHandler(this.OnResetCheckBox_Click);
            // 
            // m_resetOnCheckBox
            // 
            this.m_resetOnCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.m_resetOnCheckBox.AutoCheck = false;
            this.m_resetOnCheckBox.AutoSize = true;
            this.m_resetOnCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_resetOnCheckBox.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.m_resetOnCheckBox.Location = new System.Drawing.Point(64, 160);
            this.m_resetOnCheckBox.Name = "m_resetOnCheckBox";
            this.m_resetOnCheckBox.Size = new System.Drawing.Size(31, 23);
            this.m_resetOnCheckBox.TabIndex = 3;
            this.m_resetOnCheckBox.Text = "On";
            this.m_resetOnCheckBox.UseVisualStyleBackColor = false;
            this.m_resetOnCheckBox.Click += new System.EventHandler(this.OnResetCheckBox_Click);
            // 
            // m_oarWaterAtHighAirTempKnob
            // 
            this.m_oarWaterAtHighAirTempKnob.BackColor = System.Drawing.Color.Transparent;
            this.m_oarWaterAtHighAirTempKnob.InputEnabled = true;
            this.m_oarWaterAtHighAirTempKnob.Location = new System.Drawing.Point(560, 28);
            this.m_oarWaterAtHighAirTempKnob.Name = "m_oarWaterAtHighAirTempKnob";
            this.m_oarWaterAtHighAirTempKnob.Size = new System.Drawing.Size(100, 100);
            this.m_oarWaterAtHighAirTempKnob.TabIndex = 9;
            this.m_oarWaterAtHighAirTempKnob.TextTop = 77F;
            this.m_oarWaterAtHighAirTempKnob.TextWidth = 40;
            this.m_oarWaterAtHighAirTempKnob.ValueChanged += new TemperatureKnob.ValueChangedEventHandler(this.OnMinWaterKnob_ValueChanged);
            // 
            // m_oarMaxAirLabel
            // 
            this.m_oarMaxAirLabel.AutoSize = true;
            this.m_oarMaxAirLabel.Location = new System.Drawing.Point(578, 260);
            this.m_oarMaxAirLabel.Name = "m_oarMaxAirLabel";
            this.m_oarMaxAirLabel.Size = new System.Drawing.Size(64, 13);
            this.m_oarMaxAirLabel.TabIndex = 12;
            this.m_oarMaxAirLabel.Text = "Max. Air (°F)";
            this.m_oarMaxAirLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_oarMinWaterLabel
            // 
            this.m_oarMinWaterLabel.AutoSize = true;
            this.m_oarMinWaterLabel.Location = new System.Drawing.Point(571, 132);
            this.m_oarMinWaterLabel.Name = "m_oarMinWaterLabel";
            this.m_oarMinWaterLabel.Size = new System.Drawing.Size(78, 13);
            this.m_oarMinWaterLabel.TabIndex = 10;
            this.m_oarMinWaterLabel.Text = "Min. Water (°F)";
            this.m_oarMinWaterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_oarMinAirLabel
            // 
            this.m_oarMinAirLabel.AutoSize = true;
            this.m_oarMinAirLabel.Location = new System.Drawing.Point(144, 260);
            this.m_oarMinAirLabel.Name = "m_oarMinAirLabel";
            this.m_oarMinAirLabel.Size = new System.Drawing.Size(61, 13);
            this.m_oarMinAirLabel.TabIndex = 7;
            this.m_oarMinAirLabel.Text = "Min. Air (°F)";
            this.m_oarMinAirLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_oarMaxWaterLabel
            // 
            this.m_oarMaxWaterLabel.AutoSize = true;
            this.m_oarMaxWaterLabel.Location = new System.Drawing.Point(134, 132);
            this.m_oarMaxWaterLabel.Name = "m_oarMaxWaterLabel";
            this.m_oarMaxWaterLabel.Size = new System.Drawing.Size(81, 13);
            this.m_oarMaxWaterLabel.TabIndex = 5;
            this.m_oarMaxWaterLabel.Text = "Max. Water (°F)";
            this.m_oarMaxWaterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_chart
            // 
            this.m_chart.BorderLineColor = System.Drawing.Color.Gray;
            this.m_chart.BorderLineStyle = Dundas.Charting.WinControl.ChartDashStyle.Solid;
            chartArea1.AxisX.LabelsAutoFit = false;
            chartArea1.AxisX.LabelsAutoFitMaxFontSize = 8;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            chartArea1.AxisX.Margin = false;
            chartArea1.AxisX.Title = "Air Temperature (°F)";
            chartArea1.AxisX.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX2.LabelsAutoFit = false;
            chartArea1.AxisX2.LabelsAutoFitMaxFontSize = 8;
            chartArea1.AxisX2.LabelStyle.Enabled = false;
            chartArea1.AxisX2.LabelStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            chartArea1.AxisX2.MajorGrid.Enabled = false;
            chartArea1.AxisX2.MajorTickMark.Enabled = false;
            chartArea1.AxisY.LabelsAutoFit = false;
            chartArea1.AxisY.LabelsAutoFitMaxFontSize = 8;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            chartArea1.AxisY.MinorGrid.Disabled = false;
            chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea1.AxisY.MinorGrid.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.Dot;
            chartArea1.AxisY.StartFromZero = false;
            chartArea1.AxisY.Title = "Water Temperature (°F)";
            chartArea1.AxisY.TitleFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY2.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            chartArea1.AxisY2.LabelsAutoFit = false;
            chartArea1.AxisY2.LabelsAutoFitMaxFontSize = 8;
            chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font("Tahoma", 8F);
            chartArea1.AxisY2.MajorGrid.Enabled = false;
            chartArea1.BackColor = System.Drawing.Color.PaleGoldenrod;
            chartArea1.BackGradientEndColor = System.Drawing.Color.Beige;
            chartArea1.BackGradientType = Dundas.Charting.WinControl.GradientType.TopBottom;
            chartArea1.EquallySizedAxesFont = true;
            chartArea1.Name = "Default";
            chartArea1.ShadowOffset = 2;
            this.m_chart.ChartAreas.Add(chartArea1);
            legend1.Enabled = false;
            legend1.Name = "Default";
            this.m_chart.Legends.Add(legend1);
            this.m_chart.Location = new System.Drawing.Point(240, 28);
            this.m_chart.Name = "m_chart";
            this.m_chart.Palette = (Dundas.Charting.WinControl.ChartColorPalette)12;
            series1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            series1.BorderWidth = 2;
            series1.ChartType = "Line";
            series1.Name = "Series1";
            series1.ShadowOffset = 1;
            this.m_chart.Series.Add(series1);
            this.m_chart.Size = new System.Drawing.Size(304, 228);
            this.m_chart.TabIndex = 8;
            // 
            // m_oarHighAirTempKnob
            // 
            this.m_oarHighAirTempKnob.BackColor = System.Drawing.Color.Transparent;
            this.m_oarHighAirTempKnob.InputEnabled = true;
            this.m_oarHighAirTempKnob.Location = new System.Drawing.Point(560, 156);
            this.m_oarHighAirTempKnob.Name = "m_oarHighAirTempKnob";
            this.m_oarHighAirTempKnob.Size = new System.Drawing.Size(100, 100);
            this.m_oarHighAirTempKnob.TabIndex = 11;
            this.m_oarHighAirTempKnob.TextTop = 77F;
            this.m_oarHighAirTempKnob.TextWidth = 40;
            this.m_oarHighAirTempKnob.ValueChanged += new TemperatureKnob.ValueChangedEventHandler(this.OnMaxAirKnob_ValueChanged);
            // 
            // m_oarLowAirTempKnob
            // 
            this.m_oarLowAirTempKnob.BackColor = System.Drawing.Color.Transparent;
            this.m_oarLowAirTempKnob.InputEnabled = true;
            this.m_oarLowAirTempKnob.Location = new System.Drawing.Point(124, 156);
            this.m_oarLowAirTempKnob.Name = "m_oarLowAirTempKnob";
            this.m_oarLowAirTempKnob.Size = new System.Drawing.Size(100, 100);
            this.m_oarLowAirTempKnob.TabIndex = 6;
            this.m_oarLowAirTempKnob.TextTop = 77F;
            this.m_oarLowAirTempKnob.TextWidth = 40;
            this.m_oarLowAirTempKnob.ValueChanged += new TemperatureKnob.ValueChangedEventHandler(this.OnMinAirKnob_ValueChanged);
            // 
            // m_oarWaterAtLowAirTempKnob
            // 
            this.m_oarWaterAtLowAirTempKnob.BackColor = System.Drawing.Color.Transparent;
            this.m_oarWaterAtLowAirTempKnob.InputEnabled = true;
            this.m_oarWaterAtLowAirTempKnob.Location = new System.Drawing.Point(124, 28);
            this.m_oarWaterAtLowAirTempKnob.Name = "m_oarWaterAtLowAirTempKnob";
            this.m_oarWaterAtLowAirTempKnob.Size = new System.Drawing.Size(100, 100);
            this.m_oarWaterAtLowAirTempKnob.TabIndex = 4;
            this.m_oarWaterAtLowAirTempKnob.TextTop = 77F;
            this.m_oarWaterAtLowAirTempKnob.TextWidth = 40;
            this.m_oarWaterAtLowAirTempKnob.ValueChanged += new TemperatureKnob.ValueChangedEventHandler(this.OnMaxWaterKnob_ValueChanged);
            // 
            // m_heatGroupBox
            // 
            this.m_heatGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.m_heatGroupBox.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
            this.m_heatGroupBox.BackGradientStartColor = System.Drawing.SystemColors.Control;
            this.m_heatGroupBox.BackGradientType = LORRIRIA.Controls.GradientType.TopBottom;
            this.m_heatGroupBox.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_heatGroupBox.Controls.Add(this.m_heatSetpointLabel);
            this.m_heatGroupBox.Controls.Add(this.m_heatOffCheckBox);
            this.m_heatGroupBox.Controls.Add(this.m_heatOnCheckBox);
            this.m_heatGroupBox.Controls.Add(this.m_heatSetpointTempKnob);
            this.m_heatGroupBox.CornerRadius = 10F;
            this.m_heatGroupBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_heatGroupBox.Location = new System.Drawing.Point(10, 4);
            this.m_heatGroupBox.Name = "m_heatGroupBox";
            this.m_heatGroupBox.ShadowColor = System.Drawing.SystemColors.ControlDark;
            this.m_heatGroupBox.Size = new System.Drawing.Size(196, 156);
            this.m_heatGroupBox.TabIndex = 0;
            this.m_heatGroupBox.TabStop = false;
            this.m_heatGroupBox.Text = "Heat Demand";
            this.m_heatGroupBox.TextBackColor = System.Drawing.Color.Transparent;
            // 
            // m_heatSetpointLabel
            // 
            this.m_heatSetpointLabel.AutoSize = true;
            this.m_heatSetpointLabel.Location = new System.Drawing.Point(36, 128);
            this.m_heatSetpointLabel.Name = "m_heatSetpointLabel";
            this.m_heatSetpointLabel.Size = new System.Drawing.Size(65, 13);
            this.m_heatSetpointLabel.TabIndex = 3;
            this.m_heatSetpointLabel.Text = "Setpoint (°F)";
            this.m_heatSetpointLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_heatOffCheckBox
            // 
            this.m_heatOffCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.m_heatOffCheckBox.AutoCheck = false;
            this.m_heatOffCheckBox.AutoSize = true;
            this.m_heatOffCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_heatOffCheckBox.Checked = true;
            this.m_heatOffCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_heatOffCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_heatOffCheckBox.Location = new System.Drawing.Point(140, 32);
            this.m_heatOffCheckBox.Name = "m_heatOffCheckBox";
            this.m_heatOffCheckBox.Size = new System.Drawing.Size(31, 23);
            this.m_heatOffCheckBox.TabIndex = 1;
            this.m_heatOffCheckBox.Text = "Off";
            this.m_heatOffCheckBox.UseVisualStyleBackColor = false;
            this.m_heatOffCheckBox.Click += new System.EventHandler(this.OnHeatCheckBox_Click);
            // 
            // m_heatOnCheckBox
            // 
            this.m_heatOnCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.m_heatOnCheckBox.AutoCheck = false;
            this.m_heatOnCheckBox.AutoSize = true;
            this.m_heatOnCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.m_heatOnCheckBox.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.m_heatOnCheckBox.Location = new System.Drawing.Point(140, 56);
            this.m_heatOnCheckBox.Name = "m_heatOnCheckBox";
            this.m_heatOnCheckBox.Size = new System.Drawing.Size(31, 23);
            this.m_heatOnCheckBox.TabIndex = 2;
            this.m_heatOnCheckBox.Text = "On";
            this.m_heatOnCheckBox.UseVisualStyleBackColor = false;
            this.m_heatOnCheckBox.Click += new System.EventHandler(this.OnHeatCheckBox_Click);
            // 
            // m_heatSetpointTempKnob
            // 
            this.m_heatSetpointTempKnob.BackColor = System.Drawing.Color.Transparent;
            this.m_heatSetpointTempKnob.InputEnabled = true;
            this.m_heatSetpointTempKnob.Location = new System.Drawing.Point(18, 24);
            this.m_heatSetpointTempKnob.Name = "m_heatSetpointTempKnob";
            this.m_heatSetpointTempKnob.Size = new System.Drawing.Size(100, 100);
            this.m_heatSetpointTempKnob.TabIndex = 0;
            this.m_heatSetpointTempKnob.TextTop = 77F;
            this.m_heatSetpointTempKnob.TextWidth = 40;
            this.m_heatSetpointTempKnob.ValueChanged += new TemperatureKnob.ValueChangedEventHandler(this.OnKnob_ValueChanged);
            // 
            // m_clockGroupBox
            // 
            this.m_clockGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.m_clockGroupBox.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
            this.m_clockGroupBox.BackGradientStartColor = System.Drawing.SystemColors.Control;
            this.m_clockGroupBox.BackGradientType = LORRIRIA.Controls.GradientType.TopBottom;
            this.m_clockGroupBox.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_clockGroupBox.Controls.Add(this.m_clockSyncButton);
            this.m_clockGroupBox.Controls.Add(this.m_clockCancelButton);
            this.m_clockGroupBox.Controls.Add(this.m_clockSaveButton);
            this.m_clockGroupBox.Controls.Add(this.m_yearLabel);
            this.m_clockGroupBox.Controls.Add(this.m_yearUpDown);
            this.m_clockGroupBox.Controls.Add(this.m_yearIndicator);
            this.m_clockGroupBox.Controls.Add(this.m_dayLabel);
            this.m_clockGroupBox.Controls.Add(this.m_dayUpDown);
            this.m_clockGroupBox.Controls.Add(this.m_dayIndicator);
            this.m_clockGroupBox.Controls.Add(this.m_monthLabel);
            this.m_clockGroupBox.Controls.Add(this.m_monthUpDown);
            this.m_clockGroupBox.Controls.Add(this.m_monthIndicator);
            this.m_clockGroupBox.Controls.Add(this.m_secondLabel);
            this.m_clockGroupBox.Controls.Add(this.m_secondUpDown);
            this.m_clockGroupBox.Controls.Add(this.m_secondIndicator);
            this.m_clockGroupBox.Controls.Add(this.m_minuteLabel);
            this.m_clockGroupBox.Controls.Add(this.m_minuteUpDown);
            this.m_clockGroupBox.Controls.Add(this.m_minuteIndicator);
            this.m_clockGroupBox.Controls.Add(this.m_hourLabel);
            this.m_clockGroupBox.Controls.Add(this.m_hourUpDown);
            this.m_clockGroupBox.Controls.Add(this.m_hourIndicator);
            this.m_clockGroupBox.CornerRadius = 10F;
            this.m_clockGroupBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_clockGroupBox.Location = new System.Drawing.Point(220, 4);
            this.m_clockGroupBox.Name = "m_clockGroupBox";
            this.m_clockGroupBox.ShadowColor = System.Drawing.SystemColors.ControlDark;
            this.m_clockGroupBox.Size = new System.Drawing.Size(468, 156);
            this.m_clockGroupBox.TabIndex = 1;
            this.m_clockGroupBox.TabStop = false;
            this.m_clockGroupBox.Text = "Clock";
            this.m_clockGroupBox.TextBackColor = System.Drawing.Color.Transparent;
            // 
            // m_clockSyncButton
            // 
            this.m_clockSyncButton.Image = global::LORRIRIA.MelveNix.KNSX.Properties.Resources.clock;
            this.m_clockSyncButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_clockSyncButton.Location = new System.Drawing.Point(368, 42);
            this.m_clockSyncButton.Name = "m_clockSyncButton";
            this.m_clockSyncButton.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.m_clockSyncButton.Size = new System.Drawing.Size(70, 24);
            this.m_clockSyncButton.TabIndex = 18;
            this.m_clockSyncButton.Text = "Sync";
            this.m_clockSyncButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_clockSyncButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_clockSyncButton.UseVisualStyleBackColor = true;
            this.m_clockSyncButton.Click += new System.EventHandler(this.OnClockSyncButton_Click);
            // 
            // m_clockCancelButton
            // 
            this.m_clockCancelButton.Image = global::LORRIRIA.MelveNix.KNSX.Properties.Resources.cancel;
            this.m_clockCancelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_clockCancelButton.Location = new System.Drawing.Point(368, 90);
            this.m_clockCancelButton.Name = "m_clockCancelButton";
            this.m_clockCancelButton.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.m_clockCancelButton.Size = new System.Drawing.Size(70, 24);
            this.m_clockCancelButton.TabIndex = 20;
            this.m_clockCancelButton.Text = "Cancel";
            this.m_clockCancelButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_clockCancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_clockCancelButton.UseVisualStyleBackColor = true;
            this.m_clockCancelButton.Click += new System.EventHandler(this.OnClockCancelButton_Click);
            // 
            // m_clockSaveButton
            // 
            this.m_clockSaveButton.Image = global::LORRIRIA.MelveNix.KNSX.Properties.Resources.ok;
            this.m_clockSaveButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_clockSaveButton.Location = new System.Drawing.Point(368, 66);
            this.m_clockSaveButton.Name = "m_clockSaveButton";
            this.m_clockSaveButton.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.m_clockSaveButton.Size = new System.Drawing.Size(70, 24);
            this.m_clockSaveButton.TabIndex = 19;
            this.m_clockSaveButton.Text = "Save";
            this.m_clockSaveButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_clockSaveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_clockSaveButton.UseVisualStyleBackColor = true;
            this.m_clockSaveButton.Click += new System.EventHandler(this.OnClockSaveButton_Click);
            // 
            // m_yearLabel
            // 
            this.m_yearLabel.AutoSize = true;
            this.m_yearLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_yearLabel.Location = new System.Drawing.Point(316, 38);
            this.m_yearLabel.Name = "m_yearLabel";
            this.m_yearLabel.Size = new System.Drawing.Size(29, 13);
            this.m_yearLabel.TabIndex = 15;
            this.m_yearLabel.Text = "Year";
            // 
            // m_yearUpDown
            // 
            this.m_yearUpDown.Location = new System.Drawing.Point(311, 94);
            this.m_yearUpDown.Name = "m_yearUpDown";
            this.m_yearUpDown.Size = new System.Drawing.Size(39, 17);
            this.m_yearUpDown.Style = LORRIRIA.Controls.UpDownButtons.LayoutStyle.Horizontal;
            this.m_yearUpDown.TabIndex = 17;
            this.m_yearUpDown.TabStop = false;
            this.m_yearUpDown.Increment += new LORRIRIA.Controls.UpDownButtons.UpDownEventHandler(this.OnUpDownButtons_Increment);
            this.m_yearUpDown.Decrement += new LORRIRIA.Controls.UpDownButtons.UpDownEventHandler(this.OnUpDownButtons_Decrement);
            // 
            // m_yearIndicator
            // 
            this.m_yearIndicator.Digits = 2;
            this.m_yearIndicator.GuageIndent = new System.Windows.Forms.Padding(0);
            this.m_yearIndicator.Location = new System.Drawing.Point(306, 56);
            this.m_yearIndicator.Name = "m_yearIndicator";
            this.m_yearIndicator.OffString = "--";
            this.m_yearIndicator.ShowLeadingZeros = true;
            this.m_yearIndicator.ShowTitle = false;
            this.m_yearIndicator.Size = new System.Drawing.Size(48, 36);
            this.m_yearIndicator.TabIndex = 16;
            this.m_yearIndicator.TabStop = false;
            this.m_yearIndicator.Value = 0D;
            // 
            // m_dayLabel
            // 
            this.m_dayLabel.AutoSize = true;
            this.m_dayLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_dayLabel.Location = new System.Drawing.Point(265, 38);
            this.m_dayLabel.Name = "m_dayLabel";
            this.m_dayLabel.Size = new System.Drawing.Size(26, 13);
            this.m_dayLabel.TabIndex = 12;
            this.m_dayLabel.Text = "Day";
            // 
            // m_dayUpDown
            // 
            this.m_dayUpDown.Location = new System.Drawing.Point(259, 94);
            this.m_dayUpDown.Name = "m_dayUpDown";
            this.m_dayUpDown.Size = new System.Drawing.Size(39, 17);
            this.m_dayUpDown.Style = LORRIRIA.Controls.UpDownButtons.LayoutStyle.Horizontal;
            this.m_dayUpDown.TabIndex = 14;
            this.m_dayUpDown.TabStop = false;
            this.m_dayUpDown.Increment += new LORRIRIA.Controls.UpDownButtons.UpDownEventHandler(this.OnUpDownButtons_Increment);
            this.m_dayUpDown.Decrement += new LORRIRIA.Controls.UpDownButtons.UpDownEventHandler(this.OnUpDownButtons_Decrement);
            // 
            // m_dayIndicator
            // 
            this.m_dayIndicator.Digits = 2;
            this.m_dayIndicator.GuageIndent = new System.Windows.Forms.Padding(0);
            this.m_dayIndicator.Location = new System.Drawing.Point(254, 56);
            this.m_dayIndicator.Name = "m_dayIndicator";
            this.m_dayIndicator.OffString = "--";
            this.m_dayIndicator.ShowLeadingZeros = true;
            this.m_dayIndicator.ShowTitle = false;
            this.m_dayIndicator.Size = new System.Drawing.Size(48, 36);
            this.m_dayIndicator.TabIndex = 13;
            this.m_dayIndicator.TabStop = false;
            this.m_dayIndicator.Value = 0D;
            // 
            // m_monthLabel
            // 
            this.m_monthLabel.AutoSize = true;
            this.m_monthLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_monthLabel.Location = new System.Drawing.Point(207, 38);
            this.m_monthLabel.Name = "m_monthLabel";
            this.m_monthLabel.Size = new System.Drawing.Size(37, 13);
            this.m_monthLabel.TabIndex = 9;
            this.m_monthLabel.Text = "Month";
            // 
            // m_monthUpDown
            // 
            this.m_monthUpDown.Location = new System.Drawing.Point(206, 94);
            this.m_monthUpDown.Name = "m_monthUpDown";
            this.m_monthUpDown.Size = new System.Drawing.Size(39, 17);
            this.m_monthUpDown.Style = LORRIRIA.Controls.UpDownButtons.LayoutStyle.Horizontal;
            this.m_monthUpDown.TabIndex = 11;
            this.m_monthUpDown.TabStop = false;
            this.m_monthUpDown.Increment += new LORRIRIA.Controls.UpDownButtons.UpDownEventHandler(this.OnUpDownButtons_Increment);
            this.m_monthUpDown.Decrement += new LORRIRIA.Controls.UpDownButtons.UpDownEventHandler(this.OnUpDownButtons_Decrement);
            // 
            // m_monthIndicator
            // 
            this.m_monthIndicator.Digits = 2;
            this.m_monthIndicator.GuageIndent = new System.Windows.Forms.Padding(0);
            this.m_monthIndicator.Location = new System.Drawing.Point(201, 56);
            this.m_monthIndicator.Name = "m_monthIndicator";
            this.m_monthIndicator.OffString = "--";
            this.m_monthIndicator.ShowLeadingZeros = true;
            this.m_monthIndicator.ShowTitle = false;
            this.m_monthIndicator.Size = new System.Drawing.Size(48, 36);
            this.m_monthIndicator.TabIndex = 10;
            this.m_monthIndicator.TabStop = false;
            this.m_monthIndicator.Value = 0D;
            // 
            // m_secondLabel
            // 
            this.m_secondLabel.AutoSize = true;
            this.m_secondLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_secondLabel.Location = new System.Drawing.Point(135, 38);
            this.m_secondLabel.Name = "m_secondLabel";
            this.m_secondLabel.Size = new System.Drawing.Size(44, 13);
            this.m_secondLabel.TabIndex = 6;
            this.m_secondLabel.Text = "Second";
            // 
            // m_secondUpDown
            // 
            this.m_secondUpDown.Location = new System.Drawing.Point(138, 94);
            this.m_secondUpDown.Name = "m_secondUpDown";
            this.m_secondUpDown.Size = new System.Drawing.Size(39, 17);
            this.m_secondUpDown.Style = LORRIRIA.Controls.UpDownButtons.LayoutStyle.Horizontal;
            this.m_secondUpDown.TabIndex = 8;
            this.m_secondUpDown.TabStop = false;
            this.m_secondUpDown.Increment += new LORRIRIA.Controls.UpDownButtons.UpDownEventHandler(this.OnUpDownButtons_Increment);
            this.m_secondUpDown.Decrement += new LORRIRIA.Controls.UpDownButtons.UpDownEventHandler(this.OnUpDownButtons_Decrement);
            // 
            // m_secondIndicator
            // 
            this.m_secondIndicator.Digits = 2;
            this.m_secondIndicator.GuageIndent = new System.Windows.Forms.Padding(0);
            this.m_secondIndicator.Location = new System.Drawing.Point(133, 56);
            this.m_secondIndicator.Name = "m_secondIndicator";
            this.m_secondIndicator.OffString = "--";
            this.m_secondIndicator.ShowLeadingZeros = true;
            this.m_secondIndicator.ShowTitle = false;
            this.m_secondIndicator.Size = new System.Drawing.Size(48, 36);
            this.m_secondIndicator.TabIndex = 7;
            this.m_secondIndicator.TabStop = false;
            this.m_secondIndicator.Value = 0D;
            // 
            // m_minuteLabel
            // 
            this.m_minuteLabel.AutoSize = true;
            this.m_minuteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_minuteLabel.Location = new System.Drawing.Point(86, 38);
            this.m_minuteLabel.Name = "m_minuteLabel";
            this.m_minuteLabel.Size = new System.Drawing.Size(39, 13);
            this.m_minuteLabel.TabIndex = 3;
            this.m_minuteLabel.Text = "Minute";
            // 
            // m_minuteUpDown
            // 
            this.m_minuteUpDown.Location = new System.Drawing.Point(86, 94);
            this.m_minuteUpDown.Name = "m_minuteUpDown";
            this.m_minuteUpDown.Size = new System.Drawing.Size(39, 17);
            this.m_minuteUpDown.Style = LORRIRIA.Controls.UpDownButtons.LayoutStyle.Horizontal;
            this.m_minuteUpDown.TabIndex = 5;
            this.m_minuteUpDown.TabStop = false;
            this.m_minuteUpDown.Increment += new LORRIRIA.Controls.UpDownButtons.UpDownEventHandler(this.OnUpDownButtons_Increment);
            this.m_minuteUpDown.Decrement += new LORRIRIA.Controls.UpDownButtons.UpDownEventHandler(this.OnUpDownButtons_Decrement);
            // 
            // m_minuteIndicator
            // 
            this.m_minuteIndicator.Digits = 2;
            this.m_minuteIndicator.GuageIndent = new System.Windows.Forms.Padding(0);
            this.m_minuteIndicator.Location = new System.Drawing.Point(81, 56);
            this.m_minuteIndicator.Name = "m_minuteIndicator";
            this.m_minuteIndicator.OffString = "--";
            this.m_minuteIndicator.ShowLeadingZeros = true;
            this.m_minuteIndicator.ShowTitle = false;
            this.m_minuteIndicator.Size = new System.Drawing.Size(48, 36);
            this.m_minuteIndicator.TabIndex = 4;
            this.m_minuteIndicator.TabStop = false;
            this.m_minuteIndicator.Value = 0D;
            // 
            // m_hourLabel
            // 
            this.m_hourLabel.AutoSize = true;
            this.m_hourLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_hourLabel.Location = new System.Drawing.Point(38, 38);
            this.m_hourLabel.Name = "m_hourLabel";
            this.m_hourLabel.Size = new System.Drawing.Size(30, 13);
            this.m_hourLabel.TabIndex = 0;
            this.m_hourLabel.Text = "Hour";
            // 
            // m_hourUpDown
            // 
            this.m_hourUpDown.Location = new System.Drawing.Point(34, 94);
            this.m_hourUpDown.Name = "m_hourUpDown";
            this.m_hourUpDown.Size = new System.Drawing.Size(39, 17);
            this.m_hourUpDown.Style = LORRIRIA.Controls.UpDownButtons.LayoutStyle.Horizontal;
            this.m_hourUpDown.TabIndex = 2;
            this.m_hourUpDown.TabStop = false;
            this.m_hourUpDown.Increment += new LORRIRIA.Controls.UpDownButtons.UpDownEventHandler(this.OnUpDownButtons_Increment);
            this.m_hourUpDown.Decrement += new LORRIRIA.Controls.UpDownButtons.UpDownEventHandler(this.OnUpDownButtons_Decrement);
            // 
            // m_hourIndicator
            // 
            this.m_hourIndicator.Digits = 2;
            this.m_hourIndicator.GuageIndent = new System.Windows.Forms.Padding(0);
            this.m_hourIndicator.Location = new System.Drawing.Point(29, 56);
            this.m_hourIndicator.Name = "m_hourIndicator";
            this.m_hourIndicator.OffString = "--";
            this.m_hourIndicator.ShowLeadingZeros = true;
            this.m_hourIndicator.ShowTitle = false;
            this.m_hourIndicator.Size = new System.Drawing.Size(48, 36);
            this.m_hourIndicator.TabIndex = 1;
            this.m_hourIndicator.TabStop = false;
            this.m_hourIndicator.Value = 0D;
            // 
            // ControlForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(694, 473);
            this.Controls.Add(this.m_backPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ControlForm";
            this.Text = "KN Series Master Boiler Control";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnForm_Closed);
            this.Load += new System.EventHandler(this.OnForm_Load);
            this.m_backPanel.ResumeLayout(false);
            this.m_oarGroupBox.ResumeLayout(false);
            this.m_oarGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_chart)).EndInit();
            this.m_heatGroupBox.ResumeLayout(false);
            this.m_heatGroupBox.PerformLayout();
            this.m_clockGroupBox.ResumeLayout(false);
            this.m_clockGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
