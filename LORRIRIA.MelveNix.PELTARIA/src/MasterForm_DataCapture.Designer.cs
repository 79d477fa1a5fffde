namespace LORRIRIA.MelveNix.PELTARIA
{
    partial class MasterForm_DataCapture
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_dataPointsButton = new System.Windows.Forms.Button();
            this.m_startButton = new System.Windows.Forms.Button();
            this.m_stopButton = new System.Windows.Forms.Button();
            this.m_fileButton = new System.Windows.Forms.Button();
            this.m_timer = new System.Windows.Forms.Timer(this.components);
            this.m_groupBox3 = new LORRIRIA.Controls.GroupBox();
            this.m_dataPointsListBox = new System.Windows.Forms.ListBox();
            this.m_groupBox2 = new LORRIRIA.Controls.GroupBox();
            this.m_intervalPanel = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.m_secondsUpDown = new LORRIRIA.Controls.IntegerUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.m_minutesUpDown = new LORRIRIA.Controls.IntegerUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.m_hoursUpDown = new LORRIRIA.Controls.IntegerUpDown();
            this.m_intervalLabel = new System.Windows.Forms.Label();
            this.m_filePathTextBox = new System.Windows.Forms.TextBox();
            this.m_fileLabel = new System.Windows.Forms.Label();
            this.m_endTimeLabel = new System.Windows.Forms.Label();
            this.m_endDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.m_startDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.m_startTimeLabel = new System.Windows.Forms.Label();
            this.m_groupBox1 = new LORRIRIA.Controls.GroupBox();
            this.m_statusTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_spaceValueLabel = new System.Windows.Forms.Label();
            this.m_spaceLabel = new System.Windows.Forms.Label();
            this.m_fileSizeValueLabel = new System.Windows.Forms.Label();
            this.m_fileSizeLabel = new System.Windows.Forms.Label();
            this.m_recordsLabel = new System.Windows.Forms.Label();
            this.m_timeLabel = new System.Windows.Forms.Label();
            this.m_nextValueLabel = new System.Windows.Forms.Label();
            this.m_lastLabel = new System.Windows.Forms.Label();
            this.m_nextLabel = new System.Windows.Forms.Label();
            this.m_lastValueLabel = new System.Windows.Forms.Label();
            this.m_recordsValueLabel = new System.Windows.Forms.Label();
            this.m_timeValueLabel = new System.Windows.Forms.Label();
            this.m_groupBox3.SuspendLayout();
            this.m_groupBox2.SuspendLayout();
            this.m_intervalPanel.SuspendLayout();
            this.m_groupBox1.SuspendLayout();
            this.m_statusTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_toolTip
            // 
            this.m_toolTip.IsBalloon = true;
            // 
            // m_dataPointsButton
            // 
            this.m_dataPointsButton.Image = global::LORRIRIA.MelveNix.PELTARIA.Properties.Resources.select;
            this.m_dataPointsButton.Location = new System.Drawing.Point(100, 368);
            this.m_dataPointsButton.Name = "m_dataPointsButton";
            this.m_dataPointsButton.Size = new System.Drawing.Size(77, 24);
            this.m_dataPointsButton.TabIndex = 1;
            this.m_dataPointsButton.Text = "Select";
            this.m_dataPointsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_toolTip.SetToolTip(this.m_dataPointsButton, "Select Data Points");
            this.m_dataPointsButton.UseVisualStyleBackColor = true;
            this.m_dataPointsButton.Click += new System.EventHandler(this.OnDataPointsButton_Click);
            // 
            // m_startButton
            // 
            this.m_startButton.Image = global::LORRIRIA.MelveNix.PELTARIA.Properties.Resources.start;
            this.m_startButton.Location = new System.Drawing.Point(178, 139);
            this.m_startButton.Name = "m_startButton";
            this.m_startButton.Size = new System.Drawing.Size(75, 24);
            this.m_startButton.TabIndex = 8;
            this.m_startButton.Text = "Start";
            this.m_startButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_toolTip.SetToolTip(this.m_startButton, "Start Capture");
            this.m_startButton.UseVisualStyleBackColor = true;
            this.m_startButton.Click += new System.EventHandler(this.OnStartButton_Click);
            // 
            // m_stopButton
            // 
            this.m_stopButton.Image = global::LORRIRIA.MelveNix.PELTARIA.Properties.Resources.stop;
            this.m_stopButton.Location = new System.Drawing.Point(259, 139);
            this.m_stopButton.Name = "m_stopButton";
            this.m_stopButton.Size = new System.Drawing.Size(75, 24);
            this.m_stopButton.TabIndex = 9;
            this.m_stopButton.Text = "Stop";
            this.m_stopButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_toolTip.SetToolTip(this.m_stopButton, "Stop Capture");
            this.m_stopButton.UseVisualStyleBackColor = true;
            this.m_stopButton.Click += new System.EventHandler(this.OnStopButton_Click);
            // 
            // m_fileButton
            // 
            this.m_fileButton.Image = global::LORRIRIA.MelveNix.PELTARIA.Properties.Resources.open;
            this.m_fileButton.Location = new System.Drawing.Point(306, 24);
            this.m_fileButton.Name = "m_fileButton";
            this.m_fileButton.Size = new System.Drawing.Size(25, 25);
            this.m_fileButton.TabIndex = 2;
            this.m_toolTip.SetToolTip(this.m_fileButton, "Select Data File");
            this.m_fileButton.UseVisualStyleBackColor = true;
            this.m_fileButton.Click += new System.EventHandler(this.OnFileButton_Click);
            // 
            // m_timer
            // 
            this.m_timer.Interval = 500;
            this.m_timer.Tick += new System.EventHandler(this.OnTimer_Tick);
            // 
            // m_groupBox3
            // 
            this.m_groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.m_groupBox3.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
            this.m_groupBox3.BackGradientStartColor = System.Drawing.SystemColors.Control;
            this.m_groupBox3.BackGradientType = LORRIRIA.Controls.GradientType.TopBottom;
            this.m_groupBox3.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_groupBox3.Controls.Add(this.m_dataPointsButton);
            this.m_groupBox3.Controls.Add(this.m_dataPointsListBox);
            this.m_groupBox3.CornerRadius = 10F;
            this.m_groupBox3.Location = new System.Drawing.Point(13, 12);
            this.m_groupBox3.Name = "m_groupBox3";
            this.m_groupBox3.ShadowColor = System.Drawing.SystemColors.ControlDark;
            this.m_groupBox3.Size = new System.Drawing.Size(276, 407);
            this.m_groupBox3.TabIndex = 0;
            this.m_groupBox3.Text = "Data Points";
            this.m_groupBox3.TextBackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // m_dataPointsListBox
            // 
            this.m_dataPointsListBox.FormattingEnabled = true;
            this.m_dataPointsListBox.HorizontalScrollbar = true;
            this.m_dataPointsListBox.IntegralHeight = false;
            this.m_dataPointsListBox.Location = new System.Drawing.Point(14, 29);
            this.m_dataPointsListBox.Name = "m_dataPointsListBox";
            this.m_dataPointsListBox.Size = new System.Drawing.Size(243, 333);
            this.m_dataPointsListBox.TabIndex = 0;
            // 
            // m_groupBox2
            // 
            this.m_groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.m_groupBox2.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
            this.m_groupBox2.BackGradientStartColor = System.Drawing.SystemColors.Control;
            this.m_groupBox2.BackGradientType = LORRIRIA.Controls.GradientType.TopBottom;
            this.m_groupBox2.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_groupBox2.Controls.Add(this.m_intervalPanel);
            this.m_groupBox2.Controls.Add(this.m_intervalLabel);
            this.m_groupBox2.Controls.Add(this.m_startButton);
            this.m_groupBox2.Controls.Add(this.m_filePathTextBox);
            this.m_groupBox2.Controls.Add(this.m_stopButton);
            this.m_groupBox2.Controls.Add(this.m_fileLabel);
            this.m_groupBox2.Controls.Add(this.m_endTimeLabel);
            this.m_groupBox2.Controls.Add(this.m_fileButton);
            this.m_groupBox2.Controls.Add(this.m_endDateTimePicker);
            this.m_groupBox2.Controls.Add(this.m_startDateTimePicker);
            this.m_groupBox2.Controls.Add(this.m_startTimeLabel);
            this.m_groupBox2.CornerRadius = 10F;
            this.m_groupBox2.Location = new System.Drawing.Point(301, 12);
            this.m_groupBox2.Name = "m_groupBox2";
            this.m_groupBox2.ShadowColor = System.Drawing.SystemColors.ControlDark;
            this.m_groupBox2.Size = new System.Drawing.Size(357, 183);
            this.m_groupBox2.TabIndex = 1;
            this.m_groupBox2.Text = "Settings";
            this.m_groupBox2.TextBackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // m_intervalPanel
            // 
            this.m_intervalPanel.Controls.Add(this.label3);
            this.m_intervalPanel.Controls.Add(this.m_secondsUpDown);
            this.m_intervalPanel.Controls.Add(this.label2);
            this.m_intervalPanel.Controls.Add(this.m_minutesUpDown);
            this.m_intervalPanel.Controls.Add(this.label1);
            this.m_intervalPanel.Controls.Add(this.m_hoursUpDown);
            this.m_intervalPanel.Location = new System.Drawing.Point(86, 107);
            this.m_intervalPanel.Name = "m_intervalPanel";
            this.m_intervalPanel.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.m_intervalPanel.Size = new System.Drawing.Size(248, 21);
            this.m_intervalPanel.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(138, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 21);
            this.label3.TabIndex = 5;
            this.label3.Text = "(hours:mins:secs)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_secondsUpDown
            // 
            this.m_secondsUpDown.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_secondsUpDown.Location = new System.Drawing.Point(98, 0);
            this.m_secondsUpDown.Margin = new System.Windows.Forms.Padding(0);
            this.m_secondsUpDown.Maximum = 59;
            this.m_secondsUpDown.Minimum = 0;
            this.m_secondsUpDown.Name = "m_secondsUpDown";
            this.m_secondsUpDown.Size = new System.Drawing.Size(40, 20);
            this.m_secondsUpDown.TabIndex = 4;
            this.m_secondsUpDown.Text = "5";
            this.m_secondsUpDown.Value = 5;
            this.m_secondsUpDown.ValueChanged += new System.EventHandler(this.OnIntervalUpDown_ValueChanged);
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Left;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(89, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(9, 21);
            this.label2.TabIndex = 3;
            this.label2.Text = ":";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_minutesUpDown
            // 
            this.m_minutesUpDown.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_minutesUpDown.Location = new System.Drawing.Point(49, 0);
            this.m_minutesUpDown.Margin = new System.Windows.Forms.Padding(0);
            this.m_minutesUpDown.Maximum = 59;
            this.m_minutesUpDown.Minimum = 0;
            this.m_minutesUpDown.Name = "m_minutesUpDown";
            this.m_minutesUpDown.Size = new System.Drawing.Size(40, 20);
            this.m_minutesUpDown.TabIndex = 2;
            this.m_minutesUpDown.Text = "0";
            this.m_minutesUpDown.ValueChanged += new System.EventHandler(this.OnIntervalUpDown_ValueChanged);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(40, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(9, 21);
            this.label1.TabIndex = 1;
            this.label1.Text = ":";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_hoursUpDown
            // 
            this.m_hoursUpDown.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_hoursUpDown.Location = new System.Drawing.Point(0, 0);
            this.m_hoursUpDown.Margin = new System.Windows.Forms.Padding(0);
            this.m_hoursUpDown.Maximum = 24;
            this.m_hoursUpDown.Minimum = 0;
            this.m_hoursUpDown.Name = "m_hoursUpDown";
            this.m_hoursUpDown.Size = new System.Drawing.Size(40, 20);
            this.m_hoursUpDown.TabIndex = 0;
            this.m_hoursUpDown.Text = "0";
            this.m_hoursUpDown.ValueChanged += new System.EventHandler(this.OnIntervalUpDown_ValueChanged);
            // 
            // m_intervalLabel
            // 
            this.m_intervalLabel.AutoSize = true;
            this.m_intervalLabel.Location = new System.Drawing.Point(16, 111);
            this.m_intervalLabel.Name = "m_intervalLabel";
            this.m_intervalLabel.Size = new System.Drawing.Size(42, 13);
            this.m_intervalLabel.TabIndex = 7;
            this.m_intervalLabel.Text = "Interval";
            // 
            // m_filePathTextBox
            // 
            this.m_filePathTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.m_filePathTextBox.Location = new System.Drawing.Point(86, 26);
            this.m_filePathTextBox.Name = "m_filePathTextBox";
            this.m_filePathTextBox.ReadOnly = true;
            this.m_filePathTextBox.Size = new System.Drawing.Size(214, 20);
            this.m_filePathTextBox.TabIndex = 1;
            this.m_filePathTextBox.TabStop = false;
            this.m_filePathTextBox.MouseLeave += new System.EventHandler(this.OnFilePathTextBox_MouseLeave);
            this.m_filePathTextBox.MouseEnter += new System.EventHandler(this.OnFilePathTextBox_MouseEnter);
            // 
            // m_fileLabel
            // 
            this.m_fileLabel.AutoSize = true;
            this.m_fileLabel.Location = new System.Drawing.Point(16, 30);
            this.m_fileLabel.Name = "m_fileLabel";
            this.m_fileLabel.Size = new System.Drawing.Size(52, 13);
            this.m_fileLabel.TabIndex = 0;
            this.m_fileLabel.Text = "Data File:";
            // 
            // m_endTimeLabel
            // 
            this.m_endTimeLabel.AutoSize = true;
            this.m_endTimeLabel.Location = new System.Drawing.Point(16, 85);
            this.m_endTimeLabel.Name = "m_endTimeLabel";
            this.m_endTimeLabel.Size = new System.Drawing.Size(55, 13);
            this.m_endTimeLabel.TabIndex = 5;
            this.m_endTimeLabel.Text = "End Time:";
            // 
            // m_endDateTimePicker
            // 
            this.m_endDateTimePicker.Checked = false;
            this.m_endDateTimePicker.CustomFormat = "HH:mm:ss MM/dd/yyyy";
            this.m_endDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_endDateTimePicker.Location = new System.Drawing.Point(86, 81);
            this.m_endDateTimePicker.Name = "m_endDateTimePicker";
            this.m_endDateTimePicker.ShowCheckBox = true;
            this.m_endDateTimePicker.ShowUpDown = true;
            this.m_endDateTimePicker.Size = new System.Drawing.Size(164, 20);
            this.m_endDateTimePicker.TabIndex = 6;
            // 
            // m_startDateTimePicker
            // 
            this.m_startDateTimePicker.Checked = false;
            this.m_startDateTimePicker.CustomFormat = "HH:mm:ss MM/dd/yyyy";
            this.m_startDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_startDateTimePicker.Location = new System.Drawing.Point(86, 53);
            this.m_startDateTimePicker.Name = "m_startDateTimePicker";
            this.m_startDateTimePicker.ShowCheckBox = true;
            this.m_startDateTimePicker.ShowUpDown = true;
            this.m_startDateTimePicker.Size = new System.Drawing.Size(164, 20);
            this.m_startDateTimePicker.TabIndex = 4;
            // 
            // m_startTimeLabel
            // 
            this.m_startTimeLabel.AutoSize = true;
            this.m_startTimeLabel.Location = new System.Drawing.Point(16, 57);
            this.m_startTimeLabel.Name = "m_startTimeLabel";
            this.m_startTimeLabel.Size = new System.Drawing.Size(58, 13);
            this.m_startTimeLabel.TabIndex = 3;
            this.m_startTimeLabel.Text = "Start Time:";
            // 
            // m_groupBox1
            // 
            this.m_groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.m_groupBox1.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
            this.m_groupBox1.BackGradientStartColor = System.Drawing.SystemColors.Control;
            this.m_groupBox1.BackGradientType = LORRIRIA.Controls.GradientType.TopBottom;
            this.m_groupBox1.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_groupBox1.Controls.Add(this.m_statusTableLayoutPanel);
            this.m_groupBox1.CornerRadius = 10F;
            this.m_groupBox1.Location = new System.Drawing.Point(301, 201);
            this.m_groupBox1.Name = "m_groupBox1";
            this.m_groupBox1.ShadowColor = System.Drawing.SystemColors.ControlDark;
            this.m_groupBox1.Size = new System.Drawing.Size(357, 218);
            this.m_groupBox1.TabIndex = 2;
            this.m_groupBox1.Text = "Status";
            this.m_groupBox1.TextBackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // m_statusTableLayoutPanel
            // 
            this.m_statusTableLayoutPanel.AutoSize = true;
            this.m_statusTableLayoutPanel.ColumnCount = 2;
            this.m_statusTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28.17337F));
            this.m_statusTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 71.82663F));
            this.m_statusTableLayoutPanel.Controls.Add(this.m_spaceValueLabel, 1, 5);
            this.m_statusTableLayoutPanel.Controls.Add(this.m_spaceLabel, 0, 5);
            this.m_statusTableLayoutPanel.Controls.Add(this.m_fileSizeValueLabel, 1, 4);
            this.m_statusTableLayoutPanel.Controls.Add(this.m_fileSizeLabel, 0, 4);
            this.m_statusTableLayoutPanel.Controls.Add(this.m_recordsLabel, 0, 3);
            this.m_statusTableLayoutPanel.Controls.Add(this.m_timeLabel, 0, 0);
            this.m_statusTableLayoutPanel.Controls.Add(this.m_nextValueLabel, 1, 2);
            this.m_statusTableLayoutPanel.Controls.Add(this.m_lastLabel, 0, 1);
            this.m_statusTableLayoutPanel.Controls.Add(this.m_nextLabel, 0, 2);
            this.m_statusTableLayoutPanel.Controls.Add(this.m_lastValueLabel, 1, 1);
            this.m_statusTableLayoutPanel.Controls.Add(this.m_recordsValueLabel, 1, 3);
            this.m_statusTableLayoutPanel.Controls.Add(this.m_timeValueLabel, 1, 0);
            this.m_statusTableLayoutPanel.Location = new System.Drawing.Point(14, 29);
            this.m_statusTableLayoutPanel.Name = "m_statusTableLayoutPanel";
            this.m_statusTableLayoutPanel.RowCount = 7;
            this.m_statusTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_statusTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_statusTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_statusTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_statusTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_statusTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_statusTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_statusTableLayoutPanel.Size = new System.Drawing.Size(324, 170);
            this.m_statusTableLayoutPanel.TabIndex = 0;
            // 
            // m_spaceValueLabel
            // 
            this.m_spaceValueLabel.AutoSize = true;
            this.m_spaceValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_spaceValueLabel.Location = new System.Drawing.Point(94, 103);
            this.m_spaceValueLabel.Name = "m_spaceValueLabel";
            this.m_spaceValueLabel.Size = new System.Drawing.Size(227, 20);
            this.m_spaceValueLabel.TabIndex = 11;
            this.m_spaceValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_spaceLabel
            // 
            this.m_spaceLabel.AutoSize = true;
            this.m_spaceLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_spaceLabel.Location = new System.Drawing.Point(3, 103);
            this.m_spaceLabel.Name = "m_spaceLabel";
            this.m_spaceLabel.Size = new System.Drawing.Size(85, 20);
            this.m_spaceLabel.TabIndex = 10;
            this.m_spaceLabel.Text = "Free Space:";
            this.m_spaceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_fileSizeValueLabel
            // 
            this.m_fileSizeValueLabel.AutoSize = true;
            this.m_fileSizeValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_fileSizeValueLabel.Location = new System.Drawing.Point(94, 83);
            this.m_fileSizeValueLabel.Name = "m_fileSizeValueLabel";
            this.m_fileSizeValueLabel.Size = new System.Drawing.Size(227, 20);
            this.m_fileSizeValueLabel.TabIndex = 9;
            this.m_fileSizeValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_fileSizeLabel
            // 
            this.m_fileSizeLabel.AutoSize = true;
            this.m_fileSizeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_fileSizeLabel.Location = new System.Drawing.Point(3, 83);
            this.m_fileSizeLabel.Name = "m_fileSizeLabel";
            this.m_fileSizeLabel.Size = new System.Drawing.Size(85, 20);
            this.m_fileSizeLabel.TabIndex = 8;
            this.m_fileSizeLabel.Text = "File Size:";
            this.m_fileSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_recordsLabel
            // 
            this.m_recordsLabel.AutoSize = true;
            this.m_recordsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_recordsLabel.Location = new System.Drawing.Point(3, 62);
            this.m_recordsLabel.Name = "m_recordsLabel";
            this.m_recordsLabel.Size = new System.Drawing.Size(85, 21);
            this.m_recordsLabel.TabIndex = 6;
            this.m_recordsLabel.Text = "Records:";
            this.m_recordsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_timeLabel
            // 
            this.m_timeLabel.AutoSize = true;
            this.m_timeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_timeLabel.Location = new System.Drawing.Point(3, 0);
            this.m_timeLabel.Name = "m_timeLabel";
            this.m_timeLabel.Size = new System.Drawing.Size(85, 21);
            this.m_timeLabel.TabIndex = 0;
            this.m_timeLabel.Text = "Time:";
            this.m_timeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_nextValueLabel
            // 
            this.m_nextValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_nextValueLabel.Location = new System.Drawing.Point(94, 42);
            this.m_nextValueLabel.Name = "m_nextValueLabel";
            this.m_nextValueLabel.Size = new System.Drawing.Size(227, 20);
            this.m_nextValueLabel.TabIndex = 5;
            this.m_nextValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lastLabel
            // 
            this.m_lastLabel.AutoSize = true;
            this.m_lastLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lastLabel.Location = new System.Drawing.Point(3, 21);
            this.m_lastLabel.Name = "m_lastLabel";
            this.m_lastLabel.Size = new System.Drawing.Size(85, 21);
            this.m_lastLabel.TabIndex = 2;
            this.m_lastLabel.Text = "Last:";
            this.m_lastLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_nextLabel
            // 
            this.m_nextLabel.AutoSize = true;
            this.m_nextLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_nextLabel.Location = new System.Drawing.Point(3, 42);
            this.m_nextLabel.Name = "m_nextLabel";
            this.m_nextLabel.Size = new System.Drawing.Size(85, 20);
            this.m_nextLabel.TabIndex = 4;
            this.m_nextLabel.Text = "Next:";
            this.m_nextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lastValueLabel
            // 
            this.m_lastValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lastValueLabel.Location = new System.Drawing.Point(94, 21);
            this.m_lastValueLabel.Name = "m_lastValueLabel";
            this.m_lastValueLabel.Size = new System.Drawing.Size(227, 21);
            this.m_lastValueLabel.TabIndex = 3;
            this.m_lastValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_recordsValueLabel
            // 
            this.m_recordsValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_recordsValueLabel.Location = new System.Drawing.Point(94, 62);
            this.m_recordsValueLabel.Name = "m_recordsValueLabel";
            this.m_recordsValueLabel.Size = new System.Drawing.Size(227, 21);
            this.m_recordsValueLabel.TabIndex = 7;
            this.m_recordsValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_timeValueLabel
            // 
            this.m_timeValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_timeValueLabel.Location = new System.Drawing.Point(94, 0);
            this.m_timeValueLabel.Name = "m_timeValueLabel";
            this.m_timeValueLabel.Size = new System.Drawing.Size(227, 21);
            this.m_timeValueLabel.TabIndex = 1;
            this.m_timeValueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MasterForm_DataCapture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_groupBox3);
            this.Controls.Add(this.m_groupBox2);
            this.Controls.Add(this.m_groupBox1);
            this.Name = "MasterMonitorForm_DataCapture";
            this.m_groupBox3.ResumeLayout(false);
            this.m_groupBox2.ResumeLayout(false);
            this.m_groupBox2.PerformLayout();
            this.m_intervalPanel.ResumeLayout(false);
            this.m_groupBox1.ResumeLayout(false);
            this.m_groupBox1.PerformLayout();
            this.m_statusTableLayoutPanel.ResumeLayout(false);
            this.m_statusTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ToolTip m_toolTip;
        private System.Windows.Forms.Button m_startButton;
        private System.Windows.Forms.Button m_stopButton;
        private System.Windows.Forms.Label m_endTimeLabel;
        private System.Windows.Forms.DateTimePicker m_endDateTimePicker;
        private System.Windows.Forms.Label m_startTimeLabel;
        private System.Windows.Forms.DateTimePicker m_startDateTimePicker;
        private System.Windows.Forms.TextBox m_filePathTextBox;
        private System.Windows.Forms.Button m_fileButton;
        private System.Windows.Forms.Label m_fileLabel;
        private System.Windows.Forms.Label m_lastLabel;
        private System.Windows.Forms.Label m_lastValueLabel;
        private System.Windows.Forms.Label m_recordsValueLabel;
        private System.Windows.Forms.Label m_nextLabel;
        private System.Windows.Forms.Label m_nextValueLabel;
        private System.Windows.Forms.Timer m_timer;
        private System.Windows.Forms.Label m_timeValueLabel;
        private System.Windows.Forms.Label m_timeLabel;
        private LORRIRIA.Controls.GroupBox m_groupBox1;
        private LORRIRIA.Controls.GroupBox m_groupBox2;
        private LORRIRIA.Controls.GroupBox m_groupBox3;
        private System.Windows.Forms.Button m_dataPointsButton;
        private System.Windows.Forms.ListBox m_dataPointsListBox;
        private System.Windows.Forms.Label m_intervalLabel;
        private LORRIRIA.Controls.IntegerUpDown m_hoursUpDown;
        private System.Windows.Forms.Panel m_intervalPanel;
        private LORRIRIA.Controls.IntegerUpDown m_secondsUpDown;
        private System.Windows.Forms.Label label2;
        private LORRIRIA.Controls.IntegerUpDown m_minutesUpDown;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel m_statusTableLayoutPanel;
        private System.Windows.Forms.Label m_recordsLabel;
        private System.Windows.Forms.Label m_spaceValueLabel;
        private System.Windows.Forms.Label m_spaceLabel;
        private System.Windows.Forms.Label m_fileSizeValueLabel;
        private System.Windows.Forms.Label m_fileSizeLabel;
    }
}
