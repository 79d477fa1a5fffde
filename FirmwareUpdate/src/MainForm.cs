/*
 * Lets the user pick a serial or USB port, a firmware hex file and a transfer setting, then sends
 * the file to the device record by record on a background thread. OnForm_Load loads the
 * configuration, sets the title and restores the last file, and OnForm_Shown fills the port and
 * transfer lists. StartUpdate opens the selected port, runs StartDialog, reads the bootloader
 * version and starts UpdateThread, which uploads each Intel hex record and marshals progress to
 * the UI thread. A one-second timer polls for the thread's end and reports any stored error. The
 * threads share the m_updating flag, the error guarded by m_updateErrorLock and the failure count
 * under m_lock, and UpdateInterface derives every control's enabled state from those flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using LORRIRIA;
using LORRIRIA.SerialPort;


namespace FirmwareUpdate
{
    public partial class MainForm : Form, LORRIRIA.IDebugMessageHandler
    {
        /// <summary>
        /// Name of the value under the per-user application registry key that holds the full path
        /// of the last chosen file. It is read once in OnForm_Load and rewritten on every
        /// SetFileName call.
        /// </summary>
        private const string REGISTRY_KEY_LASTFILE = "LastFile";
        private const int THREAD_SLEEP = 5;  // milliseconds
        /// <summary>
        /// Serves two purposes: the upload loop pauses for THREAD_SLEEP ms after every 10 records,
        /// and StopUpdateThread waits 10 ms for the thread to join.
        /// </summary>
        private const int SLEEP_TIMER = 10;

        /// <summary>
        /// ID is what keeps the selected port across a refresh of the list. Service is recorded in
        /// the configuration only when IsMelveNixPort is true.
        /// </summary>
        private abstract class PortComboBoxItem
        {
            private bool m_isMelveNixPort = false;

            protected PortComboBoxItem(bool isMelveNixPort)
            {
                m_isMelveNixPort = isMelveNixPort;
            }

            #region Methods

            protected abstract string GetID();

            protected abstract string GetService();

            #endregion
            #region Properties

            public string ID
            {
                get
                {
                    return GetID();
                }
            }

            public string Service
            {
                get
                {
                    return GetService();
                }
            }

            public bool IsMelveNixPort
            {
                get
                {
                    return m_isMelveNixPort;
                }
            }

            #endregion
        }

        /// <summary>
        /// Used when the combo box had no PortComboBoxItem selected, so the ID comparison in
        /// PopulatePortComboBox always has an object to call.
        /// </summary>
        private class NullPortComboBoxItem : PortComboBoxItem
        {
            public NullPortComboBoxItem() : base(false)
            { }

            protected override string GetID()
            {
                return string.Empty;
            }

            protected override string GetService()
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// The ID is the plain port name, so a COM port keeps its selection across a refresh as
        /// long as its name stays the same. The combo box shows Description.
        /// </summary>
        private class COMPortComboBoxItem : PortComboBoxItem
        {
            private string m_service = string.Empty;

            public COMPortComboBoxItem(string name, string service, bool isMelveNixPort, string description) : base(isMelveNixPort)
            {
                Name = name;
                m_service = service;
                Description = description;
            }

            #region Methods

            protected override string GetID()
            {
                return Name;
            }

            protected override string GetService()
            {
                return m_service;
            }

            #endregion

            public string Description { get; private set; }
            public string Name { get; private set; }

            public override string ToString()
            {
                return Description;
            }
        }

        /// <summary>
        /// The ID is "USB" plus the location ID as four hex digits; a LocationID of 33 gives
        /// "USB0021". The service name is fixed, and every item built in PopulatePortComboBox is
        /// created with isMelveNixPort set to true.
        /// </summary>
        private class FTDIPortComboBoxItem : PortComboBoxItem
        {
            private readonly string m_service = "ftser2k";

            public FTDIPortComboBoxItem(FTDIPortInfo info, bool isMelveNixPort) : base(isMelveNixPort)
            {
                if (info == null)
                {
                    // Throwing before Info is assigned means Info is never null in GetID or
                    // ToString.
                    throw new ArgumentNullException();
                }
                Info = info;
            }

            #region Methods

            protected override string GetID()
            {
                return string.Format("USB{0:X4}", Info.LocationID);
            }

            protected override string GetService()
            {
                return m_service;
            }
            #endregion

            public FTDIPortInfo Info { get; private set; }

            public override string ToString()
            {
                return string.Format("MelveNix USB Port ({0:X4})", Info.LocationID);
            }
        }

        /// <summary>
        /// Replaced by OpenPort with a new FirmwarePort on each update. The constructor's unopened
        /// instance lets IsOpen checks in the handlers run before any update.
        /// </summary>
        private FirmwarePort m_port = null;

        /// <summary>
        /// True when the last rebuild listed at least one real port. It enables the file and update
        /// buttons and decides whether a PortAdded event refreshes the list on its own.
        /// </summary>
        private bool m_portFound = false;

        /// <summary>
        /// Incremented under m_lock by the update thread each time an update fails.
        /// </summary>
        private uint m_failures = 0;

        private string m_filename = "";
        /// <summary>
        /// Non-null from StartUpdateThread until StopUpdateThread. While it is set,
        /// StartUpdateThread returns without starting a second thread.
        /// </summary>
        private Thread m_updateThread = null;
        private ConfigurationFile m_configFile = null;
        /// <summary>
        /// Set by the cancel path before the thread is stopped, so the generic catch in
        /// UpdateThread reports "Update Aborted" instead of recording an error.
        /// </summary>
        private ThreadSafeFlag m_updateAborted = null;
        /// <summary>
        /// Written on the update thread and read on the UI thread by the timer, always through
        /// m_updateErrorLock.
        /// </summary>
        private Exception m_updateError = null;

        private object m_lock = new object();
        /// <summary>
        /// A fresh source is created for every thread start, so a cancel from an earlier update
        /// does not affect the next one.
        /// </summary>
        private CancellationTokenSource m_updateThreadCancel = new CancellationTokenSource();
        private object m_updateErrorLock = new object();
        private SerialPortsWatcher m_portsWatcher = new SerialPortsWatcher();

        /// <summary>
        /// Set by the update thread while records are being sent. UpdateInterface reads it to lock
        /// out user input, and OnForm_Closing reads it to decide whether to cancel.
        /// </summary>
        private ThreadSafeFlag m_updating = new ThreadSafeFlag(false);
        /// <summary>
        /// Set for the length of StartUpdate, including its modal StartDialog, so a port arrival
        /// during that time only flags the refresh button.
        /// </summary>
        private ThreadSafeFlag m_startingUpdate = new ThreadSafeFlag(false);

        private string m_instructionsPath = null;
        private string m_flashDriveCreatorPath = null;

        private DebugWindow m_debugWindow = null;

        /// <summary>
        /// Both event handlers are attached before m_portsWatcher.Start, so no port change can
        /// arrive unhandled. The first UpdateInterface call disables the file and update buttons,
        /// because no port has been found yet.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            m_port = new FirmwarePort(new MSCOMPort());

            m_configFile = new ConfigurationFile();

            m_updateAborted = new ThreadSafeFlag(false);

            m_instructionsPath = Program.GetLocalFilePath("instructions.pdf");

            // The copy under the MelveNix path is preferred, and the local copy is used only when
            // the first is missing. The Tools menu re-checks the chosen path each time it opens.
            m_flashDriveCreatorPath = Program.GetMelveNixFilePath("Flash Drive Creator\\FlashDriveCreator.exe");
            if (!File.Exists(m_flashDriveCreatorPath))
            {
                m_flashDriveCreatorPath = Program.GetLocalFilePath("FlashDriveCreator.exe");
            }

            m_portsWatcher.PortAdded += OnPortsWatcher_PortAdded;
            m_portsWatcher.PortRemoved += OnPortsWatcher_PortRemoved;
            m_portsWatcher.AllPorts = Program.AllPorts;

            UpdateInterface();

            // Start the port watcher
            m_portsWatcher.Start();
        }

        #region IDebugMessageHandler Members

        /// <summary>
        /// Debug output from the library goes to the debug window, which exists only in debug mode.
        /// </summary>
        void IDebugMessageHandler.Add(string message)
        {
            AddDebugMessage(message);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Watcher events can arrive off the UI thread, so the handler re-invokes itself on the
        /// form's thread before touching controls.
        /// </summary>
        private void OnPortsWatcher_PortAdded(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                this.TryInvoke(new Action<object, EventArgs>(OnPortsWatcher_PortAdded), sender, e);
                return;
            }

            // The list is rebuilt automatically only when no port is listed and no update is
            // starting or running. Otherwise the user is told through the error icon and refreshes
            // by hand, so the selection never changes mid-update.
            if ( (!m_portFound) &&
                 (!m_startingUpdate.IsSet) &&
                 (!m_updating.IsSet) )
            {
                UpdatePorts();
                return;
            }

            m_portsErrorProvider.SetError(m_refreshPortsButton, "There are new ports available.");
        }

        private void OnPortsWatcher_PortRemoved(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                this.TryInvoke(new Action<object, EventArgs>(OnPortsWatcher_PortRemoved), sender, e);
                return;
            }

            // Removals never rebuild the list on their own. The warning stays until the next
            // PopulatePortComboBox clears it.
            m_portsErrorProvider.SetError(m_refreshPortsButton, "Some ports are no longer available.");
        }

        /// <summary>
        /// Returns defaultValue only when reading throws. A missing value gives null from GetValue,
        /// not defaultValue.
        /// </summary>
        private object GetRegistryValueDef(string key, object defaultValue)
        {
            try
            {
                return Application.UserAppDataRegistry.GetValue(key);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        private void SetRegistryValue(string key, object value)
        {
            Application.UserAppDataRegistry.SetValue(key, value);
        }

        private void RegistryLoadLastFile()
        {
            object filename = GetRegistryValueDef(REGISTRY_KEY_LASTFILE, null);
            if (filename != null)
            {
                string lastFile = filename.ToString();
                if (File.Exists(lastFile))
                {
                    SetFileName(lastFile);
                }
                // The dialog's starting folder is taken from the stored path even when that file
                // no longer exists, so browsing starts in the last folder used.
                m_openFileDialog.InitialDirectory = Path.GetDirectoryName(lastFile);
            }
        }

        private void RegistrySaveLastFile()
        {
            SetRegistryValue(REGISTRY_KEY_LASTFILE, m_filename);
        }

        private void ClearUpdateError()
        {
            SetUpdateError(null);
        }

        private Exception GetUpdateError()
        {
            Exception ex = null;
            lock (m_updateErrorLock)
            {
                ex = m_updateError;
            }
            return ex;
        }

        private void SetUpdateError(Exception ex)
        {
            lock (m_updateErrorLock)
            {
                m_updateError = ex;
            }
        }

        /// <summary>
        /// The button is disabled and the abort flag set before the thread is cancelled, so an
        /// exception raised by the interrupted transfer is reported as an abort. StopUpdateThread
        /// turns off the timer, and the thread's own closing invoke re-enables the controls.
        /// </summary>
        private void OnCancelButton_Click(object sender, EventArgs e)
        {
            Cursor old = Cursor;
            try
            {
                Cursor = Cursors.WaitCursor;

                lock (m_lock)
                {
                    m_cancelButton.Enabled = false;
                }
                m_updateAborted.Set();
                StopUpdateThread();
            }
            finally
            {
                Cursor = old;
            }
        }

        /// <summary>
        /// The Exit button marks a normal exit itself. The menu's Close relies on OnForm_Closing,
        /// which does the same only for user-initiated closes.
        /// </summary>
        private void OnExitButton_Click(object sender, EventArgs e)
        {
            Program.NormalExit = true;
            this.Close();
        }

        private void OnFileExitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void OnFileButton_Click(object sender, EventArgs e)
        {
            if (m_openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Guards against a name typed into the dialog that does not exist, leaving the current
            // file unchanged.
            if (!File.Exists(m_openFileDialog.FileName)) return;

            Cursor old = Cursor;
            try
            {
                Cursor = Cursors.WaitCursor;

                SetFileName(m_openFileDialog.FileName);
            }
            finally
            {
                Cursor = old;
            }
        }

        /// <summary>
        /// The port is closed before a running update is cancelled, so the transfer stops at the
        /// port as well as through the token.
        /// </summary>
        private void OnForm_Closing(object sender, FormClosingEventArgs e)
        {
            // If this is a user initiated close
            if (e.CloseReason == CloseReason.UserClosing)
            {
                Program.NormalExit = true;
            }

            ClosePort();

            if (m_updating.IsSet)
            {
                OnCancelButton_Click(this, new EventArgs());
            }
        }

        private void OnForm_Load(object sender, EventArgs e)
        {
            Cursor old = Cursor;
            try
            {
                Cursor = Cursors.WaitCursor;
                // Sizes the client area to the four stacked docked parts. With the designer
                // heights of 24, 92, 70 and 35 that gives 221.
                int height = m_menuStrip.Height
                    + m_settingsPanel.Height
                    + m_progressPanel.Height
                    + m_buttonPanel.Height;
                ClientSize = new Size(ClientSize.Width, height);

                bool useAlternateConfig = false;
                // Asks before using the external configuration file. The default button is No, so
                // pressing Enter keeps the built-in configuration.
                if (m_configFile.ExternalFileExists)
                {
                    StringBuilder msg = new StringBuilder();
                    msg.AppendLine("Use External Configuration File:");
                    msg.AppendLine();
                    msg.AppendFormat("'{0}'{1}",
                        m_configFile.ExternalFileName,
                        Environment.NewLine);
                    msg.AppendLine();
                    msg.AppendLine("If you are unsure, please choose 'No'.");
                    msg.AppendLine();
                    DialogResult r = MessageBox.Show(this, msg.ToString(),
                        "Configuration File",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2);
                    useAlternateConfig = (r == DialogResult.Yes);
                }

                m_configFile.Load(useAlternateConfig);

                Version ver = new Version(Application.ProductVersion);
                string ending = "";
                if (ver.Build == 0)
                {
                    ending = "ALPHA";
                }
                if (ver.Build == 1)
                {
                    ending = "BETA";
                }
                this.Text = string.Format(@"{0} {1}.{2:0#} {3}",
                    m_configFile.Title,
                    ver.Major, ver.Minor,
                    ending);
                m_openFileDialog.InitialDirectory = Application.StartupPath;
                // The registry's last file is applied first, so a file named on the command line
                // that exists replaces it along with the dialog's folder.
                RegistryLoadLastFile();

                if (!string.IsNullOrEmpty(Program.OpenFile))
                {
                    string filename = Program.OpenFile;
                    if (File.Exists(filename))
                    {
                        SetFileName(filename);
                        m_openFileDialog.InitialDirectory = Path.GetDirectoryName(filename);
                    }
                }

            }
            catch (Exception exc)
            {
                // Any failure while loading shows the exception and closes the form. The finally
                // block still closes the splash screen.
                Program.ShowException(exc);
                Close();
            }
            finally
            {
                Cursor = old;

                // Close splash screen
                if (Program.SplashForm != null)
                {
                    Program.SplashForm.Close();
                    Program.SplashForm.Dispose();
                }
            }
        }

        /// <summary>
        /// The debug window is placed just to the right of the form. The port and transfer lists
        /// are filled here, after the form is visible, and Refresh paints it before the port scan
        /// starts.
        /// </summary>
        private void OnForm_Shown(object sender, EventArgs e)
        {
            if (Program.DebugMode)
            {
                m_debugWindow = new DebugWindow();
                m_debugWindow.Top = Location.Y - SystemInformation.SizingBorderWidth;
                m_debugWindow.Left = Location.X + this.Width + SystemInformation.SizingBorderWidth;
                m_debugWindow.Show();
            }
            Refresh();

            UpdatePorts();

            PopulateTransferComboBox();

            UpdateInterface();
        }

        private void OnInstructionsButton_Click(object sender, EventArgs e)
        {
            Program.LaunchFile(m_instructionsPath, false);
        }

        /// <summary>
        /// Changing the selected port closes any port left open, so the next StartUpdate opens the
        /// new choice from scratch.
        /// </summary>
        private void OnPortComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_port.IsOpen)
            {
                ClosePort();
            }
            UpdateInterface();
        }

        private void OnRefreshPortsButton_Click(object sender, EventArgs e)
        {
            Cursor old = Cursor;
            try
            {
                Cursor = Cursors.WaitCursor;
                UpdatePorts();
                UpdateInterface();
            }
            finally
            {
                Cursor = old;
            }
        }
        private void OnToolsFlashDriveCreatorMenuItem_Click(object sender, EventArgs e)
        {
            Program.LaunchFile(m_flashDriveCreatorPath, false);
        }

        /// <summary>
        /// The file's existence is checked each time the menu opens, so a creator installed while
        /// the program runs becomes available.
        /// </summary>
        private void OnToolsMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (File.Exists(m_flashDriveCreatorPath))
            {
                m_toolsFlashDriveCreatorMenuItem.Enabled = true;
            }
            else
            {
                m_toolsFlashDriveCreatorMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Runs every 1000 ms while enabled and does nothing until the update thread has ended. It
        /// then clears the thread, shows any stored error with advice, and refreshes the controls.
        /// </summary>
        private void OnUpdateTimer_Tick(object sender, EventArgs args)
        {
            if (m_updateThread == null) return;

            if (m_updateThread.IsAlive) return;

            StopUpdateThread();

            Exception ex = GetUpdateError();
            ClearUpdateError();
            if (ex != null)
            {
                string msg = ex.Message;
                msg += Environment.NewLine;
                msg += Environment.NewLine;
                msg += "Please make sure all BMS connections and any ProtoCessors are " +
                    "disconnected or removed.  See instructions for futher details.";
                UpdateErrorDialog.ShowDialog(this, msg);
            }

            UpdateInterface();
        }

        private void OnUpdateButton_Click(object sender, EventArgs e)
        {
            StartUpdate();
        }

        /// <summary>
        /// Runs on the background thread and talks to the UI only through TryInvoke. Every outcome,
        /// whether completed, cancelled, aborted or failed, ends with a message, a reset progress
        /// bar, the m_updating flag cleared and a UI refresh.
        /// </summary>
        private void UpdateThread(CancellationToken token)
        {
            string productId = m_configFile.ProductID.ToUpper();

            Action<string, int> progressAction = new Action<string, int>(UpdateProgress);
            Action interfaceAction = new Action(this.UpdateInterface);

            string message = string.Empty;
            int percentComplete = 0;

            try
            {
                m_updating.Set();
                this.TryInvoke(interfaceAction);

                // The settings for extended address 0 apply until the file contains an
                // ExtendedLinearAddress record. Their RecordDataLength sets how much data each
                // record read from the file carries.
                IntelHexFile file = new IntelHexFile32(m_filename);
                IntelHexRecord record = (IntelHexRecord)file.Read();
                ConfigurationFile.ExtendedAddressSettings settings = m_configFile.GetExtendedAddressSettings(0);
                file.RecordDataLength = settings.RecordDataLength;
                InvokeHelper.TryInvoke(this, progressAction, new object[] { "", 0 });
                DateTime start = DateTime.Now;
                int sleepTimer = SLEEP_TIMER;

                while (record != null)
                {
                    // Cancellation is checked once before each record is sent, so a record already
                    // in UploadRecord is not interrupted by the token.
                    token.ThrowIfCancellationRequested();

                    TimeSpan elapsed = DateTime.Now - start;
                    message = string.Format("Sent {0} of {1} bytes ({2} min, {3} sec)",
                        file.Position, file.Length,
                        elapsed.Minutes,
                        elapsed.Seconds);
                    // Percentage of the file position through its length, rounded. With 512 of
                    // 2048 bytes sent, 100.0 * 0.25 gives 25.
                    percentComplete = (int)Math.Round(100.0 * (1.0 * file.Position / file.Length));
                    InvokeHelper.TryInvoke(this, progressAction, new object[] { message, percentComplete });

                    m_port.UploadRecord(record, settings);

                    // After an ExtendedLinearAddress record is sent, the settings for its upper
                    // base address are loaded. Later records then use that segment's data length
                    // and settings.
                    switch (record.Fields.RecordType)
                    {
                        case IntelHexRecord.RecordType.ExtendedLinearAddress:
                            settings = m_configFile.GetExtendedAddressSettings(record.Fields.UpperLinearBaseAddress);
                            file.RecordDataLength = settings.RecordDataLength;
                            break;
                    }

                    // The countdown starts at 10 and pauses 5 ms after every tenth record, for
                    // example after records 10, 20 and 30.
                    sleepTimer--;
                    if (sleepTimer <= 0)
                    {
                        sleepTimer = SLEEP_TIMER;
                        Thread.Sleep(THREAD_SLEEP);
                    }
                    record = (IntelHexRecord)file.Read();
                }

                TimeSpan duration = DateTime.Now - start;
                message = string.Format("Update Completed ({0} min, {1} sec)",
                    duration.Minutes,
                    duration.Seconds);
                file.Close();
                // The port is closed here only on success. The other paths leave it to ClosePort
                // at the next update or when the form closes.
                m_port.Close();
            }
            catch (OperationCanceledException)
            {
                message = "Update Cancelled";
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
                message = "Update Aborted";
            }
            catch (FirmwarePortException e)
            {
                string msg = "Update Failed: " + e.Message;
                SetUpdateError(new Exception(msg, e));
                message = msg;
                lock (m_lock)
                {
                    m_failures++;
                }
            }
            catch (Exception e)
            {
                // Once the abort flag is set, any other exception is taken as the result of the
                // cancellation and no error is stored.
                if (m_updateAborted.IsSet)
                {
                    message = "Update Aborted";
                }
                else 
                {
                    string msg = "";
                    msg = "Update Failed: " + e.Message;
                    SetUpdateError(new Exception(msg, e));
                    message = msg;
                    lock (m_lock)
                    {
                        m_failures++;
                    }
                }
            }

            // The progress bar is set back to zero after every outcome, and only the message shows
            // the result.
            this.TryInvoke(progressAction, message, 0);

            // Cleared before the final invoke so UpdateInterface sees the update as finished and
            // re-enables the controls.
            m_updating.Clear();

            this.TryInvoke(interfaceAction);
        }

        /// <summary>
        /// The thread is a background thread, so it does not keep the process alive after the form
        /// closes. The timer is enabled last so it polls for the thread's end.
        /// </summary>
        private void StartUpdateThread()
        {
            if (m_updateThread != null) return;

            m_updateThreadCancel = new CancellationTokenSource();
            m_updateThread = new Thread(() => UpdateThread(m_updateThreadCancel.Token));
            m_updateThread.Priority = ThreadPriority.AboveNormal;
            m_updateThread.IsBackground = true;
            m_updateThread.Name = "MainForm.UpdateThread";
            m_updateThread.Start();
            m_updateTimer.Enabled = true;
        }

        /// <summary>
        /// Waits at most 10 ms for a running thread and then drops the reference even if it is
        /// still alive, which lets a new update start later.
        /// </summary>
        private void StopUpdateThread()
        {
            m_updateTimer.Enabled = false;

            if (m_updateThread == null) return;

            if (m_updateThread.IsAlive)
            {
                m_updateThreadCancel.Cancel();
                m_updateThread.Join(SLEEP_TIMER);
            }

            m_updateThread = null;
        }

        /// <summary>
        /// Builds a new FirmwarePort for the selected item and opens it. It returns false for the
        /// "(No Ports Found)" placeholder or any other unknown item, and also when opening throws,
        /// in which case the error is shown and the port list rebuilt.
        /// </summary>
        private bool OpenPort()
        {
            try
            {
                PortComboBoxItem item = m_portComboBox.SelectedItem as PortComboBoxItem;
                if (item == null)
                {
                    return false;
                }
                else
                {
                    if (item.IsMelveNixPort)
                    {
                        // The service name is stored on the configuration before the COM settings
                        // are read from it.
                        m_configFile.PortServiceName = item.Service;
                    }
                    else
                    {
                        // All ports not recognised as MelveNix share the one service name "other".
                        m_configFile.PortServiceName = "other";
                    }

                    ConfigurationFile.ComSettings settings = m_configFile.GetComSettings();
                    
                    if (item is COMPortComboBoxItem)
                    {
                        COMPortComboBoxItem comItem = item as COMPortComboBoxItem;
                        MSCOMPort port = new MSCOMPort();
                        port.PortName = comItem.Name;
                        m_port = new FirmwarePort(port);
                    }
                    else if (item is FTDIPortComboBoxItem)
                    {
                        FTDIPortComboBoxItem ftdiItem = item as FTDIPortComboBoxItem;

                        FTDIPort port = new FTDIPort(FTDIPort.OpenMode.LocationID);
                        port.LocationID = ftdiItem.Info.LocationID;
                        m_port = new FirmwarePort(port);
                    }
                    else
                    {
                        return false;
                    }

                    m_port.Settings.BaudRate = settings.BaudRate;
                    m_port.Settings.DataBits = settings.DataBits;
                    m_port.Settings.StopBits = settings.StopBits;
                    m_port.Settings.Parity = settings.Parity;
                    // Parity checking stays off while the port is opened and during StartDialog.
                    // StartUpdate turns it on after the bootloader version has been read.
                    m_port.CheckParity = false;

                    m_port.Open();

                    return true;
                }
            }
            catch (Exception exc)
            {
                string message = string.Format("Unable to open port.\n");
                Program.ShowException(new Exception(message, exc));
                UpdatePorts();
            }

            return false;
        }

        /// <summary>
        /// Errors while closing are swallowed so closing can run from handlers and the form's
        /// closing path without interrupting them. DoEvents then lets pending window messages run.
        /// </summary>
        private void ClosePort()
        {
            if (m_port == null) return;

            if (m_port.IsOpen)
            {
                try
                {
                    m_port.Close();
                }
                catch
                {
                }
            }

            Application.DoEvents();
        }

        /// <summary>
        /// Rebuilding clears any "ports changed" warning. COM ports come first, then USB devices.
        /// The selection goes to the first item matching the previous ID or, failing that, the
        /// first MelveNix port, whichever comes first. If neither exists, index 0 is used.
        /// </summary>
        private void PopulatePortComboBox()
        {
            m_portsErrorProvider.SetError(m_refreshPortsButton, null);
            using (new AutoWaitCursor(this))
            {
            
            Refresh();
            int index = -1;
            List<string> names = new List<string>();

            // The previous item is captured before the list is cleared, since clearing drops the
            // selection.
            PortComboBoxItem oldItem = m_portComboBox.SelectedItem as PortComboBoxItem;
            if (oldItem == null)
            {
                oldItem = new NullPortComboBoxItem();
            }
            m_portComboBox.Items.Clear();
            m_portComboBox.BeginUpdate();
            m_portComboBox.DisplayMember = "Description";
            m_portComboBox.ValueMember = "Name";

            if (Program.COMPorts)
            {
                // Only ports that FirmwarePort reports as available are considered. Non-MelveNix
                // ports are shown only when Program.AllPorts is set, and MelveNix ports get their
                // friendly name from the MelveNix helper.
                SerialPortList list = new SerialPortList();
                foreach (SerialPortList.Info p in list)
                {
                    // can we open the port
                    if (FirmwarePort.IsPortAvailable(p.PortName))
                    {
                        bool isMelveNix = LORRIRIA.MelveNix.MelveNixDevice.IsMelveNixUsbService(p.FriendlyName, p.Service, p.HardwareID);
                        bool show = (isMelveNix || Program.AllPorts);
                        if (show)
                        {
                            string description = p.FriendlyName;
                            if (isMelveNix)
                            {
                                description = LORRIRIA.MelveNix.MelveNixDevice.GetMelveNixUsbPortFriendlyName(p.FriendlyName);
                            }

                            COMPortComboBoxItem item = new COMPortComboBoxItem(p.PortName, p.Service, isMelveNix, description);
                            int i = m_portComboBox.Items.Add(item);
                            names.Add(p.PortName);
                            if (index == -1)
                            {
                                if (item.ID == oldItem.ID)
                                {
                                    index = i;
                                }
                                else if (isMelveNix)
                                {
                                    index = i;
                                }
                            }
                        }
                    }
                }
            }

            if (Program.USBPorts)
            {
                var ports = FTDIPort.GetAvailablePorts();
                foreach (var p in ports)
                {
                    // A USB device already shown under its COM port name is skipped, so the same
                    // hardware is never listed twice.
                    if (names.Contains(p.COMPortName))
                    {
                        continue;
                    }

                    // Only devices with exactly this vendor and product ID pair are listed.
                    if ((p.VID != 0x1CEA) || (p.PID != 0x0010))
                    {
                        continue;
                    }

                    {
                        FTDIPortComboBoxItem item = new FTDIPortComboBoxItem(p, true);
                        int i = m_portComboBox.Items.Add(item);
                        // The first USB item takes the selection whenever no COM item has, whether
                        // or not its ID matches the old one.
                        if (index == -1)
                        {
                            if (item.ID == oldItem.ID)
                            {
                                index = i;
                            }
                            else
                            {
                                index = i;
                            }
                        }
                    }
                }
            }

            int count = m_portComboBox.Items.Count;
            if (count > 0)
            {
                m_portFound = true;
            }
            else
            {
                m_portFound = false;
                // The placeholder is a plain string, so OpenPort's cast gives null and it returns
                // false. m_portFound stays false, which keeps the file and update buttons
                // disabled.
                m_portComboBox.Items.Add("(No Ports Found)");
                count++;
            }

            // Selects index 0 when neither a matching nor a MelveNix item was found. Count is at
            // least 1 here, because the placeholder is added when the list is empty.
            if ( (count > 0) &&
                 (index < 0) )
            {
                index = 0;
            }

            m_portComboBox.SelectedIndex = index;
            m_portComboBox.EndUpdate();
            

            }
            this.Refresh();
        }

        /// <summary>
        /// The first name is selected. An empty list leaves no selection, so StartUpdate stores
        /// null as the transfer settings name.
        /// </summary>
        private void PopulateTransferComboBox()
        {
            List<string> items = m_configFile.GetTransferSettingsNames();
            m_transferComboBox.Items.Clear();
            foreach (string item in items)
            {
                m_transferComboBox.Items.Add(item);
            }

            if (m_transferComboBox.Items.Count > 0)
            {
                m_transferComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The path is saved to the registry right away, so it is restored on the next start even
        /// if no update runs.
        /// </summary>
        private void SetFileName(string filename)
        {
            m_filename = filename;
            m_fileNameLabel.Text = Path.GetFileName(m_filename);
            RegistrySaveLastFile();
            UpdateInterface();
        }

        /// <summary>
        /// m_startingUpdate is set for the whole sequence, including the modal StartDialog, and the
        /// finally block clears it on every path. If the dialog does not return OK, the port is
        /// closed and nothing else changes.
        /// </summary>
        private void StartUpdate()
        {
            try
            {
                m_startingUpdate.Set();

                ClosePort();

                if (!OpenPort()) return;

                // Place port into update mode
                StartDialog dialog = new StartDialog(m_port);
                DialogResult result = dialog.ShowDialog(this);
                dialog.Dispose();
                dialog = null;

                // Has port be placed into update mode?
                if (result == DialogResult.OK)
                {
                    m_progressLabel.Text = "Starting Update...";
                    m_updateAborted.Clear();
                    ClearUpdateError();
                    UpdateInterface();
                    Refresh();

                    // Get bootloader version
                    byte version = m_port.GetBootloaderVersion(3, 500);
                    m_configFile.TransferSettingsName = m_transferComboBox.SelectedItem as string;
                    m_configFile.BootloaderVersion = version;
                    m_port.BootloaderVersion = version;

                    // Need to cool down before sending commands/data
                    m_port.Delay(1000);

                    // Show bootloader version
                    if (version > 0)
                    {
                        m_bootloaderLabel.Text = string.Format("Bootloader Version {0} Detected", version);
                    }
                    else
                    {
                        m_bootloaderLabel.Text = string.Empty;
                    }

                    // Enable parity checking
                    m_port.CheckParity = true;

                    StartUpdateThread();
                }
                else
                {
                    ClosePort();
                }
            }
            catch (Exception e)
            {
                StopUpdateThread();
                UpdateInterface();
                Program.ShowException(e);
                UpdatePorts();
            }
            finally
            {
                m_startingUpdate.Clear();
            }
        }

        /// <summary>
        /// Enabled state is derived only from m_updating, m_portFound, the file paths and Program
        /// settings, so it is safe to call after any change. For example, with no update running,
        /// an existing file and a found port, Update is enabled and Cancel is disabled.
        /// </summary>
        private void UpdateInterface()
        {
            bool showProgress;
            lock (m_lock)
            {
                showProgress = m_updating.IsSet;

                // If the update is active, then trying to close the
                // port in the background could cause the thread to 
                // hang, so we don't want to allow user input at this
                // time.
                m_menuStrip.Enabled = !showProgress;
                m_portComboBox.Enabled = !showProgress;
                if (showProgress)
                {
                    m_refreshPortsButton.BackColor = Color.Transparent;
                }
                m_refreshPortsButton.Enabled = !showProgress;
                m_fileButton.Enabled = (!showProgress) && (m_portFound);
                m_transferLabel.Visible = Program.ShowTransfer;
                m_transferComboBox.Visible = Program.ShowTransfer;
                m_transferComboBox.Enabled = !showProgress;
                m_instructionsButton.Enabled = File.Exists(m_instructionsPath);
                m_updateButton.Enabled = (!showProgress) && (File.Exists(m_filename)) && (m_portFound);
                m_cancelButton.Enabled = showProgress;
                m_exitButton.Enabled = !showProgress;
            }
        }

        private void UpdatePorts()
        {
            PopulatePortComboBox();
        }

        /// <summary>
        /// Clamps the value to the bar's range before assigning it, since ProgressBar rejects
        /// values outside it. With the designer's default range of 0 to 100, 120 becomes 100.
        /// </summary>
        private void UpdateProgress(string message, int percentComplete)
        {
            m_progressLabel.Text = message;
            if (percentComplete < m_progressBar.Minimum)
            {
                percentComplete = m_progressBar.Minimum;
            }
            if (percentComplete > m_progressBar.Maximum)
            {
                percentComplete = m_progressBar.Maximum;
            }
            m_progressBar.Value = percentComplete;
        }

        /// <summary>
        /// Messages are dropped unless debug mode created the window in OnForm_Shown.
        /// </summary>
        public void AddDebugMessage(string message)
        {
            if (m_debugWindow != null)
            {
                m_debugWindow.AddMessage(message);
            }
        }
        #endregion
    }
}
