/*
 * Lets the user choose data points, a target file, an optional start and end time and a sampling
 * interval, then records the chosen points' live values to a data file from a half-second UI
 * timer. StartCapture fixes the time range and interval, builds a file with a timestamp column
 * plus one column per listed point, and enables the timer. Each tick captures a record once the
 * next due time has passed, and stops capture when the end time is reached. The list box order
 * defines both the file's columns and the order in which CaptureData fills the fields.
 * UpdateInterface locks the settings while capture runs, and UpdateStatus can stop capture when
 * disk space runs low or the file nears its size limit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using LORRIRIA;
using LORRIRIA.Controls;
using LORRIRIA.Modbus;

namespace LORRIRIA.MelveNix.KNSX
{
	internal class MasterForm_DataCapture : MelveNixFormUserControl
	{
		private System.ComponentModel.IContainer components = null;
		private ToolTip		m_toolTip;
		private Button		m_startButton;
		private Button		m_stopButton;
		private Label		m_endTimeLabel;
		private DateTimePicker m_endDateTimePicker;
		private Label		m_startTimeLabel;
		private DateTimePicker m_startDateTimePicker;
		private TextBox		m_filePathTextBox;
		private Button		m_fileButton;
		private Label		m_fileLabel;
		private Label		m_lastLabel;
		private Label		m_lastValueLabel;
		private Label		m_recordsValueLabel;
		private Label		m_nextLabel;
		private Label		m_nextValueLabel;
		private System.Windows.Forms.Timer m_timer;
		private Label		m_timeValueLabel;
		private Label		m_timeLabel;
		private LORRIRIA.Controls.GroupBox	lorririaGroupBox1;
		private LORRIRIA.Controls.GroupBox	m_groupBox2;
		private LORRIRIA.Controls.GroupBox	m_groupBox3;
		private Button		m_dataPointsButton;
		private ListBox		m_dataPointsListBox;
		private Label		m_intervalLabel;
		private IntegerUpDown m_hoursUpDown;
		private Panel		m_intervalPanel;
		private IntegerUpDown m_secondsUpDown;
		private Label		label2;
		private IntegerUpDown m_minutesUpDown;
		private Label		label1;
		private Label		label3;
		private TableLayoutPanel m_statusTableLayoutPanel;
		private Label		m_recordsLabel;
		private Label		m_spaceValueLabel;
		private Label		m_spaceLabel;
		private Label		m_fileSizeValueLabel;
		private Label		m_fileSizeLabel;

		private object				m_updateLock = new object();
		/// <summary>
		/// Set only by StartCapture and cleared by StopCapture; the timer tick guard and
		/// UpdateInterface's enabling of controls both depend on it.
		/// </summary>
		private bool				m_running = false;
		/// <summary>
		/// These defaults give an open-ended window until StartCapture replaces both with the
		/// picker values, or with now and DateTime.MaxValue.
		/// </summary>
		private DateTime			m_startTime = DateTime.MinValue;
		private DateTime			m_endTime = DateTime.MaxValue;
		private TimeSpan			m_interval = new TimeSpan(0, 0, 5);
		private ushort				m_records = 0;
		private DateTime			m_lastTime = DateTime.MinValue;
		/// <summary>
		/// The first tick at or after this time captures a record; CaptureData moves it forward
		/// after each record.
		/// </summary>
		private DateTime			m_nextTime = DateTime.MinValue;
		private DateTime			m_lastUpdateTime;

		private string m_filePath;
		/// <summary>
		/// CreateDataFile creates the file and writer at start; StopCapture closes the file and
		/// sets it to null.
		/// </summary>
		private MelveNixDataFile m_file;
		private MelveNixDataFile.DataWriter m_writer;

		public MasterForm_DataCapture()
		{
			InitializeComponent();

			// Initialize update variables.
			m_lastUpdateTime = DateTime.MinValue;

			// Initialize file path variables.
			string fileName = Path.ChangeExtension("KN Boiler Data Capture.xxx", MelveNixDataFile.FileDialog.Extension);
			// ChangeExtension replaces the .xxx suffix with the data file extension, and the
			// default location is the user's Personal folder.
			m_filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), fileName);
			// UpdateFilePathTextBox uses the text box handle, so it must run after
			// InitializeComponent has created the controls.
			UpdateFilePathTextBox();

			// Update interface.
			UpdateInterface();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        
		private void OnDataPointsButton_Click(object sender, EventArgs e)
		{
			DataPointSelectionDialog dlg = new DataPointSelectionDialog(DataChannel.DataPointInfoList);
			// The dialog is limited to 20 selections, which caps the number of data columns in the
			// file.
			dlg.MaxSelections = 20;
			
			ListBoxItem item;
			// Pre-selects the current points so the dialog opens with the existing choice.
			foreach (object obj in m_dataPointsListBox.Items)
			{
				item = obj as ListBoxItem;
				dlg.SelectDataPoint(item.Name);
			}

			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				// The list is rebuilt from the dialog result rather than merged, so deselected
				// points disappear.
				m_dataPointsListBox.Items.Clear();

				MelveNixDataPointInfoList infoList = DataChannel.DataPointInfoList;
				MelveNixDataPointInfo info;
				foreach (string name in dlg.SelectedDataPoints)
				{
					// Names no longer in the channel's list are dropped without notice.
					if (infoList.Contains(name))
					{
						info = infoList[name];
						// The name is kept for channel lookups, while GroupAndDescription becomes
						// the display text and, in CreateDataFile, the column name.
						m_dataPointsListBox.Items.Add(new ListBoxItem(name, info.GroupAndDescription));
					}
				}

				UpdateInterface();
			}
		}

		private void OnFileButton_Click(object sender, EventArgs e)
		{
			// Create save file dialog.
			SaveFileDialog dlg = new SaveFileDialog();
			MelveNixDataFile.FileDialog.Initialize(dlg, true, false);
			// InitialDirectory is set only when the current file exists; otherwise the dialog
			// opens in its own default folder.
			if (File.Exists(m_filePath)) dlg.InitialDirectory = Path.GetDirectoryName(m_filePath);

			// Show dialog.
			DialogResult result = dlg.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				// Only the path is stored here; StartCapture deletes and recreates the file.
				m_filePath = dlg.FileName;
				UpdateFilePathTextBox();
			}
		}

		/// <summary>
		/// List entry that shows the description but keeps the data point name for channel lookups;
		/// both must be non-null.
		/// </summary>
		private class ListBoxItem
		{
			private string m_name;
			private string m_description;

			public ListBoxItem(string name, string description)
			{
				if (name == null || description == null) throw new ArgumentNullException();
				m_name = name;
				m_description = description;
			}

			public string Name
			{
				get { return m_name; }
			}

			public string Description
			{
				get { return m_description; }
			}

			public override string ToString()
			{
				return m_description;
			}
		}

		private void OnFilePathTextBox_MouseEnter(object sender, EventArgs e)
		{
			// The tool tip is only needed when the displayed text was shortened.
			if (m_filePathTextBox.Text != m_filePath)
			{
				// Show tool tip.
				m_toolTip.SetToolTip(m_filePathTextBox, m_filePath);
			}
		}

		private void OnFilePathTextBox_MouseLeave(object sender, EventArgs e)
		{
			m_toolTip.SetToolTip(m_filePathTextBox, null);
		}

		private void OnIntervalUpDown_ValueChanged(object sender, EventArgs e)
		{
			// For example, 0:0:3 gives 3 seconds and resets the controls to 0:0:5, while 24:30:0
			// gives 24.5 hours and resets them to 24:0:0.
			TimeSpan ts = GetIntervalTimeSpan();
			// Limits the interval to between 5 seconds and 24 hours. Setting the three controls
			// raises this handler again, but by then the value is in range and nothing more
			// changes.
			if (ts.TotalSeconds < 5)
			{
				m_hoursUpDown.Value = 0;
				m_minutesUpDown.Value = 0;
				m_secondsUpDown.Value = 5;
			}
			else if (ts.TotalHours > 24)
			{
				m_hoursUpDown.Value = 24;
				m_minutesUpDown.Value = 0;
				m_secondsUpDown.Value = 0;
			}
		}

		private void OnStartButton_Click(object sender, EventArgs e)
		{
			StartCapture();
		}

		private void OnStopButton_Click(object sender, EventArgs e)
		{
			StopCapture();
		}

		private void OnTimer_Tick(object sender, EventArgs e)
		{
			// Configure the timer.
			m_timer.Enabled = m_running;
			// Syncing Enabled first means a tick that arrives after capture has stopped turns the
			// timer off and exits.
			if (!m_running) return;

			// Update current time value.
			DateTime timestamp = DateTime.Now;
			m_timeValueLabel.Text = FormatDateTime(timestamp);

			// Return if it's not time to capture data yet.
			if (timestamp < m_startTime) return;

			// Capture data if enough time has passed.
			if (timestamp >= m_nextTime) CaptureData(timestamp);

			// Stop capture when done.
			if (timestamp >= m_endTime)
			{
				// The end check runs after the capture, so a tick at or past the end time still
				// writes one final record if one is due.
				StopCapture();
			}

			// Update interface.
			UpdateInterface();
		}

		private void CaptureData(DateTime timestamp)
		{
			// Get data channel.
			MelveNixDataChannel dataChannel = DataChannel;
			// A missing channel ends capture instead of writing a record.
			if (dataChannel == null)
			{
				StopCapture();
				return;
			}

			// Update tracking info.
			m_records++;
			m_lastTime = timestamp;
			// The next due time counts from the actual tick. For example, with a 5-second
			// interval, a capture at 10:00:00.4 makes the next capture due on the first tick at or
			// after 10:00:05.4.
			m_nextTime = timestamp + m_interval;

			// Update file.
			m_writer.Fields["TimeStamp"].SetValue(timestamp);
			ListBoxItem item;
			foreach (object obj in m_dataPointsListBox.Items)
			{
				item = obj as ListBoxItem;
				// Field names match the column names from CreateDataFile, and values are read live
				// from the channel by point name.
				m_writer.Fields[item.Description].SetValue(dataChannel[item.Name].Value);
			}
			// Each call commits one row holding the timestamp and every listed point's value.
			m_writer.Write();

			// Update status interface.
			UpdateStatus();
		}

		private void CreateDataFile()
		{
			// Delete old file.
			File.Delete(m_filePath);

			// Create file object.
			m_file = new MelveNixDataFile();

			// Add file information.
			m_file = new MelveNixDataFile();
			m_file.Title = String.Format("MelveNix Data Capture File", DateTime.Now);

			// Add fixed columns.
			m_file.Columns.Add("TimeStamp", MelveNixDbType.DateTime);

			// Add variable columns.
			MelveNixDataPointInfoList infoList = DataChannel.DataPointInfoList;
			ListBoxItem item;
			MelveNixDataPointInfo info;
			foreach (object obj in m_dataPointsListBox.Items)
			{
				item = obj as ListBoxItem;
				// OnDataPointsButton_Click adds only names it found in this list, so the lookup
				// matches what was selected.
				info = infoList[item.Name];
				// Columns follow list box order, the same order CaptureData uses to fill fields.
				m_file.Columns.Add(info.GroupAndDescription, info.MelveNixDbType, info.Units);
			}

			// Create and save file.
			m_file.New();
			// Saving creates the file on disk before the writer exists, so UpdateStatus can read
			// its length on the first status update.
			m_file.Save(m_filePath);

			// Create the writer.
			m_writer = m_file.CreateWriter();
		}

		private string FormatDateTime(DateTime dt)
		{
			// Uses the same 24-hour, time-first pattern as the pickers' CustomFormat.
			return dt.ToString("HH:mm:ss MM/dd/yyyy");
		}

		private TimeSpan GetIntervalTimeSpan()
		{
			// The controls are bounded to 0–24 hours and 0–59 minutes and seconds; for example, 1,
			// 30 and 0 give 1 hour 30 minutes.
			return new TimeSpan((int)m_hoursUpDown.Value, (int)m_minutesUpDown.Value, (int)m_secondsUpDown.Value);
		}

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
			this.lorririaGroupBox1 = new LORRIRIA.Controls.GroupBox();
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
			this.lorririaGroupBox1.SuspendLayout();
			this.m_statusTableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_dataPointsButton
			// 
			this.m_dataPointsButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.m_dataPointsButton.Image = global::LORRIRIA.MelveNix.KNSX.Properties.Resources.select;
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
			// m_toolTip
			// 
			this.m_toolTip.IsBalloon = true;
			// 
			// m_startButton
			// 
			this.m_startButton.Image = global::LORRIRIA.MelveNix.KNSX.Properties.Resources.start;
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
			this.m_stopButton.Image = global::LORRIRIA.MelveNix.KNSX.Properties.Resources.stop;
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
			this.m_fileButton.Image = global::LORRIRIA.MelveNix.KNSX.Properties.Resources.open;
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
			this.m_groupBox3.BackGradientType = LORRIRIA.Controls.GradientType.VerticalCenter;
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
			this.m_dataPointsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
			this.m_groupBox2.BackGradientType = LORRIRIA.Controls.GradientType.VerticalCenter;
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
			this.m_intervalPanel.Size = new System.Drawing.Size(252, 23);
			this.m_intervalPanel.TabIndex = 8;
			// 
			// label3
			// 
			this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label3.Location = new System.Drawing.Point(168, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(79, 21);
			this.label3.TabIndex = 5;
			this.label3.Text = "(hour:min:sec)";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_secondsUpDown
			// 
			this.m_secondsUpDown.BackColor = System.Drawing.SystemColors.Window;
			this.m_secondsUpDown.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_secondsUpDown.Format = null;
			this.m_secondsUpDown.Location = new System.Drawing.Point(118, 0);
			this.m_secondsUpDown.Margin = new System.Windows.Forms.Padding(0);
			this.m_secondsUpDown.Maximum = ((long)(59));
			this.m_secondsUpDown.MaximumSize = new System.Drawing.Size(50, 0);
			this.m_secondsUpDown.Minimum = ((long)(0));
			this.m_secondsUpDown.Name = "m_secondsUpDown";
			this.m_secondsUpDown.Size = new System.Drawing.Size(50, 20);
			this.m_secondsUpDown.TabIndex = 4;
			this.m_secondsUpDown.Text = "5";
			this.m_secondsUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_secondsUpDown.Value = ((long)(5));
			this.m_secondsUpDown.ValueChanged += new System.EventHandler(this.OnIntervalUpDown_ValueChanged);
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Left;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(109, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(9, 21);
			this.label2.TabIndex = 3;
			this.label2.Text = ":";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_minutesUpDown
			// 
			this.m_minutesUpDown.BackColor = System.Drawing.SystemColors.Window;
			this.m_minutesUpDown.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_minutesUpDown.Format = null;
			this.m_minutesUpDown.Location = new System.Drawing.Point(59, 0);
			this.m_minutesUpDown.Margin = new System.Windows.Forms.Padding(0);
			this.m_minutesUpDown.Maximum = ((long)(59));
			this.m_minutesUpDown.MaximumSize = new System.Drawing.Size(50, 0);
			this.m_minutesUpDown.Minimum = ((long)(0));
			this.m_minutesUpDown.Name = "m_minutesUpDown";
			this.m_minutesUpDown.Size = new System.Drawing.Size(50, 20);
			this.m_minutesUpDown.TabIndex = 2;
			this.m_minutesUpDown.Text = "0";
			this.m_minutesUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_minutesUpDown.ValueChanged += new System.EventHandler(this.OnIntervalUpDown_ValueChanged);
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Left;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(50, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(9, 21);
			this.label1.TabIndex = 1;
			this.label1.Text = ":";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// m_hoursUpDown
			// 
			this.m_hoursUpDown.BackColor = System.Drawing.SystemColors.Window;
			this.m_hoursUpDown.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_hoursUpDown.Format = null;
			this.m_hoursUpDown.Location = new System.Drawing.Point(0, 0);
			this.m_hoursUpDown.Margin = new System.Windows.Forms.Padding(0);
			this.m_hoursUpDown.Maximum = ((long)(24));
			this.m_hoursUpDown.MaximumSize = new System.Drawing.Size(50, 0);
			this.m_hoursUpDown.Minimum = ((long)(0));
			this.m_hoursUpDown.Name = "m_hoursUpDown";
			this.m_hoursUpDown.Size = new System.Drawing.Size(50, 20);
			this.m_hoursUpDown.TabIndex = 0;
			this.m_hoursUpDown.Text = "0";
			this.m_hoursUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_hoursUpDown.ValueChanged += new System.EventHandler(this.OnIntervalUpDown_ValueChanged);
			// 
			// m_intervalLabel
			// 
			this.m_intervalLabel.AutoSize = true;
			this.m_intervalLabel.Location = new System.Drawing.Point(16, 111);
			this.m_intervalLabel.Name = "m_intervalLabel";
			this.m_intervalLabel.Size = new System.Drawing.Size(45, 13);
			this.m_intervalLabel.TabIndex = 7;
			this.m_intervalLabel.Text = "Interval:";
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
			this.m_filePathTextBox.MouseEnter += new System.EventHandler(this.OnFilePathTextBox_MouseEnter);
			this.m_filePathTextBox.MouseLeave += new System.EventHandler(this.OnFilePathTextBox_MouseLeave);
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
			// lorririaGroupBox1
			// 
			this.lorririaGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.lorririaGroupBox1.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
			this.lorririaGroupBox1.BackGradientStartColor = System.Drawing.SystemColors.Control;
			this.lorririaGroupBox1.BackGradientType = LORRIRIA.Controls.GradientType.VerticalCenter;
			this.lorririaGroupBox1.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
			this.lorririaGroupBox1.Controls.Add(this.m_statusTableLayoutPanel);
			this.lorririaGroupBox1.CornerRadius = 10F;
			this.lorririaGroupBox1.Location = new System.Drawing.Point(301, 201);
			this.lorririaGroupBox1.Name = "lorririaGroupBox1";
			this.lorririaGroupBox1.ShadowColor = System.Drawing.SystemColors.ControlDark;
			this.lorririaGroupBox1.Size = new System.Drawing.Size(357, 218);
			this.lorririaGroupBox1.TabIndex = 2;
			this.lorririaGroupBox1.Text = "Status";
			this.lorririaGroupBox1.TextBackColor = System.Drawing.Color.WhiteSmoke;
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
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.m_groupBox3);
			this.Controls.Add(this.m_groupBox2);
			this.Controls.Add(this.lorririaGroupBox1);
			this.Name = "MasterForm_DataCapture";
			this.m_groupBox3.ResumeLayout(false);
			this.m_groupBox2.ResumeLayout(false);
			this.m_groupBox2.PerformLayout();
			this.m_intervalPanel.ResumeLayout(false);
			this.lorririaGroupBox1.ResumeLayout(false);
			this.lorririaGroupBox1.PerformLayout();
			this.m_statusTableLayoutPanel.ResumeLayout(false);
			this.m_statusTableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);

		}

		protected override void OnDisplayUnitsChanged(UnitsCategory category, Units units)
		{
			base.OnDisplayUnitsChanged(category, units);
		}

		protected override void OnDisplayUnitsListChanged()
		{
			base.OnDisplayUnitsListChanged();
		}

		public void UpdateDisplay()
		{
		}

		private void StartCapture()
		{
			// Save start time.
			m_startTime = m_startDateTimePicker.Checked? m_startDateTimePicker.Value : DateTime.Now;
			// An unchecked end picker means no end time, so capture runs until Stop is pressed or
			// UpdateStatus hits a limit.
			m_endTime = m_endDateTimePicker.Checked ? m_endDateTimePicker.Value : DateTime.MaxValue;

			// Swapping makes the range ordered whichever picker holds the earlier time; when only
			// the end is set and falls before now, the end time becomes the start.
			if (m_endTime < m_startTime)
			{
				DateTime dt = m_startTime;
				m_startTime = m_endTime;
				m_endTime = dt;
			}

			// Writes the possibly swapped times back so the pickers show the range actually used.
			if (m_startDateTimePicker.Checked) m_startDateTimePicker.Value = m_startTime;
			if (m_endDateTimePicker.Checked) m_endDateTimePicker.Value = m_endTime;

			// Create data file.
			CreateDataFile();

			// Initialize tracking info.
			m_records = 0;
			m_lastTime = DateTime.MinValue;
			// Making the first capture due at the start time means the first record is taken on
			// the first tick at or after it.
			m_nextTime = m_startTime;
			// The interval is read only at start; the up-down controls are disabled while running,
			// so it cannot change mid-capture.
			m_interval = GetIntervalTimeSpan();

			// Start capture.
			m_running = true;
			// Each later tick re-enables or disables the timer from m_running.
			m_timer.Enabled = true;

			// Update interface.
			UpdateInterface();
			// UpdateStatus runs after m_running is set, so it fills the status labels and checks
			// the limits straight away.
			UpdateStatus();
		}

		private void StopCapture()
		{
			// The null check lets StopCapture be called again, for example from CaptureData and
			// then from the Stop button.
			if (m_file != null)
			{
				m_file.Close();
				m_file = null;
			}

			m_running = false;
			m_timer.Enabled = false;
			UpdateInterface();
		}

		private void UpdateFilePathTextBox()
		{
			// A Graphics object from the text box handle supplies the device context that
			// PathCompactPath uses to measure the text.
			using (Graphics g = Graphics.FromHwnd(m_filePathTextBox.Handle))
			{
			// Shortens the path with an ellipsis to fit the box width; the full path stays in the
			// tool tip.
			m_filePathTextBox.Text = global::WinAPI.PathCompactPath(g.GetHdc(), m_filePath, m_filePathTextBox.Width);
			// ReleaseHdc must pair with GetHdc before the Graphics object is disposed.
			g.ReleaseHdc();
			}
			// The tip is always set to the full path here; the mouse handlers then show or remove
			// it.
			m_toolTip.SetToolTip(m_filePathTextBox, m_filePath);
		}

		private void UpdateInterface()
		{
			m_dataPointsButton.Enabled = !m_running;
			m_fileButton.Enabled = !m_running;
			m_startDateTimePicker.Enabled = !m_running;
			m_endDateTimePicker.Enabled = !m_running;
			m_hoursUpDown.Enabled = !m_running;
			m_minutesUpDown.Enabled = !m_running;
			m_secondsUpDown.Enabled = !m_running;
			// Start needs at least one data point and a live data channel.
			m_startButton.Enabled = !m_running && m_dataPointsListBox.Items.Count > 0 && DataChannel != null;
			m_stopButton.Enabled = m_running;
		}

		private void UpdateStatus()
		{
			if (!m_running)
			{
				m_timeValueLabel.Text = string.Empty;
				m_recordsValueLabel.Text = string.Empty;
				m_lastValueLabel.Text = string.Empty;
				m_nextValueLabel.Text = string.Empty;
			}
			else
			{
				// FileInfo and DriveInfo are created on each call, so the sizes reflect data
				// written by the latest capture.
				FileInfo fileInfo = new FileInfo(m_filePath);
				DriveInfo driveInfo = new DriveInfo(Path.GetPathRoot(m_filePath));
				m_timeValueLabel.Text = FormatDateTime(DateTime.Now);
				m_recordsValueLabel.Text = m_records.ToString();
				m_lastValueLabel.Text = FormatDateTime(m_lastTime);
				m_nextValueLabel.Text = FormatDateTime(m_nextTime);
				m_fileSizeValueLabel.Text = string.Format("{0:N0} bytes", fileInfo.Length);
				m_spaceValueLabel.Text = string.Format("{0:N0} bytes", driveInfo.AvailableFreeSpace);

				// Determine if there's enough space.
				string message = null;
				// Stops when less than 1,000,000 bytes would remain after subtracting the current
				// file size from free space, e.g. 5,000,000 free with a 4,200,000-byte file leaves
				// 800,000 and stops capture.
				if (driveInfo.AvailableFreeSpace - fileInfo.Length < 1000000) message = "available disk space";
				// Keeps a 10% margin below the file's size limit: a 950,000-byte file against a
				// 1,000,000 limit gives 1,045,000 and stops. If both checks trip, this message
				// wins because it is assigned last.
				if (1.1 * fileInfo.Length > MelveNixDataFile.Constants.MaxFileSize) message = "file size";

				// Check if automatic capture needs to be stopped.
				if (!string.IsNullOrEmpty(message))
				{
					// Stop capture.
					StopCapture();

					// Display message.
					message = string.Format("Automatically stopped because of {0} limitation.", message);
					// StopCapture runs before the modal message box, so the timer is already off
					// and no further records are captured while the message is shown.
					MessageBox.Show(message, "Data Capture");
				}
			}
		}

		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			base.ScaleControl(factor, specified);

			// Get the number of pixels for 4 numbers.
			using (Graphics g = CreateGraphics())
			{
				// Each up-down is sized to the width of four # characters in the current font
				// after scaling, replacing the designer's fixed 50-pixel width.
				SizeF sz = g.MeasureString("####", Font);
				m_hoursUpDown.Width = (int)sz.Width;
				m_minutesUpDown.Width = (int)sz.Width;
				m_secondsUpDown.Width = (int)sz.Width;
			}
		}
	}
}
