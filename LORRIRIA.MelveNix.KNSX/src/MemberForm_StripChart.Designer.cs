using System;

namespace LORRIRIA.MelveNix.KNSX
{
    partial class MemberForm_StripChart
    {
        private static class Constants
        {
            // app settings
            public const double DefaultMinTemperature = 50;
            public const double DefaultMaxTemperature = 250;
            public const double TemperatureMargin = 10;
            public const double TemperatureInterval = 50;

            public const double MinModulation = 0;
            public const double MaxModulation = 100;

            // chart
            public static LORRIRIA.Units DesignTemperature = LORRIRIA.Units.DegreesFahrenheit;

            // chart areas
            public static class ChartAreas
            {
                public const int Temperature = 0;
                public const int Firing = 1;
            }

            // series
            public static class Series
            {
                public const int Supply = 0;
                public const int Return = 1;
                public const int Modulation = 2;
            }
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            Dundas.Charting.WinControl.ChartArea temperatureChartArea = new Dundas.Charting.WinControl.ChartArea();
            Dundas.Charting.WinControl.ChartArea firingChartArea = new Dundas.Charting.WinControl.ChartArea();
            Dundas.Charting.WinControl.Legend legend = new Dundas.Charting.WinControl.Legend();
            Dundas.Charting.WinControl.Series supplyTempSeries = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.Series returnTempSeries = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.Series modulationSeries = new Dundas.Charting.WinControl.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MemberForm_StripChart));
            this.m_chart = new Dundas.Charting.WinControl.Chart();
            this.m_controlPanel = new LORRIRIA.Controls.BorderPanel();
            this.m_startStopButton = new System.Windows.Forms.Button();
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            this.m_clearButton = new System.Windows.Forms.Button();
            this.m_periodComboBox = new System.Windows.Forms.ComboBox();
            this.m_periodLabel = new System.Windows.Forms.Label();
            this.m_intervalComboBox = new System.Windows.Forms.ComboBox();
            this.m_intervalLabel = new System.Windows.Forms.Label();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_chart)).BeginInit();
            this.m_controlPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_chart
            // 
            this.m_chart.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
            this.m_chart.BackGradientType = Dundas.Charting.WinControl.GradientType.TopBottom;
            temperatureChartArea.AlignWithChartArea = "Firing";
            temperatureChartArea.AxisX.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            temperatureChartArea.AxisX.LabelsAutoFit = false;
            temperatureChartArea.AxisX.LabelStyle.Enabled = false;
            temperatureChartArea.AxisX.LabelStyle.Interval = 0;
            temperatureChartArea.AxisX.LabelStyle.IntervalOffset = 0;
            temperatureChartArea.AxisX.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisX.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisX.MajorGrid.Interval = 0;
            temperatureChartArea.AxisX.MajorGrid.IntervalOffset = 0;
            temperatureChartArea.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisX.MajorTickMark.Enabled = false;
            temperatureChartArea.AxisX.MajorTickMark.Interval = 0;
            temperatureChartArea.AxisX.MajorTickMark.IntervalOffset = 0;
            temperatureChartArea.AxisX.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisX.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisX.Margin = false;
            temperatureChartArea.AxisX2.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            temperatureChartArea.AxisX2.LabelsAutoFit = false;
            temperatureChartArea.AxisX2.LabelStyle.Enabled = false;
            temperatureChartArea.AxisX2.LabelStyle.Interval = 0;
            temperatureChartArea.AxisX2.LabelStyle.IntervalOffset = 0;
            temperatureChartArea.AxisX2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisX2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisX2.MajorGrid.Enabled = false;
            temperatureChartArea.AxisX2.MajorGrid.Interval = 0;
            temperatureChartArea.AxisX2.MajorGrid.IntervalOffset = 0;
            temperatureChartArea.AxisX2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisX2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisX2.MajorTickMark.Enabled = false;
            temperatureChartArea.AxisX2.MajorTickMark.Interval = 0;
            temperatureChartArea.AxisX2.MajorTickMark.IntervalOffset = 0;
            temperatureChartArea.AxisX2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisX2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisY.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            temperatureChartArea.AxisY.LabelsAutoFit = false;
            temperatureChartArea.AxisY.LabelStyle.Interval = 50;
            temperatureChartArea.AxisY.LabelStyle.IntervalOffset = 25;
            temperatureChartArea.AxisY.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisY.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisY.MajorGrid.Interval = 50;
            temperatureChartArea.AxisY.MajorGrid.IntervalOffset = 25;
            temperatureChartArea.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisY.MajorTickMark.Interval = 50;
            temperatureChartArea.AxisY.MajorTickMark.IntervalOffset = 25;
            temperatureChartArea.AxisY.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisY.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisY.Maximum = 375;
            temperatureChartArea.AxisY.Minimum = -75;
            temperatureChartArea.AxisY.Title = "Temperature";
            temperatureChartArea.AxisY.TitleFont = new System.Drawing.Font("Tahoma", 8F);
            temperatureChartArea.AxisY2.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            temperatureChartArea.AxisY2.LabelsAutoFit = false;
            temperatureChartArea.AxisY2.LabelStyle.Interval = 50;
            temperatureChartArea.AxisY2.LabelStyle.IntervalOffset = 25;
            temperatureChartArea.AxisY2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisY2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisY2.MajorGrid.Enabled = false;
            temperatureChartArea.AxisY2.MajorGrid.Interval = 0;
            temperatureChartArea.AxisY2.MajorGrid.IntervalOffset = 0;
            temperatureChartArea.AxisY2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisY2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisY2.MajorTickMark.Interval = 50;
            temperatureChartArea.AxisY2.MajorTickMark.IntervalOffset = 25;
            temperatureChartArea.AxisY2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisY2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            temperatureChartArea.AxisY2.Maximum = 375;
            temperatureChartArea.AxisY2.Minimum = -75;
            temperatureChartArea.AxisY2.Title = "Temperature";
            temperatureChartArea.AxisY2.TitleFont = new System.Drawing.Font("Tahoma", 8F);
            temperatureChartArea.BackColor = System.Drawing.Color.PaleGoldenrod;
            temperatureChartArea.BackGradientEndColor = System.Drawing.Color.Beige;
            temperatureChartArea.BackGradientType = Dundas.Charting.WinControl.GradientType.DiagonalLeft;
            temperatureChartArea.EquallySizedAxesFont = true;
            temperatureChartArea.Name = "Temperatures";
            temperatureChartArea.Position.Auto = false;
            temperatureChartArea.Position.Height = 55F;
            temperatureChartArea.Position.Width = 68.89855F;
            temperatureChartArea.Position.X = 3F;
            temperatureChartArea.Position.Y = 3F;
            temperatureChartArea.ShadowOffset = 5;
            firingChartArea.AxisX.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            firingChartArea.AxisX.LabelsAutoFit = false;
            firingChartArea.AxisX.LabelStyle.Format = "mm:ss";
            firingChartArea.AxisX.LabelStyle.Interval = 0;
            firingChartArea.AxisX.LabelStyle.IntervalOffset = 0;
            firingChartArea.AxisX.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisX.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisX.MajorGrid.Interval = 0;
            firingChartArea.AxisX.MajorGrid.IntervalOffset = 0;
            firingChartArea.AxisX.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisX.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisX.MajorTickMark.Interval = 0;
            firingChartArea.AxisX.MajorTickMark.IntervalOffset = 0;
            firingChartArea.AxisX.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisX.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisX.Margin = false;
            firingChartArea.AxisX2.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            firingChartArea.AxisX2.LabelsAutoFit = false;
            firingChartArea.AxisX2.LabelStyle.Enabled = false;
            firingChartArea.AxisX2.LabelStyle.Interval = 0;
            firingChartArea.AxisX2.LabelStyle.IntervalOffset = 0;
            firingChartArea.AxisX2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisX2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisX2.MajorGrid.Enabled = false;
            firingChartArea.AxisX2.MajorGrid.Interval = 0;
            firingChartArea.AxisX2.MajorGrid.IntervalOffset = 0;
            firingChartArea.AxisX2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisX2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisX2.MajorTickMark.Enabled = false;
            firingChartArea.AxisX2.MajorTickMark.Interval = 0;
            firingChartArea.AxisX2.MajorTickMark.IntervalOffset = 0;
            firingChartArea.AxisX2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisX2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisY.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            firingChartArea.AxisY.LabelsAutoFit = false;
            firingChartArea.AxisY.LabelStyle.Interval = 25;
            firingChartArea.AxisY.LabelStyle.IntervalOffset = 10;
            firingChartArea.AxisY.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisY.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisY.MajorGrid.Interval = 25;
            firingChartArea.AxisY.MajorGrid.IntervalOffset = 10;
            firingChartArea.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisY.MajorTickMark.Interval = 400;
            firingChartArea.AxisY.MajorTickMark.IntervalOffset = 200;
            firingChartArea.AxisY.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisY.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisY.Maximum = 110;
            firingChartArea.AxisY.Minimum = -10;
            firingChartArea.AxisY.Title = "Modulation (%)";
            firingChartArea.AxisY.TitleFont = new System.Drawing.Font("Tahoma", 8F);
            firingChartArea.AxisY2.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            firingChartArea.AxisY2.LabelsAutoFit = false;
            firingChartArea.AxisY2.LabelStyle.Interval = 25;
            firingChartArea.AxisY2.LabelStyle.IntervalOffset = 10;
            firingChartArea.AxisY2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisY2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisY2.MajorGrid.Enabled = false;
            firingChartArea.AxisY2.MajorGrid.Interval = 0;
            firingChartArea.AxisY2.MajorGrid.IntervalOffset = 0;
            firingChartArea.AxisY2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisY2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisY2.MajorTickMark.Interval = 400;
            firingChartArea.AxisY2.MajorTickMark.IntervalOffset = 200;
            firingChartArea.AxisY2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisY2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            firingChartArea.AxisY2.Maximum = 110;
            firingChartArea.AxisY2.Minimum = -10;
            firingChartArea.AxisY2.Title = "Modulation (%)";
            firingChartArea.AxisY2.TitleFont = new System.Drawing.Font("Tahoma", 8F);
            firingChartArea.BackColor = System.Drawing.Color.PaleGoldenrod;
            firingChartArea.BackGradientEndColor = System.Drawing.Color.Beige;
            firingChartArea.BackGradientType = Dundas.Charting.WinControl.GradientType.DiagonalLeft;
            firingChartArea.EquallySizedAxesFont = true;
            firingChartArea.Name = "Firing";
            firingChartArea.Position.Auto = false;
            firingChartArea.Position.Height = 38F;
            firingChartArea.Position.Width = 68.89855F;
            firingChartArea.Position.X = 3F;
            firingChartArea.Position.Y = 61F;
            firingChartArea.ShadowOffset = 5;
            this.m_chart.ChartAreas.Add(temperatureChartArea);
            this.m_chart.ChartAreas.Add(firingChartArea);
            this.m_chart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend.AutoFitText = false;
            legend.BackColor = System.Drawing.Color.WhiteSmoke;
            legend.BackGradientType = Dundas.Charting.WinControl.GradientType.DiagonalLeft;
            legend.BorderColor = System.Drawing.Color.Black;
            legend.Name = "Default";
            legend.Position.Auto = false;
            legend.Position.Height = 17.9402F;
            legend.Position.Width = 22.37681F;
            legend.Position.X = 75.62318F;
            legend.Position.Y = 3F;
            legend.ShadowOffset = 5;
            this.m_chart.Legends.Add(legend);
            this.m_chart.Location = new System.Drawing.Point(0, 36);
            this.m_chart.Name = "m_chart";
            this.m_chart.Palette = Dundas.Charting.WinControl.ChartColorPalette.None;
            this.m_chart.PaletteCustomColors = new System.Drawing.Color[] {
        System.Drawing.Color.Firebrick,
        System.Drawing.Color.RoyalBlue,
        System.Drawing.Color.ForestGreen,
        System.Drawing.Color.OrangeRed,
        System.Drawing.Color.MediumVioletRed,
        System.Drawing.Color.Gray,
        System.Drawing.Color.Sienna,
        System.Drawing.Color.SteelBlue};
            supplyTempSeries.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            supplyTempSeries.BorderWidth = 2;
            supplyTempSeries.ChartArea = "Temperatures";
            supplyTempSeries.ChartType = "Line";
            supplyTempSeries.Name = "Supply Temp";
            supplyTempSeries.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
            returnTempSeries.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            returnTempSeries.BorderWidth = 2;
            returnTempSeries.ChartArea = "Temperatures";
            returnTempSeries.ChartType = "Line";
            returnTempSeries.Name = "Return Temp";
            returnTempSeries.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
            modulationSeries.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            modulationSeries.BorderWidth = 2;
            modulationSeries.ChartArea = "Firing";
            modulationSeries.ChartType = "Line";
            modulationSeries.LegendText = "Modulation (%)";
            modulationSeries.Name = "Modulation";
            modulationSeries.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
            this.m_chart.Series.Add(supplyTempSeries);
            this.m_chart.Series.Add(returnTempSeries);
            this.m_chart.Series.Add(modulationSeries);
            this.m_chart.Size = new System.Drawing.Size(674, 400);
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
            this.m_controlPanel.Size = new System.Drawing.Size(674, 36);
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
            // m_toolTip
            // 
            this.m_toolTip.IsBalloon = true;
            // 
            // MemberForm_StripChart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_chart);
            this.Controls.Add(this.m_controlPanel);
            this.Name = "MemberForm_StripChart";
            this.Resize += new System.EventHandler(this.OnUserControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.m_chart)).EndInit();
            this.m_controlPanel.ResumeLayout(false);
            this.m_controlPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private LORRIRIA.Controls.BorderPanel m_controlPanel;
        private System.Windows.Forms.Button m_clearButton;
        private System.Windows.Forms.ComboBox m_periodComboBox;
        private System.Windows.Forms.Label m_periodLabel;
        private System.Windows.Forms.ComboBox m_intervalComboBox;
        private System.Windows.Forms.Label m_intervalLabel;
        private Dundas.Charting.WinControl.Chart m_chart;
        private System.Windows.Forms.Button m_startStopButton;
        private System.Windows.Forms.ImageList m_imageList;
        private System.Windows.Forms.ToolTip m_toolTip;
    }
}
