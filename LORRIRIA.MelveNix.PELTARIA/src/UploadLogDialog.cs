/*
 * Runs a dialog that uploads data-log entries from a device over a queued MODBUS port, shows each
 * entry in a list view and writes it to a data file that can be saved as CSV or .hdf, or graphed.
 * Start creates the file and sends the first read request. After that, a 50 ms timer drives
 * RunStateMachine, which consumes the responses that the IModbusResponseHandler callbacks only
 * queue, and builds each follow-up request from the previous response, at least a second apart.
 * The upload ends at the end of the log, at the chosen count or time span, on an error, after a
 * 10-second stall or on Stop, and the Stop state restores the controls. Nothing runs until a Port
 * is assigned.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Microsoft.Win32;

using LORRIRIA;
using LORRIRIA.Controls;
using LORRIRIA.MelveNix;
using LORRIRIA.MelveNix.PELTARIA;
using LORRIRIA.MelveNix.PELTARIA.Packets;
using LORRIRIA.Modbus;
using LORRIRIA.Modbus.Packets;

namespace LORRIRIA.MelveNix.PELTARIA
{
  //--------------------------------------------------------------------

  /// <summary>
  /// Defines the upload log entry dialog
  /// </summary>
  internal class UploadLogDialog : Form, IModbusResponseHandler
  {
    /// <summary>
    /// Upload period
    /// </summary>
    private enum UploadPeriod : byte
    {
      /// <summary>
      /// SetUploadPeriodInfo turns each fixed time period into a TimeSpan. CustomCount limits the
      /// upload by number of entries, CustomTime by the up-down value in hours, and All by neither,
      /// so All ends only at the end of the log or at its reported count.
      /// </summary>
      [Description("Last 30 Minutes")]
      Last30Minutes = 0,

      [Description("Last Hour")]
      LastHour      = 1,

      [Description("Last 2 Hours")]
      Last2Hours    = 2,

      [Description("Last 4 Hours")]
      Last4Hours    = 3,

      [Description("Last 8 Hours")]
      Last8Hours    = 4,

      [Description("Last Day")]
      LastDay       = 5,

      [Description("All Entries")]
      All           = 6,

      [Description("Custom Count")]
      CustomCount   = 7,

      [Description("Custom Time")]
      CustomTime    = 8
    }

    //------------------------------------------------------------------

    /// <summary>
    /// Upload state machine
    /// </summary>
    private enum StateMachine : byte
    {
      /// <summary>
      /// Normal flow is Start, then Response, then Request, alternating until Finished, then Stop.
      /// ResponseError and Timeout only set the status text and go to Stop. Stop is the idle state,
      /// and any unknown value falls back to it.
      /// </summary>
      Start         = 0,
      Request       = 1,
      Response      = 2,
      ResponseError = 3,
      Finished      = 4,
      Timeout       = 5,
      Stop          = 255
    }

    //------------------------------------------------------------------

    /// <summary>
    /// Minimum gap between follow-up entry requests.
    /// </summary>
    private const int MIN_ENTRY_REQUEST_INTERVAL = 1000;  // milliseconds

    private MelveNixProductID        m_productID;          // MelveNix product ID
    private MelveNixFirmwareVersion  m_firmwareVersion;    // MelveNix firmware version
    private ModbusQueuedPort        m_port;               // MODBUS communication port
    private byte                    m_modbusAddress;      // MODBUS address
    /// <summary>
    /// Filled by OnModbusResponse and read by RunStateMachine. Its head is the latest response,
    /// which the Response state only peeks so that the Request state can build the next request
    /// from it.
    /// </summary>
    private ResponseQueue           m_responses;          // Q with MODBUS responses
    /// <summary>
    /// Written by the port callbacks, the Start and Stop buttons, the Port setter and the timer
    /// tick. Each tick runs whatever state it holds at that moment.
    /// </summary>
    private StateMachine            m_state;              // upload state machine
    /// <summary>
    /// Reset whenever a tick changes the state. If the state stays the same for more than 10
    /// seconds, the machine moves to Timeout.
    /// </summary>
    private StopWatchTimer          m_watchdogTimer;      // watchdog timer
    private UploadPeriod            m_uploadPeriod;       // upload period
    /// <summary>
    /// UInt32.MaxValue until the first response caps it at the log's reported count. It is the
    /// denominator of the progress percentage.
    /// </summary>
    private uint                    m_requestedEntries;   // requested log entries
    private TimeSpan                m_requestedTimeSpan;  // requested time span
    /// <summary>
    /// Reference point for time periods. Each later entry's age is measured back from this value,
    /// not from the current clock.
    /// </summary>
    private DateTime                m_firstEntryTime;     // first log entry TimeStamp
    private uint                    m_uploadedEntries;    // number of uploaded entries
    /// <summary>
    /// A new file is created on every Start and released in CloseFile. Save and Graph are enabled
    /// only while it exists.
    /// </summary>
    private MelveNixDataFile         m_file;               // upload data file
    /// <summary>
    /// Open from the Start state until the Finished or Stop state closes it. ProcessLogEntry writes
    /// one row through it per accepted entry.
    /// </summary>
    private MelveNixDataFile.DataWriter m_writer;          // data file writer
    /// <summary>
    /// Time the last follow-up request was sent. The Request state waits until
    /// MIN_ENTRY_REQUEST_INTERVAL has passed since this time.
    /// </summary>
    private DateTime                m_lastEntryRequestTime;

    /// <summary>
    /// Default name offered by the save dialog. It starts as the product, version and date title
    /// and then keeps the last saved path.
    /// </summary>
    private string m_filename;

    private IContainer    components;
    private Timer         m_timer;
    private Panel         m_inputPanel;
    private Panel         m_statusPanel;
    private ProgressBar   m_progressBar;
    private Panel         m_statusProgressPanel;
    private Panel         m_statusTextPanel;
    private Label         m_statusLabel;
    private Panel         m_listViewPanel;
    private Panel         m_periodCustomPanel;
    private NumericUpDown m_customUpDown;
    private Label         m_customUnitsLabel;
    private Panel         m_periodComboPanel;
    private ComboBox      m_periodCombo;
    private Label         m_uploadLabel;
    private ListView      m_listView;
    private Button        m_startButton;
    private Button        m_stopButton;
    private Button        m_saveAsButton;
    private Panel         m_buttonPanel;
    private Button        m_graphButton;
    private PrintDocument m_printDocument;

    public UploadLogDialog(MelveNixProductID productID, MelveNixFirmwareVersion firmwareVersion)
      : base()
    {
      // Runs first because the timer, list view and combo used below are created here.
      this.InitializeComponent();

      // Checked after InitializeComponent, so a null version throws only after the controls have
      // been built.
      if (firmwareVersion == null)
        throw new ArgumentNullException();

      m_productID = productID;
      m_firmwareVersion = firmwareVersion;
      m_port = null;
      // Default device address until the ModbusAddress setter replaces it.
      m_modbusAddress = 1;
      m_responses = new ResponseQueue();
      m_state = StateMachine.Stop;
      // The timer runs from the start, but RunStateMachine does nothing until a port is assigned.
      // The first tick after that runs Stop, which disables the timer again.
      m_timer.Enabled = true;
      m_watchdogTimer = new StopWatchTimer();
      m_lastEntryRequestTime = DateTime.MinValue;

      m_uploadPeriod = UploadPeriod.Last30Minutes;

      this.PopulateListViewColumns();

      // Built after the firmware version is stored, because GetFileTitle reads it.
      m_filename = FileTool.MakeValidFileName(this.GetFileTitle(), '-');
    }

    //------------------------------------------------------------------
    // IModbusResponseHandler Members
    //------------------------------------------------------------------

    public void OnModbusRequestCancelled(RequestPacket request, object requestData)
    {
      // A cancelled request ends the upload through Finished, which closes the writer. Errors and
      // timeouts go through ResponseError and Stop instead.
      m_state = StateMachine.Finished;
    }

    //------------------------------------------------------------------

    public void OnModbusResponse(RequestPacket request, object requestData, ResponsePacket response)
    {
      // Responses are only queued here. The timer-driven state machine consumes them.
      m_responses.Enqueue(request, requestData, response);
    }

    //------------------------------------------------------------------

    public void OnModbusResponseError(RequestPacket request, object requestData, ModbusError error)
    {
      // Only a state flag is set. The status text is updated on the next timer tick.
      m_state = StateMachine.ResponseError;
    }

    //------------------------------------------------------------------

    public void OnModbusResponseTimeout(RequestPacket request, object requestData)
    {
      // A port timeout shows "Response error." The "Timeout." text comes only from the watchdog in
      // RunStateMachine.
      m_state = StateMachine.ResponseError;
    }

    //------------------------------------------------------------------
    // Private Name Space
    //------------------------------------------------------------------

    private void AddListViewColumn(string name, Units units)
    {
      // The plain name becomes the column key and the unit-formatted text becomes the header, so a
      // column can be looked up by its field name whatever its units.
      string headerText = UnitsTool.ShortNameFormat(name, units);

      ColumnHeader h = m_listView.Columns.Add(name, headerText);
      h.TextAlign = HorizontalAlignment.Left;
    }

    //------------------------------------------------------------------

    /// <summary>
    /// Closes data file
    /// </summary>
    private void CloseFile()
    {
      // Setting the field to null makes UpdateInterface disable Save and Graph.
      if (m_file != null)
        m_file.Close();
      m_file = null;
    }

    //------------------------------------------------------------------

    /// <summary>
    /// Saves data file
    /// </summary>
    private void SaveFile()
    {
      SaveFileDialog sfd = new SaveFileDialog();
      MelveNixDataFile.FileDialog.Initialize(sfd, true, true);
      sfd.FileName = m_filename;

      // Shown modally with this dialog as owner. Any result other than OK leaves the file and
      // m_filename unchanged.
      DialogResult result = sfd.ShowDialog(this);
      if (result == DialogResult.OK)
      {
        string filename = sfd.FileName;

        // Path.GetExtension includes the leading dot and returns an empty string when there is no
        // extension. A name with no extension, such as "log", is therefore saved as "log.hdf".
        string ext = Path.GetExtension(filename);
        if (ext.StartsWith(".".ToString()) == true)
          ext = ext.Substring(1);

        // Removes any existing file first, so a save replaces it. File.Delete does not throw when
        // the file is absent.
        if (String.Compare(ext, "csv", true) != 0)
          filename = Path.ChangeExtension(filename, "hdf");
        File.Delete(filename);

        // The extension check ignores case, so "log.CSV" exports CSV. Any other extension is saved
        // in the native format as .hdf, so "log.txt" becomes "log.hdf".
        if (String.Compare(ext, "csv", true) == 0)
          m_file.Export(filename, MelveNixDataFile.ExportFormat.CSV);
        else
        {
          filename = Path.ChangeExtension(filename, "hdf");
          m_file.Save(filename);
        }
        // The last saved name is offered again the next time the dialog opens.
        m_filename = filename;
      }
    }

    /// <summary>
    /// Unlike the file title set in CreateFile, this name includes the current short date, so a
    /// suggested name differs from day to day.
    /// </summary>
    private string GetFileTitle()
    {
      DateTime now = DateTime.Now;
      string rootTitle = now.ToShortDateString();
      return String.Format("{0} v{1} Log File ({2})", EnumTool.GetDescription(m_productID), m_firmwareVersion.ToString(), rootTitle);
    }

    //------------------------------------------------------------------

    /// <summary>
    /// Returns comma separated list of set bit numbers
    /// </summary>
    private string GetSetBitsCSV(Bits bits, byte start, byte length)
    {
      // Bit j is reported as number j + 1. For example, with bits 0 and 3 set and length 16, the
      // result is "1,4". If no bits are set, the result is an empty string.
      StringBuilder sb = new StringBuilder(100);
      bool first = true;
      // i only counts the bits read, up to length, while j is the absolute bit index, starting at
      // start.
      for (int i = 1, j = start; i <= length; ++i, ++j)
        if (bits[(byte)j] == true)
        {
          if (first == false)
            sb.Append(',');
          sb.Append(j + 1);
          first = false;
        }
      return sb.ToString();
    }

    //------------------------------------------------------------------

    private void SetUploadPeriodInfo()
    {
      // Read once per upload, when the Start state runs, while the input panel is disabled.
      // Changing the combo during an upload has no effect until the next Start.
      m_uploadPeriod = (UploadPeriod)m_periodCombo.SelectedValue;

      // MaxValue means no limit. Count periods leave the time span unlimited, and time periods
      // leave the count unlimited until the first response.
      m_requestedEntries = UInt32.MaxValue;
      m_requestedTimeSpan = TimeSpan.MaxValue;

      switch (m_uploadPeriod)
      {
        case UploadPeriod.Last30Minutes: m_requestedTimeSpan = new TimeSpan(0, 30, 0); break;
        case UploadPeriod.LastHour:      m_requestedTimeSpan = new TimeSpan(1, 0, 0);  break;
        case UploadPeriod.Last2Hours:    m_requestedTimeSpan = new TimeSpan(2, 0, 0);  break;
        case UploadPeriod.Last4Hours:    m_requestedTimeSpan = new TimeSpan(4, 0, 0);  break;
        case UploadPeriod.Last8Hours:    m_requestedTimeSpan = new TimeSpan(8, 0, 0);  break;
        case UploadPeriod.LastDay:       m_requestedTimeSpan = new TimeSpan(24, 0, 0); break;
        // The up-down range of 1 to 1000 keeps the cast in range. For example, 50 requests at most
        // 50 entries, fewer if the log reports fewer.
        case UploadPeriod.CustomCount:   m_requestedEntries = (uint)m_customUpDown.Value; break;
        // The value is read as whole hours, from 1 to 1000 as set by the up-down control's range.
        case UploadPeriod.CustomTime:    m_requestedTimeSpan = new TimeSpan((int)m_customUpDown.Value, 0, 0); break;
        case UploadPeriod.All:           break;
      }
    }

    //------------------------------------------------------------------

    /// <summary>
    /// Update interface state
    /// </summary>
    private void UpdateInterface()
    {
      m_startButton.Enabled = (m_port != null);
      m_startButton.Enabled = true;
      m_stopButton.Enabled = false;
      m_saveAsButton.Enabled = (m_file != null);
      m_graphButton.Enabled = (m_file != null);
    }

    //------------------------------------------------------------------

    /// <summary>
    /// Run upload state machine
    /// </summary>
    private void RunStateMachine()
    {
      // With no port assigned, no state runs, including Stop.
      if (m_port == null)
        return;

      // Recorded so that, after the switch, the watchdog can tell whether this tick changed the
      // state.
      StateMachine beginState = m_state;

      try
      {
        // Each tick runs exactly one state. Callbacks and buttons may overwrite m_state between
        // ticks, and the next tick acts on the new value.
        switch (m_state)
        {
          //--------------------------------------------------------------

          case StateMachine.Start:
            //
            Cursor = Cursors.WaitCursor;
            // MinValue makes the first follow-up request pass the interval check at once. Later
            // requests are spaced at least MIN_ENTRY_REQUEST_INTERVAL apart.
            m_lastEntryRequestTime = DateTime.MinValue;
            //
            m_inputPanel.Enabled = false;
            // The buttons are switched here directly. UpdateInterface runs only from the Stop
            // state and from the Port and ModbusAddress setters.
            m_startButton.Enabled = false;
            m_stopButton.Enabled = true;
            m_saveAsButton.Enabled = false;
            //
            m_watchdogTimer.Start();
            // Must run before the first response arrives, because the Response state uses
            // m_uploadPeriod, m_requestedEntries and m_requestedTimeSpan.
            SetUploadPeriodInfo();
            //
            m_listView.Items.Clear();
            // Clearing the queue drops any responses left over from an earlier upload, which could
            // otherwise be taken as this upload's first entry.
            m_responses.Clear();
            m_uploadedEntries = 0;
            //
            m_statusLabel.Text = "Starting Upload";
            //
            m_progressBar.Value = 0;
            m_progressBar.Visible = true;
            //
            ReadDataLog.Request request1 = new ReadDataLog.Request(m_modbusAddress);
            // The same retry limit is used for follow-up requests.
            request1.MaxRetries = 2;
            //
   	        m_writer = m_file.CreateWriter();
            // The first request is built from the address alone. Every later one is built from the
            // previous response. This request is not subject to the one-second interval.
            m_port.AddRequest(request1, null, this, ModbusRequestPriority.Low);
            m_state = StateMachine.Response;
            break;

          //--------------------------------------------------------------

          case StateMachine.Request:
            //
            TimeSpan timeSinceLastEntryRequest = DateTime.Now - m_lastEntryRequestTime;
            //
            if (timeSinceLastEntryRequest.TotalMilliseconds < MIN_ENTRY_REQUEST_INTERVAL)
              break;
            //
            ResponseQueue.Item item = m_responses.Dequeue();
            // The response is only peeked in the Response state and is dequeued here, because each
            // follow-up request is built from the previous response. The queue must still hold
            // that response when this state runs.
            ReadDataLog.Response response1 = (ReadDataLog.Response)item.Response;
            // Built from the dequeued response, so the queue goes back to empty and the Response
            // state waits for the reply to this request.
            ReadDataLog.Request  request2  = new ReadDataLog.Request(m_modbusAddress, response1);
            request2.MaxRetries = 2;
            m_port.AddRequest(request2, null, this, ModbusRequestPriority.Low);
            m_lastEntryRequestTime = DateTime.Now;
            m_state = StateMachine.Response;
            break;
          
          //--------------------------------------------------------------

          case StateMachine.Response:
            // While the queue is empty the state does not change, so a reply that takes more than
            // 10 seconds trips the watchdog into Timeout.
            if (m_responses.Count  > 0)
            {
              ResponseQueue.Item item2 = m_responses.Peek();
              //
              ReadDataLog.Response response2 = (ReadDataLog.Response)item2.Response;
              //
              bool eol = response2.EOL;
              // EOL from the device ends the upload without writing anything. An empty log and a
              // log read to its end differ only in the status text.
              if (eol == true)
              {
                if (response2.LogIsEmpty == true)
                  m_statusLabel.Text = "The log is empty.";
                else
                  m_statusLabel.Text = "End of log has been reached.";
              }
              else
              {
                // Counted before the period checks, so the entry that breaks the period still
                // increments m_uploadedEntries.
                ReadDataLog.LogEntry entry1 = response2.Entry;
                //
                m_uploadedEntries += 1;
                //
                if (m_uploadedEntries == 1)
                {
                  m_firstEntryTime = entry1.TimeStamp;
                  // Only the first response sets the reference time and limits the requested count
                  // to the log size. For time periods the count starts at UInt32.MaxValue, so with
                  // a LogCount of 500 the status reads "Uploaded n of 500".
                  m_requestedEntries = Math.Min((uint)response2.LogCount, m_requestedEntries);
                }
                // Each entry's age is measured back from the first entry's time stamp. Under "Last
                // Hour", an entry whose time stamp is 61 minutes before the first one ends the
                // upload and is not written.
                TimeSpan timeSpan = m_firstEntryTime - entry1.TimeStamp;
                //
                switch (m_uploadPeriod)
                {
                  // This check is backed up by the equality check below, which already ends a
                  // CustomCount upload of 10 right after the 10th entry is written.
                  case UploadPeriod.CustomCount: eol |= (m_uploadedEntries > m_requestedEntries); break;
                  case UploadPeriod.All:         break;
                  // Covers every time period, including CustomTime. m_requestedTimeSpan is never
                  // MaxValue here, because only CustomCount and All leave it at MaxValue.
                  default:                       eol |= (timeSpan > m_requestedTimeSpan);           break;
                }
                //
                if (eol == false)
                {
                  m_statusLabel.Text = String.Format("Uploaded {0} of {1} Log Entries", m_uploadedEntries, m_requestedEntries);
                  // Progress as a whole percentage, for example 25 of 200 entries gives 12.
                  m_progressBar.Value = (int)(100 * (1.0 * m_uploadedEntries / m_requestedEntries));
                  //
                  this.ProcessLogEntry(entry1);
                }
                //
                eol |= (m_uploadedEntries == m_requestedEntries);
              }
              // On Finished, the peeked response stays in the queue. The Stop state clears it on
              // the following tick.
              m_state = eol ? StateMachine.Finished : StateMachine.Request;
            }
            break;
          
          //--------------------------------------------------------------

          case StateMachine.ResponseError:
            // Reached from OnModbusResponseError and OnModbusResponseTimeout. The queued responses
            // and the open writer are handled by Stop on the next tick.
            m_statusLabel.Text = "Response error.";
            m_state = StateMachine.Stop;
            break;
          
          //--------------------------------------------------------------

          case StateMachine.Timeout:
            // Set only by the watchdog check below. The same check skips the Stop state, which
            // disables the timer in that same tick.
            m_statusLabel.Text = "Timeout.";
            m_state = StateMachine.Stop;
            break;
          
          //--------------------------------------------------------------

          case StateMachine.Finished:
            // Closing the writer ends the file's data for this upload. Saving and graphing use
            // m_file afterwards.
            if (m_writer != null)
              m_writer.Close();
            m_writer = null;
            // The Stop state also closes the writer, but by then m_writer is already null. Stop
            // then restores the controls and enables Save and Graph.
            m_state = StateMachine.Stop;
            break;

          //--------------------------------------------------------------

          case StateMachine.Stop:
            //
            if (m_writer != null)
              m_writer.Close();
            m_writer = null;
            this.Cursor = Cursors.Default;
            // Responses that arrive after this point are left in the queue until the next Start
            // clears it.
            m_responses.Clear();
            m_progressBar.Visible = false;
            m_stopButton.Enabled = false;
            m_startButton.Enabled = true;
            m_inputPanel.Enabled = true;
            // The machine stays idle until Start enables the timer again.
            m_timer.Enabled = false;
            // Runs last so that its button states, including Save and Graph from m_file, override
            // the assignments above.
            this.UpdateInterface();
            break;

          //--------------------------------------------------------------

          default:
            m_state = StateMachine.Stop;
            break;

          //--------------------------------------------------------------
        }

        //--------------------------------------------------------------

        if (beginState == m_state)
        {
          // For example, in the Response state with no reply for 11 seconds, this tick switches to
          // Timeout. Waiting out the one-second interval in Request does not trip it, because the
          // wait is well under 10 seconds.
          if (m_watchdogTimer.Seconds > 10.0)
            m_state = StateMachine.Timeout;
        }
        else
          m_watchdogTimer.Reset();

        //--------------------------------------------------------------
      }
      catch (Exception e)
      {
        // Any exception in a state, such as a queued response of an unexpected type failing the
        // cast, ends the upload. The writer stays open until the Stop state runs on the next tick.
        m_state = StateMachine.Stop;
        //
        m_statusLabel.Text = String.Format("Upload Error: {0}", e.Message);
      }
    }
    
    //------------------------------------------------------------------

    /// <summary>
    /// Form closed handler
    /// </summary>
    private void OnForm_Closed(object sender, FormClosedEventArgs e)
    {
      // Releases the data file when the dialog closes.
      this.CloseFile();
    }

    //------------------------------------------------------------------

    /// <summary>
    /// Form closing handler
    /// </summary>
    private void OnForm_Closing(object sender, FormClosingEventArgs e)
    {
      if (m_file != null)
    	  if (m_file.IsNew == true)
        {
        }
    }

    //------------------------------------------------------------------

    /// <summary>
    /// Form load event handler
    /// </summary>
    private void OnForm_Load(object sender, EventArgs e)
    {
      // The size at load time becomes the smallest allowed size.
      this.MinimumSize = this.Size;

      // BeginUpdate and EndUpdate wrap the binding so the list is filled without redrawing for
      // each item.
      m_periodCombo.BeginUpdate();
      // Display and value members are set before the data source, so SelectedValue returns the
      // UploadPeriod value when SelectedIndexChanged fires.
      m_periodCombo.DisplayMember = "Name";
      m_periodCombo.ValueMember = "Value";
      // The list is built from the UploadPeriod enum, so adding an enum value also offers it in
      // the combo.
      m_periodCombo.DataSource = EnumTool.NameValueList(typeof(UploadPeriod));
      // Selects the initial period, Last30Minutes, after binding.
      m_periodCombo.SelectedValue = m_uploadPeriod;
      m_periodCombo.EndUpdate();
    }

    //------------------------------------------------------------------

    /// <summary>
    /// Graph button handler
    /// </summary>
    private void OnGraphButton_Click(object sender, EventArgs e)
    {
      // Opened modally on the same m_file that Save uses. It shows the rows written by the last
      // upload.
      MelveNixDataFileChartView df = new MelveNixDataFileChartView();
      df.DataFile = m_file;
      df.ShowDialog(this);
    }

    //------------------------------------------------------------------

    /// <summary>
    /// Period combo index changed event handler
    /// </summary>
    private void OnPeriodCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The cast relies on the combo being bound to UploadPeriod values in OnForm_Load.
      UploadPeriod period = (UploadPeriod)m_periodCombo.SelectedValue;

      switch (period)
      {
        // Only the custom periods show the number input, labelled in the unit it is read in.
        case UploadPeriod.CustomCount: m_customUnitsLabel.Text = "entries"; m_periodCustomPanel.Visible = true;  break;
        case UploadPeriod.CustomTime:  m_customUnitsLabel.Text = "hours";   m_periodCustomPanel.Visible = true;  break;
        default:                                                            m_periodCustomPanel.Visible = false; break;
      }
    }
    
    //------------------------------------------------------------------

    /// <summary>
    /// Data save as button click event handler
    /// </summary>
    private void OnSaveAsButton_Click(object sender, System.EventArgs e)
    {
      // The button is enabled only while m_file exists, which SaveFile relies on.
      this.SaveFile();
    }

    //------------------------------------------------------------------

    /// <summary>
    /// Start button click event handler
    /// </summary>
    private void OnStartButton_Click(object sender, EventArgs e)
    {
      // A new file is created on every start, closing the previous one, so each upload replaces
      // the earlier results.
      this.CreateFile();

      // Any state set before this, such as ResponseError from a late callback, is replaced so that
      // the new upload starts cleanly.
      m_state = StateMachine.Start;
      // Runs the Start state at once instead of waiting for the first 50 ms timer tick.
      this.OnTimer_Tick(this, null);
      // Enabled after the direct call, because the Stop state of a previous upload left the timer
      // disabled.
      m_timer.Enabled = true;
    }

    //------------------------------------------------------------------

    /// <summary>
    /// Stop button click event handler
    /// </summary>
    private void OnStopButton_Click(object sender, EventArgs e)
    {
      // Takes effect on the next tick, which closes the writer and restores the controls. A
      // request already handed to the port may still be answered and its reply queued.
      m_state = StateMachine.Stop;
    }

    //------------------------------------------------------------------

    /// <summary>
    /// Timer tick event handler
    /// </summary>
    private void OnTimer_Tick(object sender, EventArgs e)
    {
      // Also called directly by OnStartButton_Click with a null EventArgs, which this handler does
      // not read.
      this.RunStateMachine();
    }
    
    //------------------------------------------------------------------

    private void PopulateListViewColumns()
    {
      // Column order must match the sub-item order in ProcessLogEntry. The names repeat the Fields
      // constants.
      m_listView.Columns.Clear();

      // Each header shows the field name together with its units, through AddListViewColumn.
      this.AddListViewColumn("Time Stamp",              Units.None);
      this.AddListViewColumn("Entry Type",              Units.None);
      this.AddListViewColumn("Description",             Units.None);
      this.AddListViewColumn("Water Setpoint",          Units.DegreesFahrenheit);
      this.AddListViewColumn("Outside Air Temperature", Units.DegreesFahrenheit);
      this.AddListViewColumn("Supply Temperature",      Units.DegreesFahrenheit);
      this.AddListViewColumn("Return Temperature",      Units.DegreesFahrenheit);
      this.AddListViewColumn("Modulation",              Units.Percent);
      this.AddListViewColumn("Boilers Running",         Units.None);
      this.AddListViewColumn("Relays",                  Units.None);

      // Widths fit the header text, not the entry values added later.
      foreach (ColumnHeader ch in m_listView.Columns)
        ch.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
    }
    
    //------------------------------------------------------------------

    private static class Fields
    {
      /// <summary>
      /// Each name is both a data file column name and the key used to set writer fields in
      /// ProcessLogEntry. The Units constant next to each name goes with that column.
      /// </summary>
      public const string TimeStamp = "Time Stamp";
      public const Units  TimeStampUnits = Units.None;

      public const string EntryType = "Entry Type";
      public const Units  EntryTypeUnits = Units.None;

      public const string Description = "Description";
      public const Units  DescriptionUnits = Units.None;

      public const string WaterSetpoint = "Water Setpoint";
      public const Units  WaterSetpointUnits = Units.DegreesFahrenheit;

      public const string OutsideAirTemp = "Outside Air Temperature";
      public const Units  OutsideAirTempUnits = Units.DegreesFahrenheit;

      public const string SupplyTemp = "Supply Temperature";
      public const Units  SupplyTempUnits = Units.DegreesFahrenheit;

      public const string ReturnTemp = "Return Temperature";
      public const Units  ReturnTempUnits = Units.DegreesFahrenheit;

      public const string Modulation ="Modulation";
      public const Units  ModulationUnits = Units.Percent;

      public const string Boilers = "Boilers Running";
      public const Units  BoilerUnits = Units.None;

      public const string Relays = "Relays";
      public const Units  RelayUnits = Units.None;
    }
    
    //------------------------------------------------------------------

    /// <summary>
    /// Create data file
    /// </summary>
    private void CreateFile()
    {
      // The previous file is closed before a new one is created, so only one file is held at a
      // time.
      this.CloseFile();

      // Stored as the file's title. Unlike GetFileTitle, it has no date.
      string title = String.Format("{0} v{1} Log File", EnumTool.GetDescription(m_productID), m_firmwareVersion.ToString());

      m_file = new MelveNixDataFile();
      m_file.Title = title;
      // Time Stamp is the only column marked Independent. The other columns keep the order of the
      // list view columns.
      m_file.Columns.Add(Fields.TimeStamp,              MelveNixDbType.DateTime,   MelveNixDataFile.DataValueType.Independent, Fields.TimeStampUnits);
      m_file.Columns.Add(Fields.EntryType,              MelveNixDbType.Text, Fields.EntryTypeUnits);
      m_file.Columns.Add(Fields.Description,            MelveNixDbType.Text, Fields.DescriptionUnits);
      m_file.Columns.Add(Fields.WaterSetpoint,          MelveNixDbType.Float, Fields.WaterSetpointUnits);
      m_file.Columns.Add(Fields.OutsideAirTemp,         MelveNixDbType.Float, Fields.OutsideAirTempUnits);
      m_file.Columns.Add(Fields.SupplyTemp,             MelveNixDbType.Float, Fields.SupplyTempUnits);
      m_file.Columns.Add(Fields.ReturnTemp,             MelveNixDbType.Float, Fields.ReturnTempUnits);
      m_file.Columns.Add(Fields.Modulation,             MelveNixDbType.Float, Fields.ModulationUnits);
      m_file.Columns.Add(Fields.Boilers,                MelveNixDbType.Text, Fields.BoilerUnits);
      m_file.Columns.Add(Fields.Relays,                 MelveNixDbType.Text, Fields.RelayUnits);
      // Called after all columns are added. The Start state then creates the writer for this file.
      m_file.New();
    }
    
    /// <summary>
    /// Readings at or below -100.0 are treated as having no value. They show as blank text here,
    /// and GetSensorValue stores them as null. NaN fails the comparison and is formatted as it is.
    /// </summary>
    private string GetSensorText(double sensor)
    {
      if (!(sensor <= -100.0))
        return sensor.ToString("F1");
      else
        return String.Empty;
    }

    /// <summary>
    /// Same -100.0 cutoff as GetSensorText. For example, -150.0 is stored as null and -99.9 is
    /// stored as -99.9.
    /// </summary>
    private object GetSensorValue(double sensor)
    {
      if (sensor <= -100.0)
        return null;
      else
        return sensor;
    }

    //------------------------------------------------------------------

    private void ProcessLogEntry(ReadDataLog.LogEntry entry)
    {
      // The builder is reused for two joined strings and cleared before each use.
      StringBuilder sb = new StringBuilder(100);
      // Relay reporting depends on whether the dialog's firmware version is below this value.
      MelveNixFirmwareVersion doubleDigitVer = new MelveNixFirmwareVersion(0x0220);  // 2.20
      // Each decoded part may be empty. Empty parts are skipped when the joined strings are built
      // below.
      string ar = entry.AuxiliaryRelays.Decode();
      string dr = entry.DedicatedRelays.Decode();
      string ep = entry.Parameters.Decode();
      string bd = entry.BinaryData.Decode();
      string es = entry.Status.Decode();

      string runningRelays = String.Empty;
      // Firmware below this version reports only the first relay bit; newer firmware reports 16.
      if (m_firmwareVersion < doubleDigitVer)
        runningRelays = GetSetBitsCSV(entry.Relays, 0, 1);
      else
        runningRelays = GetSetBitsCSV(entry.Relays, 0, 16);

      // Other

      sb.Length = 0;
      // Each part is followed by a comma, and the final comma is removed below. For example, "A"
      // and "" give "A", and "A" and "B" give "A,B".
      if (ar.Length > 0)
        sb.AppendFormat("{0},", ar);
      if (dr.Length > 0)
        sb.AppendFormat("{0},", dr);
      if (sb.Length > 0)
        sb.Remove(sb.Length - 1, 1);
      string other = sb.ToString();
      
      // Description

      sb.Length = 0;
      // Parameters, binary data and status join the same way, for example "P,S" when the binary
      // data is empty.
      if (ep.Length > 0)
        sb.AppendFormat("{0},", ep);
      if (bd.Length > 0)
        sb.AppendFormat("{0},", bd);
      if (es.Length > 0)
        sb.AppendFormat("{0},", es);
      if (sb.Length > 0)
        sb.Remove(sb.Length - 1, 1);
      string description = sb.ToString();

      // List View Item

      string timeStamp          = entry.TimeStamp.ToString();
      // The same description string goes to both the list view and the file, so both show the same
      // text.
      string entryType          = EnumTool.GetDescription(entry.EntryType);
      // Setpoint and modulation are always formatted. Only the three sensor readings are checked
      // against -100.0.
      string waterSetpoint      = entry.WaterSetpoint.ToString("F1");
      string outsideAirText     = this.GetSensorText(entry.OutsideAirTemp);
      string supplyText         = this.GetSensorText(entry.SupplyTemp);
      string returnText         = this.GetSensorText(entry.ReturnTemp);
      string modulation         = entry.Modulation.ToString("F1");

      // Sub-items must follow the column order set in PopulateListViewColumns.
      ListViewItem item = m_listView.Items.Add(timeStamp);
      // Relay bit numbers go under the Boilers Running column, and the joined relay text goes
      // under Relays.
      item.SubItems.Add(entryType);
      item.SubItems.Add(description);
      item.SubItems.Add(waterSetpoint);
      item.SubItems.Add(outsideAirText);
      item.SubItems.Add(supplyText);
      item.SubItems.Add(returnText);
      item.SubItems.Add(modulation);
      item.SubItems.Add(runningRelays);
      item.SubItems.Add(other);
      //
      m_writer.Fields[Fields.TimeStamp].Value              = entry.TimeStamp;
      m_writer.Fields[Fields.EntryType].Value              = entryType;
      m_writer.Fields[Fields.Description].Value            = description;
      m_writer.Fields[Fields.WaterSetpoint].Value          = entry.WaterSetpoint;
      m_writer.Fields[Fields.OutsideAirTemp].Value         = this.GetSensorValue(entry.OutsideAirTemp);
      m_writer.Fields[Fields.SupplyTemp].Value             = this.GetSensorValue(entry.SupplyTemp);
      m_writer.Fields[Fields.ReturnTemp].Value             = this.GetSensorValue(entry.ReturnTemp);
      m_writer.Fields[Fields.Modulation].Value             = entry.Modulation;
      m_writer.Fields[Fields.Boilers].Value                = runningRelays;
      m_writer.Fields[Fields.Relays].Value                 = other;
      // Writes one row per accepted entry, so the file's row count equals the number of list view
      // items.
      m_writer.Write();
    }
    
    /// <summary>
    /// Until a port is set, RunStateMachine returns at once, even though the timer is already
    /// running.
    /// </summary>
    public ModbusQueuedPort Port
    {
      get { return m_port; }
      set
      {
        // Replacing the port during an upload does not restart it. The next request simply goes to
        // the new port.
        m_port = value;
        // Clearing the port forces Stop, but that state runs only once a port is set again.
        if (m_port == null)
          m_state = StateMachine.Stop;
        this.UpdateInterface();
      }
    }

    public byte ModbusAddress
    {
      // Used for every request the upload sends. A change takes effect with the next request
      // built.
      get { return m_modbusAddress; }
      set
      {
        // The address is normalized before it is stored.
        m_modbusAddress = ModbusTool.MakeValidModbusAddress(value);
        // Refreshes the buttons, as the Port setter does.
        this.UpdateInterface();
      }
    }

    //------------------------------------------------------------------

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Disposes the designer container, which holds the timer, so the tick stops with the form.
      if (disposing && (components != null))
        components.Dispose();
      // The base call disposes the child controls.
      base.Dispose(disposing);
    }

    //------------------------------------------------------------------

    private void InitializeComponent()
    {
      this.components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(UploadLogDialog));
      this.m_timer = new Timer(this.components);
      this.m_statusPanel = new Panel();
      this.m_statusTextPanel = new Panel();
      this.m_statusLabel = new Label();
      this.m_statusProgressPanel = new Panel();
      this.m_progressBar = new ProgressBar();
      this.m_inputPanel = new Panel();
      this.m_periodCustomPanel = new Panel();
      this.m_customUpDown = new NumericUpDown();
      this.m_customUnitsLabel = new Label();
      this.m_periodComboPanel = new Panel();
      this.m_periodCombo = new ComboBox();
      this.m_uploadLabel = new Label();
      this.m_listViewPanel = new Panel();
      this.m_listView = new ListView();
      this.m_buttonPanel = new Panel();
      this.m_graphButton = new Button();
      this.m_saveAsButton = new Button();
      this.m_stopButton = new Button();
      this.m_startButton = new Button();
      this.m_printDocument = new PrintDocument();
      this.m_statusPanel.SuspendLayout();
      this.m_statusTextPanel.SuspendLayout();
      this.m_statusProgressPanel.SuspendLayout();
      this.m_inputPanel.SuspendLayout();
      this.m_periodCustomPanel.SuspendLayout();
      ((ISupportInitialize)(this.m_customUpDown)).BeginInit();
      this.m_periodComboPanel.SuspendLayout();
      this.m_listViewPanel.SuspendLayout();
      this.m_buttonPanel.SuspendLayout();
      this.SuspendLayout();
      //
      // m_timer
      //
      this.m_timer.Interval = 50;
      this.m_timer.Tick += new EventHandler(this.OnTimer_Tick);
      //
      // m_statusPanel
      //
      this.m_statusPanel.Controls.Add(this.m_statusTextPanel);
      this.m_statusPanel.Controls.Add(this.m_statusProgressPanel);
      this.m_statusPanel.Dock = DockStyle.Bottom;
      this.m_statusPanel.Location = new Point(0, 347);
      this.m_statusPanel.Name = "m_statusPanel";
      this.m_statusPanel.Size = new Size(592, 24);
      this.m_statusPanel.TabIndex = 3;
      //
      // m_statusTextPanel
      //
      this.m_statusTextPanel.Controls.Add(this.m_statusLabel);
      this.m_statusTextPanel.Dock = DockStyle.Fill;
      this.m_statusTextPanel.Location = new Point(0, 0);
      this.m_statusTextPanel.Name = "m_statusTextPanel";
      this.m_statusTextPanel.Padding = new Padding(5);
      this.m_statusTextPanel.Size = new Size(392, 24);
      this.m_statusTextPanel.TabIndex = 1;
      //
      // m_statusLabel
      //
      this.m_statusLabel.Dock = DockStyle.Fill;
      this.m_statusLabel.Location = new Point(5, 5);
      this.m_statusLabel.Name = "m_statusLabel";
      this.m_statusLabel.Size = new Size(382, 14);
      this.m_statusLabel.TabIndex = 0;
      //
      // m_statusProgressPanel
      //
      this.m_statusProgressPanel.Controls.Add(this.m_progressBar);
      this.m_statusProgressPanel.Dock = DockStyle.Right;
      this.m_statusProgressPanel.Location = new Point(392, 0);
      this.m_statusProgressPanel.Name = "m_statusProgressPanel";
      this.m_statusProgressPanel.Padding = new Padding(5, 6, 5, 6);
      this.m_statusProgressPanel.Size = new Size(200, 24);
      this.m_statusProgressPanel.TabIndex = 0;
      //
      // m_progressBar
      //
      this.m_progressBar.Dock = DockStyle.Fill;
      this.m_progressBar.Location = new Point(5, 6);
      this.m_progressBar.Name = "m_progressBar";
      this.m_progressBar.Size = new Size(190, 12);
      this.m_progressBar.TabIndex = 0;
      this.m_progressBar.Visible = false;
      //
      // m_inputPanel
      //
      this.m_inputPanel.Controls.Add(this.m_periodCustomPanel);
      this.m_inputPanel.Controls.Add(this.m_periodComboPanel);
      this.m_inputPanel.Dock = DockStyle.Top;
      this.m_inputPanel.Location = new Point(0, 0);
      this.m_inputPanel.Name = "m_inputPanel";
      this.m_inputPanel.Size = new Size(592, 40);
      this.m_inputPanel.TabIndex = 0;
      //
      // m_periodCustomPanel
      //
      this.m_periodCustomPanel.Controls.Add(this.m_customUpDown);
      this.m_periodCustomPanel.Controls.Add(this.m_customUnitsLabel);
      this.m_periodCustomPanel.Dock = DockStyle.Left;
      this.m_periodCustomPanel.Location = new Point(224, 0);
      this.m_periodCustomPanel.Name = "m_periodCustomPanel";
      this.m_periodCustomPanel.Size = new Size(120, 40);
      this.m_periodCustomPanel.TabIndex = 1;
      //
      // m_customUpDown
      //
      this.m_customUpDown.Location = new Point(0, 10);
      this.m_customUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
      this.m_customUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.m_customUpDown.Name = "m_customUpDown";
      this.m_customUpDown.Size = new Size(56, 20);
      this.m_customUpDown.TabIndex = 0;
      this.m_customUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
      //
      // m_customUnitsLabel
      //
      this.m_customUnitsLabel.Location = new Point(64, 10);
      this.m_customUnitsLabel.Name = "m_customUnitsLabel";
      this.m_customUnitsLabel.Size = new Size(48, 20);
      this.m_customUnitsLabel.TabIndex = 1;
      this.m_customUnitsLabel.Text = "Hour(s)";
      this.m_customUnitsLabel.TextAlign = ContentAlignment.MiddleLeft;
      //
      // m_periodComboPanel
      //
      this.m_periodComboPanel.Controls.Add(this.m_periodCombo);
      this.m_periodComboPanel.Controls.Add(this.m_uploadLabel);
      this.m_periodComboPanel.Dock = DockStyle.Left;
      this.m_periodComboPanel.Location = new Point(0, 0);
      this.m_periodComboPanel.Name = "m_periodComboPanel";
      this.m_periodComboPanel.Size = new Size(224, 40);
      this.m_periodComboPanel.TabIndex = 0;
      //
      // m_periodCombo
      //
      this.m_periodCombo.DropDownStyle = ComboBoxStyle.DropDownList;
      this.m_periodCombo.ItemHeight = 13;
      this.m_periodCombo.Location = new Point(64, 10);
      this.m_periodCombo.Name = "m_periodCombo";
      this.m_periodCombo.Size = new Size(152, 21);
      this.m_periodCombo.TabIndex = 1;
      this.m_periodCombo.SelectedIndexChanged += new EventHandler(this.OnPeriodCombo_SelectedIndexChanged);
      //
      // m_uploadLabel
      //
      this.m_uploadLabel.Location = new Point(8, 10);
      this.m_uploadLabel.Name = "m_uploadLabel";
      this.m_uploadLabel.Size = new Size(52, 21);
      this.m_uploadLabel.TabIndex = 0;
      this.m_uploadLabel.Text = "Upload:";
      this.m_uploadLabel.TextAlign = ContentAlignment.MiddleLeft;
      //
      // m_listViewPanel
      //
      this.m_listViewPanel.Controls.Add(this.m_listView);
      this.m_listViewPanel.Dock = DockStyle.Fill;
      this.m_listViewPanel.Location = new Point(0, 80);
      this.m_listViewPanel.Name = "m_listViewPanel";
      this.m_listViewPanel.Padding = new Padding(5);
      this.m_listViewPanel.Size = new Size(592, 267);
      this.m_listViewPanel.TabIndex = 3;
      //
      // m_listView
      //
      this.m_listView.Dock = DockStyle.Fill;
      this.m_listView.GridLines = true;
      this.m_listView.Location = new Point(5, 5);
      this.m_listView.Name = "m_listView";
      this.m_listView.Size = new Size(582, 257);
      this.m_listView.TabIndex = 0;
      this.m_listView.UseCompatibleStateImageBehavior = false;
      this.m_listView.View = View.Details;
      //
      // m_buttonPanel
      //
      this.m_buttonPanel.Controls.Add(this.m_graphButton);
      this.m_buttonPanel.Controls.Add(this.m_saveAsButton);
      this.m_buttonPanel.Controls.Add(this.m_stopButton);
      this.m_buttonPanel.Controls.Add(this.m_startButton);
      this.m_buttonPanel.Dock = DockStyle.Top;
      this.m_buttonPanel.Location = new Point(0, 40);
      this.m_buttonPanel.Name = "m_buttonPanel";
      this.m_buttonPanel.Size = new Size(592, 40);
      this.m_buttonPanel.TabIndex = 1;
      //
      // m_graphButton
      //
      this.m_graphButton.Enabled = false;
      this.m_graphButton.Image = LORRIRIA.MelveNix.PELTARIA.Properties.Resources.graph;
      this.m_graphButton.Location = new Point(316, 8);
      this.m_graphButton.Name = "m_graphButton";
      this.m_graphButton.Size = new Size(85, 25);
      this.m_graphButton.TabIndex = 3;
      this.m_graphButton.Text = "Graph...";
      this.m_graphButton.TextImageRelation = TextImageRelation.ImageBeforeText;
      this.m_graphButton.Click += new EventHandler(this.OnGraphButton_Click);
      //
      // m_saveAsButton
      //
      this.m_saveAsButton.Enabled = false;
      this.m_saveAsButton.Image = LORRIRIA.MelveNix.PELTARIA.Properties.Resources.floppy;
      this.m_saveAsButton.Location = new Point(224, 8);
      this.m_saveAsButton.Name = "m_saveAsButton";
      this.m_saveAsButton.Size = new Size(85, 25);
      this.m_saveAsButton.TabIndex = 2;
      this.m_saveAsButton.Text = "Save As...";
      this.m_saveAsButton.TextImageRelation = TextImageRelation.ImageBeforeText;
      this.m_saveAsButton.Click += new EventHandler(this.OnSaveAsButton_Click);
      //
      // m_stopButton
      //
      this.m_stopButton.Enabled = false;
      this.m_stopButton.Image = LORRIRIA.MelveNix.PELTARIA.Properties.Resources.stop;
      this.m_stopButton.Location = new Point(104, 8);
      this.m_stopButton.Name = "m_stopButton";
      this.m_stopButton.Size = new Size(85, 25);
      this.m_stopButton.TabIndex = 1;
      this.m_stopButton.Text = "Stop";
      this.m_stopButton.TextImageRelation = TextImageRelation.ImageBeforeText;
      this.m_stopButton.Click += new EventHandler(this.OnStopButton_Click);
      //
      // m_startButton
      //
      this.m_startButton.Enabled = false;
      this.m_startButton.Image = LORRIRIA.MelveNix.PELTARIA.Properties.Resources.start;
      this.m_startButton.Location = new Point(8, 8);
      this.m_startButton.Name = "m_startButton";
      this.m_startButton.Size = new Size(85, 25);
      this.m_startButton.TabIndex = 0;
      this.m_startButton.Text = "Start";
      this.m_startButton.TextImageRelation = TextImageRelation.ImageBeforeText;
      this.m_startButton.Click += new EventHandler(this.OnStartButton_Click);
      //
      // UploadLogDialog
      //
      this.AutoScaleBaseSize = new Size(5, 13);
      this.ClientSize = new Size(592, 371);
      this.Controls.Add(this.m_listViewPanel);
      this.Controls.Add(this.m_buttonPanel);
      this.Controls.Add(this.m_inputPanel);
      this.Controls.Add(this.m_statusPanel);
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.Name = "UploadLogDialog";
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Upload Log";
      this.Load += new EventHandler(this.OnForm_Load);
      this.FormClosed += new FormClosedEventHandler(this.OnForm_Closed);
      this.FormClosing += new FormClosingEventHandler(this.OnForm_Closing);
      this.m_statusPanel.ResumeLayout(false);
      this.m_statusTextPanel.ResumeLayout(false);
      this.m_statusProgressPanel.ResumeLayout(false);
      this.m_inputPanel.ResumeLayout(false);
      this.m_periodCustomPanel.ResumeLayout(false);
      ((ISupportInitialize)(this.m_customUpDown)).EndInit();
      this.m_periodComboPanel.ResumeLayout(false);
      this.m_listViewPanel.ResumeLayout(false);
      this.m_buttonPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    //------------------------------------------------------------------
  }
}
