/*
 * Uploads boiler log entries over a Modbus queued port one request at a time, shows each kept
 * entry in a list view and writes it to an in-memory data file that can be saved, exported to CSV
 * or graphed. A 50 ms Windows Forms timer drives RunStateMachine, which sends ReadDataLog requests
 * and reads their replies from a ResponseQueue that the IModbusResponseHandler callbacks fill. The
 * error, timeout and cancel callbacks only change m_state, and the next tick acts on that state.
 * Each reply's entry is checked against the chosen upload period; if it is still wanted it goes to
 * ProcessLogEntry, and the next request is built from that same reply. The Start button creates
 * the file before the state machine reaches Start, because that state opens the writer on m_file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using LORRIRIA.Modbus;
using LORRIRIA.Modbus.Packets;

using LORRIRIA.MelveNix.KNSX.Packets;
using LORRIRIA.MelveNix.KNSX.Properties;

namespace LORRIRIA.MelveNix.KNSX
{
	#region --- Class: UploadLogDialog ---

	/// <summary>
	/// Summary description for UploadLogDialog.
	/// </summary>
	internal class UploadLogDialog : System.Windows.Forms.Form,
		IModbusResponseHandler
	{
		#region --- Embedded Classes ---

		/// <summary>
		/// Each name here serves three roles: list view column key, data file column name and
		/// writer field key, so renaming one affects all three. The paired Units value sets the
		/// column title and the stored units.
		/// </summary>
		private static class Fields
		{
			public const string TimeStamp = "Time Stamp";
			public const Units TimeStampUnits = Units.None;
			public const string EntryType = "Entry Type";
			public const Units EntryTypeUnits = Units.None;
			public const string Description = "Description";
			public const Units DescriptionUnits = Units.None;
			public const string WaterSetpoint = "Water Setpoint";
			public const Units WaterSetpointUnits = Units.DegreesFahrenheit;
			public const string OutsideAirTemp = "Outside Air Temperature";
			public const Units OutsideAirTempUnits = Units.DegreesFahrenheit;
			public const string HeaderTemp = "Header Temperature";
			public const Units HeaderTempUnits = Units.DegreesFahrenheit;
			public const string DHWTemp = "DHW Temperature";
			public const Units DHWTempUnits = Units.DegreesFahrenheit;
			public const string SupplyTemp = "Supply Temperature";
			public const Units SupplyTempUnits = Units.DegreesFahrenheit;
			public const string ReturnTemp = "Return Temperature";
			public const Units ReturnTempUnits = Units.DegreesFahrenheit;
			public const string Modulation = "Modulation";
			public const Units ModulationUnits = Units.Percent;
			public const string Boilers = "Boilers Running";
			public const Units BoilerUnits = Units.None;
			public const string Relays = "Relays";
			public const Units RelayUnits = Units.None;
			public const string Ignition = "Ignition Control";
			public const Units IgnitionUnits = Units.None;
			public const string Interlocks = "Interlocks";
			public const Units InterlocksUnits = Units.None;
			/// <summary>
			/// Stored only in the data file; it has no list view column.
			/// </summary>
			public const string XML = "_XML";
			public const Units XMLUnits = Units.None;
		}

		/// <summary>
		/// Statemachine States
		/// </summary>
		private enum StateMachine : byte
		{
			/// <summary>
			/// Start sends the first request and moves to Response. Response and Request then
			/// alternate once per entry until the upload ends in Finished, ResponseError or
			/// Timeout, and each of those passes through Stop to Stopped.
			/// </summary>
			Start = 0,
			Request,
			Response,
			ResponseError,
			Finished,
			Timeout,
			Stop,
			/// <summary>
			/// Stopped is the resting state: the tick that reaches it stops the timer, and
			/// OnTimer_Tick does not restart it.
			/// </summary>
			Stopped = 0xff,
		}

		/// <summary>
		/// Value of the period combo. The time periods end the upload by entry age and CustomCount
		/// by entry count. All ends only at end of log or when the log's own count is reached.
		/// </summary>
		private enum UploadPeriod : byte
		{
			[Description("Last 30 Minutes")]
			Last30Minutes = 0,
			[Description("Last Hour")]
			LastHour,
			[Description("Last 2 Hours")]
			Last2Hours,
			[Description("Last 4 Hours")]
			Last4Hours,
			[Description("Last 8 Hours")]
			Last8Hours,
			[Description("Last Day")]
			LastDay,
			[Description("All Entries")]
			All,
			[Description("Custom Count")]
			CustomCount,
			[Description("Custom Time")]
			CustomTime,
		}
		#endregion

		#region --- Private Constants ---

		/// <summary>
		/// Minimum gap in milliseconds between requests sent from the Request state.
		/// </summary>
		private const int MIN_ENTRY_REQUEST_INTERVAL = 1000;

		#endregion

		#region --- Private Fields ---
		 	
		private MelveNixProductID m_productID;

		private MelveNixFirmwareVersion m_firmwareVersion;

		private ModbusQueuedPort m_port;

		private byte m_modbusAddress;

		private ResponseQueue m_responses;

		private StateMachine m_state;

		/// <summary>
		/// Measures how long the state has stayed unchanged. It is reset on every state change and
		/// read after each step for the 10 second timeout.
		/// </summary>
		private StopWatchTimer m_watchdogTimer;

		private UploadPeriod m_uploadPeriod;

		/// <summary>
		/// Upper limit on entries for this upload. It stays uint.MaxValue unless CustomCount sets
		/// it, and the first reply clamps it to the log's count.
		/// </summary>
		private uint m_requestedEntries;

		/// <summary>
		/// Stays TimeSpan.MaxValue unless a time-based period is chosen.
		/// </summary>
		private TimeSpan m_requestedTimeSpan;

		/// <summary>
		/// Timestamp of the first uploaded entry, used as the reference for measuring each later
		/// entry's age.
		/// </summary>
		private DateTime m_firstEntryTime;

		private uint m_uploadedEntries;

		private MelveNixDataFile m_file;

		/// <summary>
		/// Open only during an upload: the Start state creates it and the Stop state closes and
		/// clears it.
		/// </summary>
		private MelveNixDataFile.DataWriter m_writer;

		/// <summary>
		/// Set to DateTime.MinValue at Start, so the first request from the Request state goes out
		/// at once. Later requests wait MIN_ENTRY_REQUEST_INTERVAL.
		/// </summary>
		private DateTime m_lastEntryRequestTime;

		/// <summary>
		/// Default name offered by the save dialog; it is replaced by the path of the last save or
		/// export.
		/// </summary>
		private string m_filename;

		#endregion

		#region --- Private GUI ---
		private System.Windows.Forms.Timer m_stateTimer;
		private System.Windows.Forms.Panel m_inputPanel;
		private System.Windows.Forms.Panel m_statusPanel;
		private System.Windows.Forms.ProgressBar m_progressBar;
		private System.Windows.Forms.Panel m_statusProgressPanel;
		private System.Windows.Forms.Panel m_statusTextPanel;
		private System.Windows.Forms.Label m_statusLabel;
		private System.Windows.Forms.Panel m_listViewPanel;
		private System.Windows.Forms.Panel m_periodCustomPanel;
		private System.Windows.Forms.NumericUpDown m_customUpDown;
		private System.Windows.Forms.Label m_customUnitsLabel;
		private System.Windows.Forms.Panel m_periodComboPanel;
		private System.Windows.Forms.ComboBox m_periodCombo;
		private System.Windows.Forms.Label m_uploadLabel;
		private System.Windows.Forms.ListView m_listView;
		private System.Windows.Forms.Button m_startButton;
		private System.Windows.Forms.Button m_stopButton;
		private System.Windows.Forms.Button m_saveAsButton;
		private System.Windows.Forms.Panel m_buttonPanel;
		private System.Windows.Forms.Button m_graphButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion
		 
		#region --- Public Constructors ---

		public UploadLogDialog(MelveNixProductID productID, MelveNixFirmwareVersion firmwareVersion)
		{
			//
			// Required designer support
			//
			InitializeComponent();

			//
			// Check Args
			//
			if (firmwareVersion == null) throw new ArgumentNullException();

			//
			// Set my Title and Icon
			//
			Text = string.Format("{0} - {1}", Text, "KN Series Boiler");
			// The title is built in steps, for example "Upload Log - KN Series Boiler V3 v"
			// followed by the version text for a V3 product.
			if (productID == MelveNixProductID.KNSX_V3) Text = string.Format("{0} V3", Text);
			Text = string.Format("{0} v{1}", Text, firmwareVersion);

			//
			// Internals
			//
			m_productID = productID;
			m_firmwareVersion = firmwareVersion;
			m_port = null;
			// Default Modbus address; the ModbusAddress property replaces it with a validated
			// value.
			m_modbusAddress = 1;
			m_responses = new ResponseQueue();
			// The dialog starts idle in Stop with its timer not running; only the Start button
			// sets Start and starts the timer.
			m_state = StateMachine.Stop;
			m_watchdogTimer = new StopWatchTimer();
			m_lastEntryRequestTime = DateTime.MinValue;
			m_uploadPeriod = UploadPeriod.Last30Minutes;

			//
			// List View Columns
			//
			PopulateListViewColumns();

			//
			// Default filename
			//
			m_filename = FileTool.MakeValidFileName(GetFileTitle(), '-');
		}

		#endregion

		#region --- IModbusResponseHandler Implementation ---

		/// <summary>
		/// A cancelled request ends the upload through Finished, the same path as a normal end,
		/// rather than as an error.
		/// </summary>
		public void OnModbusRequestCancelled(RequestPacket request, object requestData)
		{
			m_state = StateMachine.Finished;
		}

		/// <summary>
		/// Replies are only queued here; RunStateMachine reads them on a later tick in the Response
		/// state.
		/// </summary>
		public void OnModbusResponse(RequestPacket request, object requestData, ResponsePacket response)
		{
			//
			// Add Response to the response queue
			//
			m_responses.Enqueue(request, requestData, response);
		}

		/// <summary>
		/// Port errors and port timeouts both appear as "Response error." on the next tick; the
		/// Timeout state is reached only through the watchdog.
		/// </summary>
		public void OnModbusResponseError(RequestPacket request, object requestData, ModbusError error)
		{
			m_state = StateMachine.ResponseError;
		}

		public void OnModbusResponseTimeout(RequestPacket request, object requestData)
		{
			m_state = StateMachine.ResponseError;
		}

		#endregion

		#region --- Private Methods ---

		/// <summary>
		/// The column key is the plain field name, while the header shows the title
		/// UnitsTool.ShortNameFormat builds from the name and units.
		/// </summary>
		private void AddListViewColumn(string name, Units units)
		{
			string title = UnitsTool.ShortNameFormat(name, units);
			ColumnHeader column = m_listView.Columns.Add(name, title);
			column.TextAlign = HorizontalAlignment.Left;
		}

		/// <summary>
		/// The writer is closed before the file. m_file is cleared, so the next UpdateInterface
		/// disables Save As and Graph.
		/// </summary>
		private void CloseFile()
		{
			if (m_writer != null) m_writer.Close();
			if (m_file != null) m_file.Close();
			m_file = null;
		}

		private void SaveFile()
		{
			SaveFileDialog dialog = new SaveFileDialog();
			MelveNixDataFile.FileDialog.Initialize(dialog, true, true);
			dialog.FileName = m_filename;

			// Only an OK result saves anything; on cancel the file and m_filename are left
			// unchanged.
			DialogResult result = dialog.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				string filepath = dialog.FileName;

				//
				// If this is a CSV file, export it, otherwise set the file
				//   as the current file.
				//
				string ext = Path.GetExtension(filepath);
				// Path.GetExtension keeps the dot, for example ".CSV"; stripping it lets the
				// case-insensitive compare against "csv" match.
				if (ext.StartsWith('.'.ToString())) ext = ext.Substring(1);
				// An existing file at the path written (the chosen one, or for any other extension
				// than csv the same name with the data file's extension) is deleted before the
				// export or save writes it.
				if (String.Compare(ext, "csv", true) != 0)
					filepath = Path.ChangeExtension(filepath, MelveNixDataFile.FileDialog.Extension);
				File.Delete(filepath);
				if (String.Compare(ext, "csv", true) == 0)
				{
					m_file.Export(filepath, MelveNixDataFile.ExportFormat.CSV);
				}
				else
				{
					filepath = Path.ChangeExtension(filepath, MelveNixDataFile.FileDialog.Extension);
					m_file.Save(filepath);
				}

				// Remembered so the next Save As starts from the last saved path.
				m_filename = filepath;
			}
		}

		/// <summary>
		/// Includes the current short date, unlike the file Title set in CreateFile. It is used
		/// only for the default file name.
		/// </summary>
		private string GetFileTitle()
		{
			DateTime now = DateTime.Now;
			string date = now.ToShortDateString();
			return string.Format("{0} v{1} Log File ({2})",
				m_productID.GetDescription(), m_firmwareVersion.ToString(), date);
		}

		/// <summary>
		/// Returns the positions of the set bits as a comma-separated string, each written as its
		/// bit index plus one. For example, start 0 and length 16 with bits 0 and 2 set gives
		/// "1,3"; no set bits gives an empty string.
		/// </summary>
		private string GetSetBitsCSV(Bits bits, byte start, byte length)
		{
			StringBuilder sb = new StringBuilder(100);

			bool first = true;
			for (byte i = 1, j = start; i <= length; ++i, ++j)
			{
				if (bits[j])
				{
					// A comma goes before every number except the first, so the result has no
					// trailing comma.
					if (!first) sb.Append(',');
					int index = j + 1;
					sb.Append(index);
					first = false;
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Reads the combo choice into m_uploadPeriod and sets the limit that period uses; the
		/// other limit stays at MaxValue, meaning no limit.
		/// </summary>
		private void SetUploadPeriodInfo()
		{
			m_uploadPeriod = (UploadPeriod)m_periodCombo.SelectedValue;
			m_requestedEntries = uint.MaxValue;
			m_requestedTimeSpan = TimeSpan.MaxValue;
			switch (m_uploadPeriod)
			{
				case UploadPeriod.Last30Minutes:
					m_requestedTimeSpan = new TimeSpan(0, 30, 0);
					break;
				case UploadPeriod.LastHour:
					m_requestedTimeSpan = new TimeSpan(1, 0, 0);
					break;
				case UploadPeriod.Last2Hours:
					m_requestedTimeSpan = new TimeSpan(2, 0, 0);
					break;
				case UploadPeriod.Last4Hours:
					m_requestedTimeSpan = new TimeSpan(4, 0, 0);
					break;
				case UploadPeriod.Last8Hours:
					m_requestedTimeSpan = new TimeSpan(8, 0, 0);
					break;
				case UploadPeriod.LastDay:
					m_requestedTimeSpan = new TimeSpan(24, 0, 0);
					break;
				case UploadPeriod.All:
					break;
				case UploadPeriod.CustomCount:
					// The up-down ranges from 1 to 1000, so the count is at least 1.
					m_requestedEntries = (uint)m_customUpDown.Value;
					break;
				case UploadPeriod.CustomTime:
					// For CustomTime the same up-down value is read as whole hours; for example, 5
					// gives a five-hour span.
					m_requestedTimeSpan = new TimeSpan((int)m_customUpDown.Value, 0, 0);
					break;
			}
		}

		private void UpdateInterface()
		{
			m_startButton.Enabled = (m_port == null) ? false : true;
			m_startButton.Enabled = true;

			m_stopButton.Enabled = false;
			// Save As and Graph need a data file, so their state follows whether m_file exists.
			m_saveAsButton.Enabled = (m_file == null) ? false : true;
			m_graphButton.Enabled = (m_file == null) ? false : true;
		}

		/// <summary>
		/// Runs one step per timer tick. Each state either waits and returns or sets the next
		/// state, which the following tick handles.
		/// </summary>
		private void RunStateMachine()
		{
			//
			// Can't do anything without a port
			//
			if (m_port == null) return;

			//
			// Check the timeout watchdog
			//
			StateMachine oldState = m_state;

			//
			// Run state machine
			//
			try
			{
				switch (m_state)
				{
					//
					// Wait for Start
					//
					case StateMachine.Start:

						//
						// Start Page Request
						//
						Cursor = Cursors.WaitCursor;
						// Cleared so that the first Request-state send after this one is not
						// delayed.
						m_lastEntryRequestTime = DateTime.MinValue;
						m_inputPanel.Enabled = false;
						m_startButton.Enabled = false;
						m_stopButton.Enabled = true;
						m_saveAsButton.Enabled = false;
						m_watchdogTimer.Start();
						// The period is read once, at upload start; the input panel is disabled
						// just above, so the combo cannot change during the upload.
						SetUploadPeriodInfo();
						m_listView.Items.Clear();
						// Drops any reply left from a previous run so it is not taken as the first
						// answer.
						m_responses.Clear();
						m_uploadedEntries = 0;

						m_statusLabel.Text = "Starting Upload";
						m_progressBar.Value = 0;
						m_progressBar.Visible = true;

						// The first request is built without a previous reply; later requests are
						// built from the reply just dequeued.
						ReadDataLog.Request request = new ReadDataLog.Request(m_modbusAddress);
						request.MaxRetries = 2;

						//
						// Create new Data file
						//
						m_writer = m_file.CreateWriter();

						//
						// Send the request
						//
						m_port.AddRequest(request, null, this, ModbusRequestPriority.Medium);
						m_state = StateMachine.Response;
						break;

					//
					// Request Next Log Entry
					//
					case StateMachine.Request:
						//
						// Check if it's time to request the next entry
						//
						TimeSpan time = DateTime.Now - m_lastEntryRequestTime;
						// With a 50 ms tick, the state stays in Request for up to about 20 ticks
						// between entries.
						if (time.TotalMilliseconds >= MIN_ENTRY_REQUEST_INTERVAL)
						{
							//
							// Pop the response and build next request
							//
							ResponseQueue.Item item = m_responses.Dequeue();
							// The reply peeked in the Response state is removed only here, because
							// it is needed to build the next request.
							ReadDataLog.Response response = (ReadDataLog.Response)(item.Response);
							request = new ReadDataLog.Request(m_modbusAddress, response);
							request.MaxRetries = 2;

							//
							// Send the request
							//
							m_port.AddRequest(request, null, this, ModbusRequestPriority.Medium);
							m_lastEntryRequestTime = DateTime.Now;
							m_state = StateMachine.Response;
						}
						break;

					//
					// Logentry Response
					//
					case StateMachine.Response:
						//
						// Has the response arrived?
						//
						if (m_responses.Count > 0)
						{
							//
							// Peek instead of Pop, need to build request in find log entry
							//
							ResponseQueue.Item item = m_responses.Peek();

							bool finished = false;
							ReadDataLog.Response response = (ReadDataLog.Response)(item.Response);
							// At end of log no entry is processed; LogIsEmpty decides which
							// message is shown.
							if (response.EOL)
							{
								//
								// EOL Reached
								//
								m_statusLabel.Text = response.LogIsEmpty ? "The log is empty." : "End of log has been reached.";
								finished = true;
							}
							else
							{
								//
								// Setup Prefix Fields
								//
								ReadDataLog.LogEntry entry = response.Entry;
								m_uploadedEntries++;
								if (m_uploadedEntries == 1)
								{
									m_firstEntryTime = entry.TimeStamp;
									// Clamps the limit to the log's count, so the time periods and
									// All also stop once the whole log has been read. For example,
									// 50 entries with a limit of uint.MaxValue gives 50.
									m_requestedEntries = Math.Min((uint)response.LogCount, m_requestedEntries);
								}
								// Age relative to the first entry, positive when this entry's
								// timestamp is earlier. For example, a first entry at 10:00 and
								// this one at 9:29 gives 31 minutes.
								TimeSpan entryTime = m_firstEntryTime - entry.TimeStamp;

								//
								// Check if we are done with the upload
								//
								switch (m_uploadPeriod)
								{
									// Entries past the limit are not processed. With a limit of 3,
									// the equality test below already ends the upload right after
									// entry 3 is processed.
									case UploadPeriod.CustomCount:
										//
										// Check if we have reached the requested number of entries
										//
										finished |= m_uploadedEntries > m_requestedEntries;
										break;
									case UploadPeriod.All:
										//
										// Wait for EOL
										//
										break;
									// For the time periods, an entry older than the span ends the
									// upload without being processed. With 30 minutes, an entry 31
									// minutes older than the first is dropped.
									default:
										//
										// Check if we have collected the requested timespan
										//
										finished |= (entryTime > m_requestedTimeSpan) ? true : false;
										break;
								}

								if (!finished)
								{
									m_statusLabel.Text = string.Format("Uploaded {0} of {1} Log Entries", m_uploadedEntries, m_requestedEntries);
									// Progress as a percentage of the limit; for example, 5 of 20
									// entries gives 25.
									m_progressBar.Value = (int)(100.0 * ((1.0 * m_uploadedEntries) / m_requestedEntries));
									ProcessLogEntry(entry);
								}
								// Ends the upload once the limit is reached, for every period,
								// after the entry has been processed.
								finished |= (m_uploadedEntries == m_requestedEntries);
							}

							//
							// Update our state
							//
							m_state = (finished) ? StateMachine.Finished : StateMachine.Request;
						}
						break;

					//
					// Response Error
					//
					case StateMachine.ResponseError:
						m_statusLabel.Text = "Response error.";
						m_state = StateMachine.Stop;
						break;

					//
					// Response Timeout
					//
					case StateMachine.Timeout:
						m_statusLabel.Text = "Timeout.";
						m_state = StateMachine.Stop;
						break;

					//
					// Jump straight to done so we get Cursor change etc.
					//
					case StateMachine.Finished:
						m_state = StateMachine.Stop;
						break;

					//
					// Request is finished
					//
					case StateMachine.Stop:
						// Only the writer is closed here; the file itself stays available for Save
						// As and Graph.
						if (m_writer != null) m_writer.Close();
						m_writer = null;
						Cursor = Cursors.Default;
						m_responses.Clear();
						m_progressBar.Visible = false;
						m_stopButton.Enabled = false;
						m_startButton.Enabled = true;
						m_inputPanel.Enabled = true;
						// UpdateInterface runs last, so its button states replace the ones set
						// just above.
						UpdateInterface();
						m_state = StateMachine.Stopped;
						break;

					//
					// Stopped
					//
					case StateMachine.Stopped:
						// The timer stops here, and OnTimer_Tick leaves it stopped because the
						// state is Stopped.
						m_stateTimer.Stop();
						break;

					default:
						m_state = StateMachine.Stop;
						break;
				}

				//
				// Check for watchdog time
				//
				if (oldState == m_state)
				{
					// Triggers only when the state did not change during this tick, for example
					// while waiting in Response with no reply for over 10 seconds. The watchdog
					// starts in the Start state and resets on every change.
					if (m_watchdogTimer.Seconds > 10.0)
					{
						m_state = StateMachine.Timeout;
					}
				}
				//
				// State has changed
				//
				else
				{
					m_watchdogTimer.Reset();
				}
			}
			catch (Exception exception)
			{
				// Any exception, such as a reply of another type failing the cast, ends the upload
				// through Stop and shows the message.
				m_state = StateMachine.Stop;
				m_statusLabel.Text = string.Format("Upload Error: {0}", exception.Message);
			}
		}
		#endregion

		#region --- Private GUI Events ---

		/// <summary>
		/// Closes the writer and the data file when the dialog closes.
		/// </summary>
		private void OnForm_Closed(object sender, FormClosedEventArgs e)
		{
			CloseFile();
		}

		private void OnForm_Closing(object sender, FormClosingEventArgs e)
		{
			if (m_file != null)
			{
				if (m_file.IsNew)
				{
				}
			}
		}

		private void OnForm_Load(object sender, EventArgs e)
		{
			// The size at load becomes the minimum, so the dialog cannot be shrunk below its
			// designed layout.
			MinimumSize = this.Size;

			m_periodCombo.BeginUpdate();
			m_periodCombo.DisplayMember = "Name";
			m_periodCombo.ValueMember = "Value";
			// SetUploadPeriodInfo and the SelectedIndexChanged handler cast SelectedValue back to
			// UploadPeriod, so the list's "Value" entries must be UploadPeriod values.
			m_periodCombo.DataSource = EnumTool.NameValueList(typeof(UploadPeriod));
			m_periodCombo.SelectedValue = m_uploadPeriod;
			m_periodCombo.EndUpdate();
		}

		private void OnGraphButton_Click(object sender, EventArgs e)
		{
			// Shown modally, and it reads the current m_file.
			MelveNixDataFileChartView view = new MelveNixDataFileChartView();
			view.DataFile = m_file;
			view.ShowDialog(this);
		}

		/// <summary>
		/// Shows the custom up-down only for the two custom periods and labels it with the unit its
		/// value is read in.
		/// </summary>
		private void OnPeriodCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch ((UploadPeriod)m_periodCombo.SelectedValue)
			{
				case UploadPeriod.CustomCount:
					m_customUnitsLabel.Text = "entries";
					m_periodCustomPanel.Visible = true;
					break;
				case UploadPeriod.CustomTime:
					m_customUnitsLabel.Text = "hours";
					m_periodCustomPanel.Visible = true;
					break;
				default:
					m_periodCustomPanel.Visible = false;
					break;
			}
		}

		private void OnSaveAsButton_Click(object sender, EventArgs e)
		{
			SaveFile();
		}

		private void OnStartButton_Click(object sender, EventArgs e)
		{
			//
			// New File
			//
			CreateFile();

			//
			// Start the State Machine
			//
			m_state = StateMachine.Start;
			m_stateTimer.Start();
			// Called directly so the Start step runs immediately rather than after the first 50 ms
			// interval.
			OnTimer_Tick(this, null);
		}

		private void OnStopButton_Click(object sender, EventArgs e)
		{
			// The Stop state runs on the next tick; nothing here cancels a request already handed
			// to the port.
			m_state = StateMachine.Stop;
		}

		/// <summary>
		/// This is our main timer call event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				//
				// Stop the timer
				//
				m_stateTimer.Stop();

				//
				// Update State
				//
				RunStateMachine();
			}
			finally
			{
				//
				// Set Timer for next Scan
				//
				if (m_state != StateMachine.Stopped) m_stateTimer.Start();
			}
		}

		#endregion

		#region --- List View ---

		/// <summary>
		/// The column order here must match the order in which ProcessLogEntry adds subitems. The
		/// XML field has no column.
		/// </summary>
		private void PopulateListViewColumns()
		{
			m_listView.Columns.Clear();

			AddListViewColumn(Fields.TimeStamp, Fields.TimeStampUnits);
			AddListViewColumn(Fields.EntryType, Fields.EntryTypeUnits);
			AddListViewColumn(Fields.Description, Fields.DescriptionUnits);
 			AddListViewColumn(Fields.WaterSetpoint, Fields.WaterSetpointUnits);
			AddListViewColumn(Fields.OutsideAirTemp, Fields.OutsideAirTempUnits);
			AddListViewColumn(Fields.HeaderTemp, Fields.HeaderTempUnits);
			AddListViewColumn(Fields.DHWTemp, Fields.DHWTempUnits);
			AddListViewColumn(Fields.SupplyTemp, Fields.SupplyTempUnits);
			AddListViewColumn(Fields.ReturnTemp, Fields.ReturnTempUnits);
			AddListViewColumn(Fields.Modulation, Fields.ModulationUnits);

			AddListViewColumn(Fields.Boilers, Fields.BoilerUnits);
			AddListViewColumn(Fields.Relays, Fields.RelayUnits);
			AddListViewColumn(Fields.Ignition, Fields.IgnitionUnits);
			AddListViewColumn(Fields.Interlocks, Fields.InterlocksUnits);

			foreach (ColumnHeader column in m_listView.Columns)
			{
				// Each column is sized to fit its header text only, not its values.
				column.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
			}
		}

		/// <summary>
		/// Closes any previous file, then builds a new one with one column per field. All columns
		/// are added before New() is called.
		/// </summary>
		private void CreateFile()
		{
			CloseFile();

			string name = string.Format("{0} v{1} Log File",
				m_productID.GetDescription(), m_firmwareVersion.ToString());

			m_file = new MelveNixDataFile();
			m_file.Title = name;

			// TimeStamp is the only column marked Independent; the other columns use the shorter
			// Add overload.
			m_file.Columns.Add(Fields.TimeStamp, MelveNixDbType.DateTime, MelveNixDataFile.DataValueType.Independent, Fields.TimeStampUnits);
			m_file.Columns.Add(Fields.EntryType, MelveNixDbType.Text, Fields.EntryTypeUnits);
			m_file.Columns.Add(Fields.Description, MelveNixDbType.Text, Fields.DescriptionUnits);
			m_file.Columns.Add(Fields.WaterSetpoint, MelveNixDbType.Integer, Fields.WaterSetpointUnits);
			m_file.Columns.Add(Fields.OutsideAirTemp, MelveNixDbType.Integer, Fields.OutsideAirTempUnits);
			m_file.Columns.Add(Fields.HeaderTemp, MelveNixDbType.Integer, Fields.HeaderTempUnits);
			m_file.Columns.Add(Fields.DHWTemp, MelveNixDbType.Integer, Fields.DHWTempUnits);
			m_file.Columns.Add(Fields.SupplyTemp, MelveNixDbType.Integer, Fields.SupplyTempUnits);
			m_file.Columns.Add(Fields.ReturnTemp, MelveNixDbType.Integer, Fields.ReturnTempUnits);
			m_file.Columns.Add(Fields.Modulation, MelveNixDbType.Integer, Fields.ModulationUnits);
			m_file.Columns.Add(Fields.Boilers, MelveNixDbType.Text, Fields.BoilerUnits);
			m_file.Columns.Add(Fields.Relays, MelveNixDbType.Text, Fields.RelayUnits);
			m_file.Columns.Add(Fields.Ignition, MelveNixDbType.Text, Fields.IgnitionUnits);
			m_file.Columns.Add(Fields.Interlocks, MelveNixDbType.Text, Fields.InterlocksUnits);
			m_file.Columns.Add(Fields.XML, MelveNixDbType.Text, Fields.XMLUnits);
			m_file.New();
		}

		/// <summary>
		/// Readings at or below -100.0 count as no reading: they are shown blank here and stored as
		/// null by GetSensorValue. Other readings show one decimal; for example, 72.46 gives
		/// "72.5".
		/// </summary>
		private string GetSensorText(double sensor)
		{
			return (sensor <= -100.0) ? string.Empty : sensor.ToString("F1");
		}

		private object GetSensorValue(double sensor)
		{
			return (sensor <= -100.0) ? null : (object)sensor;
		}

		/// <summary>
		/// Builds one list row and one data file record for an entry. It is called only for entries
		/// the Response state keeps.
		/// </summary>
		private void ProcessLogEntry(ReadDataLog.LogEntry entry)
		{
			StringBuilder sb = new StringBuilder(100);

			//
			// Get Stuff
			//
			string aux = entry.AuxiliaryRelays.Decode();
			string ded = entry.DedicatedRelays.Decode();
			string parameters = entry.Parameters.Decode();
			string ignition = entry.BinaryData.DecodeIgnitionControl();
			string interlocks = entry.BinaryData.DecodeInterlocks();
			string status = entry.Status.Decode();

			// Boiler numbers come from the first 16 relay bits; for example, bits 0 and 2 set give
			// "1,3".
			string boilersCSV = GetSetBitsCSV(entry.Relays, 0, 16);

			//
			// Build Relay String
			//
			sb.Length = 0;
			// Non-empty parts are joined with commas and the last comma is removed; for example,
			// aux "A" with an empty ded gives "A".
			if (aux.Length > 0) sb.AppendFormat("{0},", aux);
			if (ded.Length > 0) sb.AppendFormat("{0},", ded);
			if (sb.Length > 0) sb.Remove(sb.Length - 1, 1);
			string relayDesc = sb.ToString();

			//
			// Build entry string
			//
			sb.Length = 0;
			if (parameters.Length > 0) sb.AppendFormat("{0},", parameters);
			if (status.Length > 0) sb.AppendFormat("{0},", status);
			if (sb.Length > 0) sb.Remove(sb.Length - 1, 1);
			string entryDesc = sb.ToString();

			//
			// List View
			//
			ListViewItem item = m_listView.Items.Add(entry.TimeStamp.ToString());
			string entryType;
			if (entry.EntryType == ReadDataLog.EntryType.Unknown)
			{
				// An unknown type also shows its raw numeric code in the list; the data file gets
				// only the description.
				entryType = string.Format("{0} ({1})", entry.EntryType.GetDescription(), (byte)entry.EntryType);
				item.SubItems.Add(entryType);
			}
			else
			{
				item.SubItems.Add(entry.EntryType.GetDescription());
			}
			item.SubItems.Add(entryDesc);

			//
			// If it's a reset, blank sensors
			//
			if (entry.EntryType == ReadDataLog.EntryType.SystemReset)
			{
			}
			else
			{
				// Every type except SystemReset gets the sensor and relay columns; a reset row
				// keeps only time, type and description. Setpoint and modulation skip the sensor
				// check.
				item.SubItems.Add(entry.WaterSetpoint.ToString("F1"));
				item.SubItems.Add(GetSensorText(entry.OutsideAirTemp));
				item.SubItems.Add(GetSensorText(entry.HeaderTemp));
				item.SubItems.Add(GetSensorText(entry.DHWTemp));
				item.SubItems.Add(GetSensorText(entry.SupplyTemp));
				item.SubItems.Add(GetSensorText(entry.ReturnTemp));
				item.SubItems.Add(entry.Modulation.ToString("F1"));
				item.SubItems.Add(boilersCSV);
				item.SubItems.Add(relayDesc);
				item.SubItems.Add(ignition);
				item.SubItems.Add(interlocks);
			}

			//
			// Data File
			//
			m_writer.Fields[Fields.TimeStamp].Value = entry.TimeStamp;
			m_writer.Fields[Fields.EntryType].Value = entry.EntryType.GetDescription();
			m_writer.Fields[Fields.Description].Value = entryDesc;

			if (entry.EntryType == ReadDataLog.EntryType.SystemReset)
			{
				// A reset stores null in every measurement field, matching its blank columns in
				// the list.
				m_writer.Fields[Fields.WaterSetpoint].Value = null;
				m_writer.Fields[Fields.OutsideAirTemp].Value = null;
				m_writer.Fields[Fields.HeaderTemp].Value = null;
				m_writer.Fields[Fields.DHWTemp].Value = null;
				m_writer.Fields[Fields.SupplyTemp].Value = null;
				m_writer.Fields[Fields.ReturnTemp].Value = null;
				m_writer.Fields[Fields.Modulation].Value = null;
				m_writer.Fields[Fields.Boilers].Value = null;
				m_writer.Fields[Fields.Relays].Value = null;
				m_writer.Fields[Fields.Ignition].Value = null;
				m_writer.Fields[Fields.Interlocks].Value = null;
			}
			else
			{
				// Setpoint and modulation are stored unchanged; the sensor readings pass through
				// GetSensorValue.
				m_writer.Fields[Fields.WaterSetpoint].Value = entry.WaterSetpoint;
				m_writer.Fields[Fields.OutsideAirTemp].Value = GetSensorValue(entry.OutsideAirTemp);
				m_writer.Fields[Fields.HeaderTemp].Value = GetSensorValue(entry.HeaderTemp);
				m_writer.Fields[Fields.DHWTemp].Value = GetSensorValue(entry.DHWTemp);
				m_writer.Fields[Fields.SupplyTemp].Value = GetSensorValue(entry.SupplyTemp);
				m_writer.Fields[Fields.ReturnTemp].Value = GetSensorValue(entry.ReturnTemp);
				m_writer.Fields[Fields.Modulation].Value = entry.Modulation;
				m_writer.Fields[Fields.Boilers].Value = boilersCSV;
				m_writer.Fields[Fields.Relays].Value = relayDesc;
				m_writer.Fields[Fields.Ignition].Value = ignition;
				m_writer.Fields[Fields.Interlocks].Value = interlocks;
			}

			//
			// XML
			//			
			StringBuilder xml = new StringBuilder(1000);
			// The full entry is also kept as XML text in the field that has no list column.
			entry.WriteXml(xml);
			m_writer.Fields[Fields.XML].Value = xml.ToString();

			//
			// Write Out the record
			//
			m_writer.Write();
		}

		#endregion

		#region --- Public Properties ---

		public ModbusQueuedPort Port
		{
			get { return m_port; }
			set
			{
				m_port = value;
				// Clearing the port also sets Stop.
				if (m_port == null) m_state = StateMachine.Stop;
				UpdateInterface();
			}
		}

		public byte ModbusAddress
		{
			get { return m_modbusAddress; }
			set
			{
				// The value passes through ModbusTool.MakeValidModbusAddress before it is stored
				// and used for later requests.
				m_modbusAddress = ModbusTool.MakeValidModbusAddress(value);
				UpdateInterface();
			}
		}		 		

		#endregion
		
		#region --- Required Windows Designer ---

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region --- Component UI Designer ---

		#region InitializeComponent

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadLogDialog));
			this.m_stateTimer = new System.Windows.Forms.Timer(this.components);
			this.m_statusPanel = new System.Windows.Forms.Panel();
			this.m_statusTextPanel = new System.Windows.Forms.Panel();
			this.m_statusLabel = new System.Windows.Forms.Label();
			this.m_statusProgressPanel = new System.Windows.Forms.Panel();
			this.m_progressBar = new System.Windows.Forms.ProgressBar();
			this.m_inputPanel = new System.Windows.Forms.Panel();
			this.m_periodCustomPanel = new System.Windows.Forms.Panel();
			this.m_customUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_customUnitsLabel = new System.Windows.Forms.Label();
			this.m_periodComboPanel = new System.Windows.Forms.Panel();
			this.m_periodCombo = new System.Windows.Forms.ComboBox();
			this.m_uploadLabel = new System.Windows.Forms.Label();
			this.m_listViewPanel = new System.Windows.Forms.Panel();
			this.m_listView = new System.Windows.Forms.ListView();
			this.m_buttonPanel = new System.Windows.Forms.Panel();
			this.m_graphButton = new System.Windows.Forms.Button();
			this.m_saveAsButton = new System.Windows.Forms.Button();
			this.m_stopButton = new System.Windows.Forms.Button();
			this.m_startButton = new System.Windows.Forms.Button();
			this.m_statusPanel.SuspendLayout();
			this.m_statusTextPanel.SuspendLayout();
			this.m_statusProgressPanel.SuspendLayout();
			this.m_inputPanel.SuspendLayout();
			this.m_periodCustomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_customUpDown)).BeginInit();
			this.m_periodComboPanel.SuspendLayout();
			this.m_listViewPanel.SuspendLayout();
			this.m_buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_stateTimer
			// 
			this.m_stateTimer.Interval = 50;
			this.m_stateTimer.Tick += new System.EventHandler(this.OnTimer_Tick);
			// 
			// m_statusPanel
			// 
			this.m_statusPanel.Controls.Add(this.m_statusTextPanel);
			this.m_statusPanel.Controls.Add(this.m_statusProgressPanel);
			this.m_statusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_statusPanel.Location = new System.Drawing.Point(0, 347);
			this.m_statusPanel.Name = "m_statusPanel";
			this.m_statusPanel.Size = new System.Drawing.Size(592, 24);
			this.m_statusPanel.TabIndex = 3;
			// 
			// m_statusTextPanel
			// 
			this.m_statusTextPanel.Controls.Add(this.m_statusLabel);
			this.m_statusTextPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_statusTextPanel.Location = new System.Drawing.Point(0, 0);
			this.m_statusTextPanel.Name = "m_statusTextPanel";
			this.m_statusTextPanel.Padding = new System.Windows.Forms.Padding(5);
			this.m_statusTextPanel.Size = new System.Drawing.Size(392, 24);
			this.m_statusTextPanel.TabIndex = 1;
			// 
			// m_statusLabel
			// 
			this.m_statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_statusLabel.Location = new System.Drawing.Point(5, 5);
			this.m_statusLabel.Name = "m_statusLabel";
			this.m_statusLabel.Size = new System.Drawing.Size(382, 14);
			this.m_statusLabel.TabIndex = 0;
			// 
			// m_statusProgressPanel
			// 
			this.m_statusProgressPanel.Controls.Add(this.m_progressBar);
			this.m_statusProgressPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.m_statusProgressPanel.Location = new System.Drawing.Point(392, 0);
			this.m_statusProgressPanel.Name = "m_statusProgressPanel";
			this.m_statusProgressPanel.Padding = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.m_statusProgressPanel.Size = new System.Drawing.Size(200, 24);
			this.m_statusProgressPanel.TabIndex = 0;
			// 
			// m_progressBar
			// 
			this.m_progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_progressBar.Location = new System.Drawing.Point(5, 6);
			this.m_progressBar.Name = "m_progressBar";
			this.m_progressBar.Size = new System.Drawing.Size(190, 12);
			this.m_progressBar.TabIndex = 0;
			this.m_progressBar.Visible = false;
			// 
			// m_inputPanel
			// 
			this.m_inputPanel.Controls.Add(this.m_periodCustomPanel);
			this.m_inputPanel.Controls.Add(this.m_periodComboPanel);
			this.m_inputPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_inputPanel.Location = new System.Drawing.Point(0, 0);
			this.m_inputPanel.Name = "m_inputPanel";
			this.m_inputPanel.Size = new System.Drawing.Size(592, 40);
			this.m_inputPanel.TabIndex = 0;
			// 
			// m_periodCustomPanel
			// 
			this.m_periodCustomPanel.Controls.Add(this.m_customUpDown);
			this.m_periodCustomPanel.Controls.Add(this.m_customUnitsLabel);
			this.m_periodCustomPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_periodCustomPanel.Location = new System.Drawing.Point(224, 0);
			this.m_periodCustomPanel.Name = "m_periodCustomPanel";
			this.m_periodCustomPanel.Size = new System.Drawing.Size(120, 40);
			this.m_periodCustomPanel.TabIndex = 1;
			// 
			// m_customUpDown
			// 
			this.m_customUpDown.Location = new System.Drawing.Point(0, 10);
			this.m_customUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.m_customUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.m_customUpDown.Name = "m_customUpDown";
			this.m_customUpDown.Size = new System.Drawing.Size(56, 20);
			this.m_customUpDown.TabIndex = 0;
			this.m_customUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// m_customUnitsLabel
			// 
			this.m_customUnitsLabel.Location = new System.Drawing.Point(64, 10);
			this.m_customUnitsLabel.Name = "m_customUnitsLabel";
			this.m_customUnitsLabel.Size = new System.Drawing.Size(48, 20);
			this.m_customUnitsLabel.TabIndex = 1;
			this.m_customUnitsLabel.Text = "Hour(s)";
			this.m_customUnitsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_periodComboPanel
			// 
			this.m_periodComboPanel.Controls.Add(this.m_periodCombo);
			this.m_periodComboPanel.Controls.Add(this.m_uploadLabel);
			this.m_periodComboPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_periodComboPanel.Location = new System.Drawing.Point(0, 0);
			this.m_periodComboPanel.Name = "m_periodComboPanel";
			this.m_periodComboPanel.Size = new System.Drawing.Size(224, 40);
			this.m_periodComboPanel.TabIndex = 0;
			// 
			// m_periodCombo
			// 
			this.m_periodCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_periodCombo.ItemHeight = 13;
			this.m_periodCombo.Location = new System.Drawing.Point(64, 10);
			this.m_periodCombo.Name = "m_periodCombo";
			this.m_periodCombo.Size = new System.Drawing.Size(152, 21);
			this.m_periodCombo.TabIndex = 1;
			this.m_periodCombo.SelectedIndexChanged += new System.EventHandler(this.OnPeriodCombo_SelectedIndexChanged);
			// 
			// m_uploadLabel
			// 
			this.m_uploadLabel.Location = new System.Drawing.Point(8, 10);
			this.m_uploadLabel.Name = "m_uploadLabel";
			this.m_uploadLabel.Size = new System.Drawing.Size(52, 21);
			this.m_uploadLabel.TabIndex = 0;
			this.m_uploadLabel.Text = "Upload:";
			this.m_uploadLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_listViewPanel
			// 
			this.m_listViewPanel.Controls.Add(this.m_listView);
			this.m_listViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_listViewPanel.Location = new System.Drawing.Point(0, 80);
			this.m_listViewPanel.Name = "m_listViewPanel";
			this.m_listViewPanel.Padding = new System.Windows.Forms.Padding(5);
			this.m_listViewPanel.Size = new System.Drawing.Size(592, 267);
			this.m_listViewPanel.TabIndex = 3;
			// 
			// m_listView
			// 
			this.m_listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_listView.GridLines = true;
			this.m_listView.Location = new System.Drawing.Point(5, 5);
			this.m_listView.Name = "m_listView";
			this.m_listView.Size = new System.Drawing.Size(582, 257);
			this.m_listView.TabIndex = 0;
			this.m_listView.UseCompatibleStateImageBehavior = false;
			this.m_listView.View = System.Windows.Forms.View.Details;
			// 
			// m_buttonPanel
			// 
			this.m_buttonPanel.Controls.Add(this.m_graphButton);
			this.m_buttonPanel.Controls.Add(this.m_saveAsButton);
			this.m_buttonPanel.Controls.Add(this.m_stopButton);
			this.m_buttonPanel.Controls.Add(this.m_startButton);
			this.m_buttonPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_buttonPanel.Location = new System.Drawing.Point(0, 40);
			this.m_buttonPanel.Name = "m_buttonPanel";
			this.m_buttonPanel.Size = new System.Drawing.Size(592, 40);
			this.m_buttonPanel.TabIndex = 1;
			// 
			// m_graphButton
			// 
			this.m_graphButton.Enabled = false;
			this.m_graphButton.Image = global::LORRIRIA.MelveNix.KNSX.Properties.Resources.graph;
			this.m_graphButton.Location = new System.Drawing.Point(316, 8);
			this.m_graphButton.Name = "m_graphButton";
			this.m_graphButton.Size = new System.Drawing.Size(85, 25);
			this.m_graphButton.TabIndex = 3;
			this.m_graphButton.Text = "Graph...";
			this.m_graphButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_graphButton.Click += new System.EventHandler(this.OnGraphButton_Click);
			// 
			// m_saveAsButton
			// 
			this.m_saveAsButton.Enabled = false;
			this.m_saveAsButton.Image = global::LORRIRIA.MelveNix.KNSX.Properties.Resources.floppy;
			this.m_saveAsButton.Location = new System.Drawing.Point(224, 8);
			this.m_saveAsButton.Name = "m_saveAsButton";
			this.m_saveAsButton.Size = new System.Drawing.Size(85, 25);
			this.m_saveAsButton.TabIndex = 2;
			this.m_saveAsButton.Text = "Save As...";
			this.m_saveAsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_saveAsButton.Click += new System.EventHandler(this.OnSaveAsButton_Click);
			// 
			// m_stopButton
			// 
			this.m_stopButton.Enabled = false;
			this.m_stopButton.Image = global::LORRIRIA.MelveNix.KNSX.Properties.Resources.stop;
			this.m_stopButton.Location = new System.Drawing.Point(104, 8);
			this.m_stopButton.Name = "m_stopButton";
			this.m_stopButton.Size = new System.Drawing.Size(85, 25);
			this.m_stopButton.TabIndex = 1;
			this.m_stopButton.Text = "Stop";
			this.m_stopButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_stopButton.Click += new System.EventHandler(this.OnStopButton_Click);
			// 
			// m_startButton
			// 
			this.m_startButton.Enabled = false;
			this.m_startButton.Image = global::LORRIRIA.MelveNix.KNSX.Properties.Resources.start;
			this.m_startButton.Location = new System.Drawing.Point(8, 8);
			this.m_startButton.Name = "m_startButton";
			this.m_startButton.Size = new System.Drawing.Size(85, 25);
			this.m_startButton.TabIndex = 0;
			this.m_startButton.Text = "Start";
			this.m_startButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_startButton.Click += new System.EventHandler(this.OnStartButton_Click);
			// 
			// UploadLogDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(592, 371);
			this.Controls.Add(this.m_listViewPanel);
			this.Controls.Add(this.m_buttonPanel);
			this.Controls.Add(this.m_inputPanel);
			this.Controls.Add(this.m_statusPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "UploadLogDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Upload Log";
			this.Load += new System.EventHandler(this.OnForm_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnForm_Closed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnForm_Closing);
			this.m_statusPanel.ResumeLayout(false);
			this.m_statusTextPanel.ResumeLayout(false);
			this.m_statusProgressPanel.ResumeLayout(false);
			this.m_inputPanel.ResumeLayout(false);
			this.m_periodCustomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_customUpDown)).EndInit();
			this.m_periodComboPanel.ResumeLayout(false);
			this.m_listViewPanel.ResumeLayout(false);
			this.m_buttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}

	#endregion
}
