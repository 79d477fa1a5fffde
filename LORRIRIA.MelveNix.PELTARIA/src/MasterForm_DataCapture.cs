/*
 * Records the current values of user-chosen data points from the data channel into a new data file
 * at a fixed interval, between an optional start and end time. The data points button fills the
 * list box with `ListBoxItem` entries, which later supply both the channel lookup names and the
 * file's column names. Start locks the settings, builds the file and enables the timer, and each
 * tick decides whether to wait, write a record or stop. `m_running` gates the timer, the control
 * states and the status display. `UpdateStatus` can also end a run when free disk space or the
 * file size passes a limit.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using LORRIRIA;
using LORRIRIA.Modbus;

namespace LORRIRIA.MelveNix.PELTARIA
{
    internal partial class MasterForm_DataCapture : MelveNixFormUserControl
    {
        #region List Box Item Class

        /// <summary>
        /// Pairs a data point's name, which is the key into the data channel, with its description.
        /// The list box shows the description through `ToString`, and `CaptureData` also uses it as
        /// the file column to write.
        /// </summary>
        private class ListBoxItem
        {
            private string m_name;
            private string m_description;

            /// <summary>
            /// Both arguments are required; a null in either throws `ArgumentNullException` without
            /// a parameter name.
            /// </summary>
            public ListBoxItem(string name, string description) // throws ArgumentNullException
            {
                if ((name == null) || (description == null))
                {
                    throw new ArgumentNullException();
                }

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
        #endregion

        #region Private Fields

        private object m_updateLock = new object();

        /// <summary>
        /// These defaults only matter before the first start; `StartCapture` replaces them from the
        /// pickers.
        /// </summary>
        private DateTime m_startTime = DateTime.MinValue;
        private DateTime m_endTime = DateTime.MaxValue;
        /// <summary>
        /// Five seconds matches the lower bound that `OnIntervalUpDown_ValueChanged` enforces.
        /// </summary>
        private TimeSpan m_interval = new TimeSpan(0, 0, 5);

        private DateTime m_lastUpdateTime;

        private DateTime m_lastTime = DateTime.MinValue;
        /// <summary>
        /// A tick writes a record once the clock reaches this time. It starts at the start time,
        /// then becomes each record's timestamp plus the interval.
        /// </summary>
        private DateTime m_nextTime = DateTime.MinValue;
        private string m_filePath;
        private bool m_running;
        /// <summary>
        /// Reset to zero at each start and shown as the Records count; as a ushort it holds 0 to
        /// 65535.
        /// </summary>
        private ushort m_records;

        /// <summary>
        /// Open only while a capture runs; `StopCapture` closes it and sets it back to null.
        /// </summary>
        private MelveNixDataFile m_file;
        private MelveNixDataFile.DataWriter m_writer;
        #endregion

        #region Construction

        /// <summary>
        /// Sets the default file path before `UpdateInterface`, so Start stays disabled until
        /// points are chosen and a data channel exists.
        /// </summary>
        public MasterForm_DataCapture()
        {
            InitializeComponent();

            m_lastUpdateTime = DateTime.MinValue;
            UpdateFilePath("MelveNix");
            UpdateInterface();
        }
        #endregion

        #region Private Methods

        private void OnDataPointsButton_Click(object sender, EventArgs e)
        {
            // The current list is preselected, so the dialog opens showing the existing choice. On
            // OK the list is rebuilt, skipping any selected name the channel's info list no longer
            // contains.
            DataPointSelectionDialog dialog = new DataPointSelectionDialog(DataChannel.DataPointInfoList);
            dialog.MaxSelections = 20;

            foreach (object item in m_dataPointsListBox.Items)
            {
                ListBoxItem listBoxItem = item as ListBoxItem;
                dialog.SelectDataPoint(listBoxItem.Name);
            }

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                m_dataPointsListBox.Items.Clear();
                MelveNixDataPointInfoList dataPointInfoList = DataChannel.DataPointInfoList;

                foreach (string name in dialog.SelectedDataPoints)
                {
                    if (dataPointInfoList.Contains(name))
                    {
                        MelveNixDataPointInfo info = dataPointInfoList[name];
                        m_dataPointsListBox.Items.Add(new ListBoxItem(name, info.GroupAndDescription));
                    }
                }

                UpdateInterface();
            }
        }

        private void OnFileButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            MelveNixDataFile.FileDialog.Initialize(dialog, true, false);

            // The dialog starts in the current file's folder only if that file already exists.
            if (File.Exists(m_filePath))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(m_filePath);
            }

            DialogResult result = dialog.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                m_filePath = dialog.FileName;
                UpdateFilePathTextBox();
            }
        }

        /// <summary>
        /// The full path is shown as a tooltip only when the box displays a shortened form of it.
        /// </summary>
        private void OnFilePathTextBox_MouseEnter(object sender, EventArgs e)
        {
            if (m_filePathTextBox.Text != m_filePath)
            {
                m_toolTip.SetToolTip(m_filePathTextBox, m_filePath);
            }
        }

        private void OnFilePathTextBox_MouseLeave(object sender, EventArgs e)
        {
            m_toolTip.SetToolTip(m_filePathTextBox, null);
        }

        /// <summary>
        /// Keeps the interval between 5 seconds and 24 hours by resetting all three fields. For
        /// example, 0:00:03 becomes 0:00:05, and 24:30:00 (24.5 hours) becomes 24:00:00.
        /// </summary>
        private void OnIntervalUpDown_ValueChanged(object sender, EventArgs e)
        {
            TimeSpan interval = GetIntervalTimeSpan();

            if (interval.TotalSeconds < 5)
            {
                m_hoursUpDown.Value = 0;
                m_minutesUpDown.Value = 0;
                m_secondsUpDown.Value = 5;
            }
            else if (interval.TotalHours > 24)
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

        /// <summary>
        /// Keeps the timer off once capture has stopped. The clock label updates before the
        /// start-time check, so it keeps ticking while the run waits for its start. A due record is
        /// written before the end check, so the tick that reaches the end time still writes one.
        /// </summary>
        private void OnTimer_Tick(object sender, EventArgs e)
        {
            m_timer.Enabled = m_running;

            if (!m_running)
            {
                return;
            }

            DateTime timestamp = DateTime.Now;
            m_timeValueLabel.Text = FormatDateTime(timestamp);

            if (timestamp < m_startTime)
            {
                return;
            }

            if (timestamp >= m_nextTime)
            {
                CaptureData(timestamp);
            }

            if (timestamp >= m_endTime)
            {
                StopCapture();
            }

            UpdateInterface();
        }

        /// <summary>
        /// Ends the capture if the data channel has gone. Otherwise it advances the counters,
        /// writes the timestamp and then each listed point's current value into the column named by
        /// its description, and writes one record.
        /// </summary>
        private void CaptureData(DateTime timestamp)
        {
            MelveNixDataChannel dataChannel = DataChannel;

            if (dataChannel == null)
            {
                StopCapture();
                return;
            }

            m_records++;
            m_lastTime = timestamp;
            m_nextTime = timestamp + m_interval;

            m_writer.Fields["TimeStamp"].SetValue(timestamp);

            foreach (object item in m_dataPointsListBox.Items)
            {
                ListBoxItem listBoxItem = item as ListBoxItem;
                object value = ((ModbusDataChannel)dataChannel)[listBoxItem.Name].Value;
                m_writer.Fields[listBoxItem.Description].SetValue(value);
            }
            m_writer.Write();

            UpdateStatus();
        }

        /// <summary>
        /// Replaces any file at the path with a fresh one. The columns are TimeStamp first, then
        /// one per list item in list order; `CaptureData` fills these same columns. The writer is
        /// created only after the file is saved, and it must exist before the timer starts.
        /// </summary>
        private void CreateDataFile()
        {
            File.Delete(m_filePath);
            m_file = new MelveNixDataFile();

            m_file = new MelveNixDataFile();
            m_file.Title = string.Format("MelveNix Data Capture File", DateTime.Now);
            m_file.Columns.Add("TimeStamp", MelveNixDbType.DateTime, default(MelveNixDataFile.DataValueType), default(Units));

            MelveNixDataPointInfoList dataPointInfoList = DataChannel.DataPointInfoList;

            foreach (object item in m_dataPointsListBox.Items)
            {
                ListBoxItem listBoxItem = item as ListBoxItem;

                MelveNixDataPointInfo info = dataPointInfoList[listBoxItem.Name];
                m_file.Columns.Add(info.GroupAndDescription, info.MelveNixDbType, info.Units);
            }

            ((MelveNixDocument)m_file).New();
            ((MelveNixDocument)m_file).Save(m_filePath);
            m_writer = m_file.CreateWriter();
        }

        private string FormatDateTime(DateTime dt)
        {
            return dt.ToString("HH:mm:ss MM/dd/yyyy");
        }

        private TimeSpan GetIntervalTimeSpan()
        {
            return new TimeSpan((int)m_hoursUpDown.Value, (int)m_minutesUpDown.Value, (int)m_secondsUpDown.Value);
        }

        private void StartCapture()
        {
            // An unchecked start picker means now, and an unchecked end picker means no end.
            // Reversed times are swapped. For example, with the start unchecked at 12:00 and the
            // end checked at 11:00, the run covers 11:00 to 12:00, and the end picker is rewritten
            // to 12:00.
            m_startTime = m_startDateTimePicker.Checked ? m_startDateTimePicker.Value : DateTime.Now;
            m_endTime = m_endDateTimePicker.Checked ? m_endDateTimePicker.Value : DateTime.MaxValue;

            if (m_endTime < m_startTime)
            {
                DateTime swap = m_startTime;
                m_startTime = m_endTime;
                m_endTime = swap;
            }

            if (m_startDateTimePicker.Checked)
            {
                m_startDateTimePicker.Value = m_startTime;
            }

            if (m_endDateTimePicker.Checked)
            {
                m_endDateTimePicker.Value = m_endTime;
            }

            CreateDataFile();
            
            m_records = 0;
            m_lastTime = DateTime.MinValue;
            // Setting the next time to the start time makes the first tick at or after the start
            // write a record at once.
            m_nextTime = m_startTime;
            m_interval = GetIntervalTimeSpan();
            m_running = true;
            m_timer.Enabled = true;

            UpdateInterface();
            UpdateStatus();
        }

        /// <summary>
        /// Called from the Stop button, from a tick at the end time, when the channel is missing,
        /// and on a status limit. It always clears the running state and unlocks the settings.
        /// </summary>
        private void StopCapture()
        {
            if (m_file != null)
            {
                ((MelveNixDocument)m_file).Close();
                m_file = null;
            }

            m_running = false;
            m_timer.Enabled = false;
            UpdateInterface();
        }

        /// <summary>
        /// For example, "MelveNix" gives "MelveNix Data capture.hdf" in the user's Personal folder.
        /// `ChangeExtension` replaces any text after the last dot, so a name containing a dot loses
        /// its ending.
        /// </summary>
        private void UpdateFilePath(string name)
        {
            string baseName = string.Format("{0} Data capture", name);
            string fileName = Path.ChangeExtension(baseName, "hdf");

            m_filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), fileName);
            UpdateFilePathTextBox();
        }

        /// <summary>
        /// The path is shortened to fit the text box width using the box's device context, which
        /// must be released before the `Graphics` object is disposed. The full path goes into the
        /// tooltip.
        /// </summary>
        private void UpdateFilePathTextBox()
        {
            using (Graphics graphics = Graphics.FromHwnd(m_filePathTextBox.Handle))
            {
            IDeviceContext context = graphics;

            m_filePathTextBox.Text = global::Win32.PathCompactPath(context.GetHdc(), m_filePath, m_filePathTextBox.Width);
            context.ReleaseHdc();
            }
            m_toolTip.SetToolTip(m_filePathTextBox, m_filePath);
        }

        /// <summary>
        /// All settings are locked while running. Start also needs at least one data point and a
        /// data channel.
        /// </summary>
        private void UpdateInterface()
        {
            m_dataPointsButton.Enabled = !m_running;
            m_fileButton.Enabled = !m_running;

            m_startDateTimePicker.Enabled = !m_running;
            m_endDateTimePicker.Enabled = !m_running;
            m_hoursUpDown.Enabled = !m_running;
            m_minutesUpDown.Enabled = !m_running;
            m_secondsUpDown.Enabled = !m_running;

            m_startButton.Enabled = !m_running && (m_dataPointsListBox.Items.Count > 0) && (DataChannel != null);
            m_stopButton.Enabled = m_running;
        }

        /// <summary>
        /// When stopped, four labels are cleared, and the file size and free space values are left
        /// as they were. While running, a result below 1,000,000 bytes of space left over stops the
        /// capture. So does a file past about 1,952,257,862 bytes, since 1.1 times that exceeds
        /// 2,147,483,648. If both limits hit, the file size reason is the one reported.
        /// </summary>
        private void UpdateStatus()
        {
            if (!m_running)
            {
                m_timeValueLabel.Text = string.Empty;
                m_recordsValueLabel.Text = string.Empty;
                m_lastValueLabel.Text = string.Empty;
                m_nextValueLabel.Text = string.Empty;
                return;
            }

            FileInfo fileInfo = new FileInfo(m_filePath);
            DriveInfo driveInfo = new DriveInfo(Path.GetPathRoot(m_filePath));

            m_timeValueLabel.Text = FormatDateTime(DateTime.Now);
            m_recordsValueLabel.Text = m_records.ToString();
            m_lastValueLabel.Text = FormatDateTime(m_lastTime);
            m_nextValueLabel.Text = FormatDateTime(m_nextTime);
            m_fileSizeValueLabel.Text = string.Format("{0:N0} bytes", fileInfo.Length);
            m_spaceValueLabel.Text = string.Format("{0:N0} bytes", driveInfo.AvailableFreeSpace);

            string reason = null;

            if ((driveInfo.AvailableFreeSpace - fileInfo.Length) < 1000000)
            {
                reason = "available disk space";
            }

            if (1.1 * (double)fileInfo.Length > 2147483648.0)
            {
                reason = "file size";
            }

            if (!string.IsNullOrEmpty(reason))
            {
                StopCapture();

                string message = string.Format("Automatically stopped because of {0} limitation.", reason);
                MessageBox.Show(message, "Data Capture");
            }
        }

        #endregion

        #region Protected Events

        protected override void OnDisplayUnitsChanged(UnitsCategory category, Units units)
        {
            base.OnDisplayUnitsChanged(category, units);
        }

        protected override void OnDisplayUnitsListChanged()
        {
            base.OnDisplayUnitsListChanged();
        }

        #endregion

        #region Public Methods

        public void UpdateDisplay()
        {
        }
        #endregion

        /// <summary>
        /// Any change of the parent form resets the path to a default named after its product ID,
        /// replacing a path the user chose.
        /// </summary>
        protected override void OnMelveNixFormChanged()
        {
            base.OnMelveNixFormChanged();

            if (MelveNixForm != null)
            {
                UpdateFilePath(MelveNixForm.ProductID.ToString());
            }
        }
    }
}
