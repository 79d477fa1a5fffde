namespace LORRIRIA.MelveNix.PELTARIA
{
    partial class MemberForm_StripChart
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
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
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Dundas.Charting.WinControl.ChartArea chartArea1 = new Dundas.Charting.WinControl.ChartArea();
            Dundas.Charting.WinControl.ChartArea chartArea2 = new Dundas.Charting.WinControl.ChartArea();
            Dundas.Charting.WinControl.Legend legend1 = new Dundas.Charting.WinControl.Legend();
            Dundas.Charting.WinControl.Series series1 = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.Series series2 = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.Series series3 = new Dundas.Charting.WinControl.Series();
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
            chartArea1.AxisY.LabelStyle.Interval = 50D;
            chartArea1.AxisY.LabelStyle.IntervalOffset = 25D;
            chartArea1.AxisY.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorGrid.Interval = 50D;
            chartArea1.AxisY.MajorGrid.IntervalOffset = 25D;
            chartArea1.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorTickMark.Interval = 50D;
            chartArea1.AxisY.MajorTickMark.IntervalOffset = 25D;
            chartArea1.AxisY.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY.Maximum = 375D;
            chartArea1.AxisY.Minimum = -75D;
            chartArea1.AxisY.Title = "Temperature";
            chartArea1.AxisY.TitleFont = new System.Drawing.Font("Tahoma", 8F);
            chartArea1.AxisY2.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            chartArea1.AxisY2.LabelsAutoFit = false;
            chartArea1.AxisY2.LabelStyle.Interval = 50D;
            chartArea1.AxisY2.LabelStyle.IntervalOffset = 25D;
            chartArea1.AxisY2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorGrid.Enabled = false;
            chartArea1.AxisY2.MajorGrid.Interval = 0;
            chartArea1.AxisY2.MajorGrid.IntervalOffset = 0;
            chartArea1.AxisY2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorTickMark.Interval = 50D;
            chartArea1.AxisY2.MajorTickMark.IntervalOffset = 25D;
            chartArea1.AxisY2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea1.AxisY2.Maximum = 375D;
            chartArea1.AxisY2.Minimum = -75D;
            chartArea1.AxisY2.Title = "Temperature";
            chartArea1.AxisY2.TitleFont = new System.Drawing.Font("Tahoma", 8F);
            chartArea1.BackColor = System.Drawing.Color.PaleGoldenrod;
            chartArea1.BackGradientEndColor = System.Drawing.Color.Beige;
            chartArea1.BackGradientType = Dundas.Charting.WinControl.GradientType.DiagonalLeft;
            chartArea1.EquallySizedAxesFont = true;
            chartArea1.Name = "Temperatures";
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
            chartArea2.AxisY.LabelStyle.Interval = 25D;
            chartArea2.AxisY.LabelStyle.IntervalOffset = 10D;
            chartArea2.AxisY.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY.MajorGrid.Interval = 25D;
            chartArea2.AxisY.MajorGrid.IntervalOffset = 10D;
            chartArea2.AxisY.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY.MajorTickMark.Interval = 400D;
            chartArea2.AxisY.MajorTickMark.IntervalOffset = 200D;
            chartArea2.AxisY.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY.Maximum = 110D;
            chartArea2.AxisY.Minimum = -10D;
            chartArea2.AxisY.Title = "Modulation (%)";
            chartArea2.AxisY.TitleFont = new System.Drawing.Font("Tahoma", 8F);
            chartArea2.AxisY2.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            chartArea2.AxisY2.LabelsAutoFit = false;
            chartArea2.AxisY2.LabelStyle.Interval = 25D;
            chartArea2.AxisY2.LabelStyle.IntervalOffset = 10D;
            chartArea2.AxisY2.LabelStyle.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY2.LabelStyle.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY2.MajorGrid.Enabled = false;
            chartArea2.AxisY2.MajorGrid.Interval = 0;
            chartArea2.AxisY2.MajorGrid.IntervalOffset = 0;
            chartArea2.AxisY2.MajorGrid.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY2.MajorGrid.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY2.MajorTickMark.Interval = 400D;
            chartArea2.AxisY2.MajorTickMark.IntervalOffset = 200D;
            chartArea2.AxisY2.MajorTickMark.IntervalOffsetType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY2.MajorTickMark.IntervalType = Dundas.Charting.WinControl.DateTimeIntervalType.Auto;
            chartArea2.AxisY2.Maximum = 110D;
            chartArea2.AxisY2.Minimum = -10D;
            chartArea2.AxisY2.Title = "Modulation (%)";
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
            legend1.Position.Height = 17.9402F;
            legend1.Position.Width = 22.37681F;
            legend1.Position.X = 75.62318F;
            legend1.Position.Y = 3F;
            legend1.ShadowOffset = 5;
            this.m_chart.Legends.Add(legend1);
            this.m_chart.Location = new System.Drawing.Point(0, 36);
            this.m_chart.Name = "m_chart";
            this.m_chart.Palette = Dundas.Charting.WinControl.ChartColorPalette.PaletteCustom;
            this.m_chart.PaletteCustomColors = new System.Drawing.Color[] {
        System.Drawing.Color.Firebrick,
        System.Drawing.Color.RoyalBlue,
        System.Drawing.Color.ForestGreen,
        System.Drawing.Color.OrangeRed,
        System.Drawing.Color.MediumVioletRed,
        System.Drawing.Color.Gray,
        System.Drawing.Color.Sienna,
        System.Drawing.Color.SteelBlue};
            series1.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            series1.BorderWidth = 2;
            series1.ChartArea = "Temperatures";
            series1.ChartType = "Line";
            series1.Name = "Supply Temp";
            series1.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
            series2.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            series2.BorderWidth = 2;
            series2.ChartArea = "Temperatures";
            series2.ChartType = "Line";
            series2.Name = "Return Temp";
            series2.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
            series3.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            series3.BorderWidth = 2;
            series3.ChartArea = "Firing";
            series3.ChartType = "Line";
            series3.LegendText = "Modulation (%)";
            series3.Name = "Modulation";
            series3.XValueType = Dundas.Charting.WinControl.ChartValueTypes.DateTime;
            this.m_chart.Series.Add(series1);
            this.m_chart.Series.Add(series2);
            this.m_chart.Series.Add(series3);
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
            // m_toolTip
            // 
            this.m_toolTip.IsBalloon = true;
            // 
            // MemberForm_StripChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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

        #region Controls

        private Dundas.Charting.WinControl.Chart m_chart;
        private LORRIRIA.Controls.BorderPanel m_controlPanel;
        private System.Windows.Forms.Button m_clearButton;
        private System.Windows.Forms.ComboBox m_periodComboBox;
        private System.Windows.Forms.Label m_periodLabel;
        private System.Windows.Forms.ComboBox m_intervalComboBox;
        private System.Windows.Forms.Label m_intervalLabel;
        private System.Windows.Forms.Button m_startStopButton;
        private System.Windows.Forms.ImageList m_imageList;
        private System.Windows.Forms.ToolTip m_toolTip;

        #endregion
    }
}
