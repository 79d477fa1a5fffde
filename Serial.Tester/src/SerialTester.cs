/*
 * Displays what arrives on a serial port (received data, errors, pin changes and user marks) as
 * time-stamped lines in an owner-drawn list, and can also write them to a text capture file.
 * OpenPort applies the tool-strip settings, starts a high-priority receive thread and a UI timer.
 * The port's DataReceived handler only signals an event that wakes that thread. The thread reads
 * the bytes itself and groups them into frames by silence, length or line terminator. The receive
 * thread, the error and pin-change handlers and the Mark button all put SerialEvent objects on one
 * shared queue, and only the UI timer tick drains it into the list and capture file before
 * refreshing the line indicators. ClosePort stops the thread and timers before closing the port.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using System.Text;
using System.IO.Ports;
using System.ComponentModel;        // for Description attributes on enums
using System.Drawing;                       // for fonts and colors
using System.IO;

using LORRIRIA;
using CommTest;
using ComboBoxTool = CommTest.ComboBoxTool;

namespace Serial.Tester
{
    /// <summary>
    /// Derives from TesterControl, which supplies ProgramSettings, OnProgramSettingsChanged,
    /// ShutDown and MainMenuStrip, all overridden near the end. ShutDown stops any capture and
    /// closes the port, which also ends the receive thread.
    /// </summary>
    public class SerialTester : TesterControl
    {
        #region Constants
        /// <summary>
        /// OnTimer_Tick trims the list in batches of RemoveListBoxItems rather than one item at a
        /// time, so removals stay rare. RemoveListBoxItems must stay no larger than MaxListBoxItems
        /// + 1, or RemoveAt(0) would run past the end of the list.
        /// </summary>
        private const int MaxListBoxItems = 500;
        private const int RemoveListBoxItems = 50;
        /// <summary>
        /// Largest number of bytes in one RX frame. In a longer burst, the bytes past this count
        /// stay in the port and start the next frame on the following pass.
        /// </summary>
        private const int MaxFrameLength = 1024;
        /// <summary>
        /// Default silence, in milliseconds, that ends an RX frame. It seeds m_frameTimer, and the
        /// constructor writes it into the up-down control in place of the designer's initial value.
        /// </summary>
        private const int DefaultRxTimer = 25;
        private const DataFormat DefaultDataFormat = DataFormat.Hex;
        private const LineTerminator DefaultLineTerminator = LineTerminator.None;
        #endregion
        #region Configuration Enums
        /// <summary>
        /// Keys for the port settings kept in ProgramSettings. LoadProgramSettings and
        /// SaveProgramSettings use the same five keys, so a key added here must be handled in both.
        /// </summary>
        private enum ProgramSetting
        {
            PortName,
            BaudRate,
            DataBits,
            Parity,
            StopBits,
        }

        /// <summary>
        /// Each value is the baud rate itself. The combo box shows the numbers, and OpenPort
        /// assigns the selected value to the port's BaudRate.
        /// </summary>
        private enum BaudRate
        {
            BR1200 = 1200,
            BR2400 = 2400,
            BR4800 = 4800,
            BR9600 = 9600,
            BR19200 = 19200,
            BR38400 = 38400,
            BR57600 = 57600,
            BR76800 = 76800,
            BR115200 = 115200,
        }

        /// <summary>
        /// Each value is the number of data bits, which OpenPort assigns to the port's DataBits.
        /// </summary>
        private enum DataBits
        {
            DB5 = 5,
            DB6 = 6,
            DB7 = 7,
            DB8 = 8,
        }

        /// <summary>
        /// OpenPort sends the numeric values to the port, not the declaration order. Reordering
        /// these members changes nothing, but renumbering them would change the parity that is set.
        /// </summary>
        private enum Parity
        {
            None = 0,
            Even = 2,
            Odd = 1,
            Mark = 3,
            Space = 4,
        }

        /// <summary>
        /// The combo box shows each member by its Description text, so the user sees 0, 1, 1.5 and
        /// 2 rather than member names.
        /// </summary>
        private enum StopBits
        {
            [Description("0")]None = 0,
            [Description("1")]One = 1,
            /// <summary>
            /// The value is 3, not a number of bits, because it must match the library's StopBits
            /// value for 1.5.
            /// </summary>
            [Description("1.5")]OnePointFive = 3,
            [Description("2")]Two = 2,
        }

        /// <summary>
        /// Chooses how RxThread renders each received byte. Ascii also enables the line terminator
        /// selector in UpdateInterface.
        /// </summary>
        private enum DataFormat
        {
            Hex, Decimal, Ascii
        }

        /// <summary>
        /// The byte sequence that can end an ASCII frame before the length or silence limit is
        /// reached. None leaves only those two limits.
        /// </summary>
        private enum LineTerminator
        {
            None, CR, LF, CRLF
        }
        #endregion
        #region Serial Event
        /// <summary>
        /// One line of the log: its kind, display text, timestamp and, for RX frames, the silence
        /// before it. Objects are created on any thread, passed through m_eventQueue, and then
        /// added to the list box as they are. The list's drawing code and Copy format them from
        /// these fields.
        /// </summary>
        private class SerialEvent
        {
            #region Public Load Methods
            /// <summary>
            /// Picks the text colour in OnListBox_DrawItem and decides whether OnTimer_Tick looks
            /// at PinChange.
            /// </summary>
            public SerialEventType EventType;
            /// <summary>
            /// Stays None unless the pin-change constructor sets it, so the pin switch in
            /// OnTimer_Tick matches no case for other events.
            /// </summary>
            public SerialPinChange PinChange = SerialPinChange.None;
            public string Text;
            /// <summary>
            /// The first two constructors stamp DateTime.Now. The third takes the time from its
            /// caller, so an RX frame keeps its start time instead of the time it was queued.
            /// </summary>
            public DateTime TimeStamp;
            /// <summary>
            /// Seconds of silence before an RX frame. Other events leave it at 0, so Format prints
            /// [0.000] for them.
            /// </summary>
            public double RxFrameSecs;

            /// <summary>
            /// Used by the pin-change handler. The event type is always PinChange, and the time is
            /// taken when the handler runs.
            /// </summary>
            public SerialEvent( SerialPinChange pinChange, string text )
            {
                this.EventType = SerialEventType.PinChange;
                this.Text = text;
                this.PinChange = pinChange;
                this.TimeStamp = DateTime.Now;
            }

            /// <summary>
            /// Used for errors. The current time becomes the timestamp.
            /// </summary>
            public SerialEvent( SerialEventType eventType, string text )
            {
                this.EventType = eventType;
                this.Text = text;
                this.TimeStamp = DateTime.Now;
            }

            /// <summary>
            /// The optional rxFrameSecs of 0.0 lets Mark events use this constructor with only a
            /// timestamp.
            /// </summary>
            public SerialEvent( SerialEventType eventType, string text, DateTime timeStamp, double rxFrameSecs = 0.0 )
            {
                this.EventType = eventType;
                this.Text = text;
                this.TimeStamp = timeStamp;
                // Only RX frames keep a gap duration; all other events show 0.000.
                if( eventType == SerialEventType.RxData )
                {
                   RxFrameSecs = rxFrameSecs;
                }
            }

            /// <summary>
            /// Returns the text without a timestamp. Drawing and Copy call Format instead, so this
            /// is only what other code gets when it turns the object into a string.
            /// </summary>
            public override string ToString()
            {
                return this.Text;
            }
            #endregion
        }
        #endregion
        #region Serial Wire Enumerations

        /// <summary>
        /// OnListBox_DrawItem recolours TxData green, PinChange blue and Error red. RxData and Mark
        /// keep the list's normal text colour.
        /// </summary>
        private enum SerialEventType
        {
            RxData,
            TxData,
            Error,
            PinChange,
            Mark
        }

        /// <summary>
        /// EnumTool.GetDescription looks up each member's Description, which becomes the text after
        /// "Error: " in the log line.
        /// </summary>
        private enum SerialError
        {
            [Description( "RX Frame" )]
            RxFrame = 0x8,
            [Description( "RX Character Overrun" )]
            RxOverrun = 0x2,
            [Description( "RX Buffer Overflow" )]
            RxBufferOverflow = 0x1,
            [Description( "RX Parity" )]
            RxParity = 0x4,
            [Description( "TX Buffer Full" )]
            TxBufferFull = 0x100,
        }

        /// <summary>
        /// Values mirror the library's pin-change flags so the event value can be cast directly.
        /// ToString of a cast value that matches no member gives the number instead of a name.
        /// </summary>
        private enum SerialPinChange
        {
            /// <summary>
            /// None uses int.MaxValue so it can never match a real pin-change flag.
            /// </summary>
            None = int.MaxValue,
            Break = 0x40,
            DCD = 0x20,
            CTS = 0x8,
            DSR = 0x10,
            RI = 0x100
        }
        #endregion
        #region Member Variables

        /// <summary>
        /// Shared between the serial-port threads, the receive thread and the UI timer; all display
        /// work happens in the timer on the UI thread.
        /// </summary>
        private ThreadSafeQueue<SerialEvent> m_eventQueue = new ThreadSafeQueue<SerialEvent>( 10 );
        /// <summary>
        /// DataReceived sets it and RxThread waits on it and resets it. It starts unsignalled, so
        /// the thread's first wait runs its full timeout unless data arrives first.
        /// </summary>
        private ManualResetEvent m_rxDataEvent = new ManualResetEvent( false );

        /// <summary>
        /// Non-null only between StartRxThread and StopRxThread. Both methods check it before doing
        /// anything.
        /// </summary>
        private Thread m_rxThread = null;
        /// <summary>
        /// Guards the format, terminator and frame timeout that the UI writes and the receive
        /// thread reads.
        /// </summary>
        private object m_rxLock = new object();

        private DataFormat m_rxDataFormat = DataFormat.Hex;
        private LineTerminator m_rxTerminator = LineTerminator.None;
        /// <summary>
        /// Milliseconds of silence that end a frame. The up-down control limits it to 1 through
        /// 10000.
        /// </summary>
        private int m_frameTimer = SerialTester.DefaultRxTimer;
        /// <summary>
        /// Measure the time since the last RI pulse and since the last break, so the tick can clear
        /// those indicators after a second. OpenPort starts them and ClosePort stops them.
        /// </summary>
        private StopWatchTimer m_riTimer = new StopWatchTimer();
        private StopWatchTimer m_breakTimer = new StopWatchTimer();
        #endregion
        private Panel m_dataPanel;
        private ToolStrip m_portSettingsToolStrip;
        private ToolStripLabel m_portTSLabel;
        private ToolStripComboBox m_portNameTSComboBox;
        private ToolStripButton m_refreshPortsTSButton;
        private ToolStripLabel m_baudRateTSLabel;
        private ToolStripComboBox m_baudRateTSComboBox;
        private ToolStripLabel m_dataBitsTSLabel;
        private ToolStripLabel m_parityTSLabel;
        private ToolStripComboBox m_parityTSComboBox;
        private ToolStripLabel m_stopBitsTSLabel;
        private ToolStripComboBox m_stopBitsTSComboBox;
        /// <summary>
        /// The port and the timer are created in InitializeComponent with the components container,
        /// so Dispose releases them along with it.
        /// </summary>
        private System.IO.Ports.SerialPort m_serialPort;
        /// <summary>
        /// A UI-thread timer whose tick drains the event queue. InitializeComponent sets no
        /// interval, so it runs at the Windows Forms default of 100 ms.
        /// </summary>
        private System.Windows.Forms.Timer m_timer;
        /// <summary>
        /// Owner-drawn with a fixed item height. Its items are SerialEvent objects, not strings,
        /// and each is drawn through Format.
        /// </summary>
        private System.Windows.Forms.ListBox m_listBox;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip m_mainMenu;
        private Panel m_communicationsPanel;
        private GroupBox m_rxGroupBox;
        private ComboBox m_rxDataFormatComboBox;
        private Label m_rxDataFormatLabel;
        private Label m_rxTimerLabel;
        private NumericUpDown m_frameTimerUpDown;
        private Label m_rxTimerUnitsLabel;
        private Panel panel1;
        private Label m_pinDivider1Label;
        private RadioButton m_ctsRadioButton;
        private RadioButton m_rtsRadioButton;
        private RadioButton m_breakRadioButton;
        private Label m_pinDivider3Label;
        private RadioButton m_dcdRadioButton;
        private RadioButton m_riRadioButton;
        private Label m_pinDivider2Label;
        private RadioButton m_dsrRadioButton;
        private RadioButton m_dtrRadioButton;
        private ToolStripComboBox m_dataBitsTSComboBox;
        private ToolStripSeparator m_tsSeperator;
        private ToolStripButton m_openTSButton;
        private ToolStripButton m_closeTSButton;
        private ContextMenuStrip m_listBoxContextMenu;
        private ToolStripMenuItem m_clearTSMenuItem;
        private Button m_stopCaptureButton;
        private Button m_startCaptureButton;
        private Button m_clearButton;
        private SaveFileDialog m_saveFileDialog;
        private ToolStripMenuItem m_toolsTSMenuItem;
        private ToolStripMenuItem m_toolsSerialPortsTSMenuItem;
        private Button m_markButton;
        /// <summary>
        /// Open only while m_capturing is true. StartCapture creates it and StopCapture closes it
        /// and sets it to null.
        /// </summary>
        private StreamWriter m_captureWriter;
        private Button m_copyButton;
        private ComboBox m_rxTerminatorComboBox;
        private Label m_rxTerminatorLabel;
        private CheckBox m_pauseCheckBox;
        /// <summary>
        /// Set each time Open is clicked and read only by ElapsedTime.
        /// </summary>
        private DateTime m_startTime;
        /// <summary>
        /// Only UI-thread code reads or writes this flag: the capture methods and the timer tick.
        /// </summary>
        private bool m_capturing;
        /// <summary>
        /// Volatile because the UI sets it and the timer reads it, without a lock.
        /// </summary>
        private volatile bool m_pause;

        #region Constructors

        /// <summary>
        /// Builds the controls, lists the ports, fills each setting combo with its values and a
        /// default, and then sets the enabled states for a closed port.
        /// </summary>
        public SerialTester()
        {
            this.InitializeComponent();

            // The capture dialog opens in the user's Personal (Documents) folder.
            m_saveFileDialog.InitialDirectory = Environment.GetFolderPath( Environment.SpecialFolder.Personal );

            // Ports are listed before UpdateInterface runs, because whether Open is enabled
            // depends on a port being selected.
            this.PopulatePortComboBox();

            // Configure the Port Settings Combo Boxes.
            EnumComboBoxTool.Populate(
                m_baudRateTSComboBox, typeof(BaudRate),
                EnumTextSource.IntegerValue, BaudRate.BR19200 );
            EnumComboBoxTool.Populate(
                m_dataBitsTSComboBox, typeof( DataBits ),
                EnumTextSource.IntegerValue, DataBits.DB8 );
            EnumComboBoxTool.Populate(
                /* combo box */ m_parityTSComboBox, typeof( Parity ),
                /* data source */ EnumTextSource.Name, /* default value */ Parity.None );
            EnumComboBoxTool.Populate(
                m_stopBitsTSComboBox, typeof( StopBits ),
                EnumTextSource.Description, StopBits.One );
            EnumComboBoxTool.Populate(
                m_rxDataFormatComboBox, typeof( DataFormat ),
                EnumTextSource.Name, DataFormat.Hex );
            EnumComboBoxTool.Populate(
                m_rxTerminatorComboBox, typeof( LineTerminator ),
                EnumTextSource.Name, LineTerminator.None );

            // This value differs from the designer's initial value, so setting it raises
            // ValueChanged, and that handler stores it in m_frameTimer.
            m_frameTimerUpDown.Value = DefaultRxTimer;

            this.UpdateInterface();
        }

        /// <summary>
        /// Rebuilds the port list from the names the system reports, showing the wait cursor while
        /// it works.
        /// </summary>
        private void PopulatePortComboBox()
        {
            using( new AutoWaitCursor( this ) )
            {
                ToolStripComboBox comboBox = m_portNameTSComboBox;
                // BeginUpdate and EndUpdate keep the combo box from redrawing while its items are
                // replaced.
                comboBox.BeginUpdate();

                // The data source is cleared before Items.Clear, since items of a bound combo box
                // cannot be cleared directly.
                comboBox.ComboBox.DataSource = null;
                comboBox.Items.Clear();
                // DropDownList allows only names from the list; nothing can be typed in.
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                // Sorted must be off before DataSource is set, because Windows Forms does not
                // allow sorting a bound combo box. The list is sorted beforehand instead.
                comboBox.Sorted = false;

                // Port names are wrapped and sorted as PortNameNumber objects; the first entry is
                // selected when any exist, otherwise none is selected, which disables Open.
                string[] names = System.IO.Ports.SerialPort.GetPortNames();
                ArrayList list = new ArrayList( names.Length );
                foreach( string name in names )
                {
                    list.Add( new PortNameNumber( name ) );
                }
                // ArrayList.Sort relies on PortNameNumber comparing itself to other instances.
                // Without that comparison, Sort would throw.
                list.Sort();
                comboBox.ComboBox.DataSource = list;

                if( comboBox.Items.Count > 0 )
                {
                    comboBox.SelectedIndex = 0;
                }
                comboBox.EndUpdate();
            }
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Recomputes the enabled state of the setting, receive, capture and mark controls. It
        /// reads the port's open state, the port selection, the receive format and the capture
        /// flag, and it is called after each of them changes.
        /// </summary>
        private void UpdateInterface()
        {
            // Port settings can be edited only while the port is closed; receive, capture and mark
            // controls work only while it is open.
            bool enabled = m_serialPort.IsOpen;          // track enable status of logging UI components
            // SelectedIndex is -1 when the list is empty or nothing is selected.
            bool haveValidPort = m_portNameTSComboBox.SelectedIndex >= 0;

            // configure
            m_portNameTSComboBox.Enabled = haveValidPort && !enabled;
            m_baudRateTSComboBox.Enabled = !enabled;
            m_dataBitsTSComboBox.Enabled = !enabled;
            m_parityTSComboBox.Enabled = !enabled;
            m_stopBitsTSComboBox.Enabled = !enabled;
            m_openTSButton.Enabled = haveValidPort && !enabled;
            m_closeTSButton.Enabled = enabled;

            m_rxDataFormatComboBox.Enabled = enabled;
            m_frameTimerUpDown.Enabled = enabled;
            // A line terminator only matters for ASCII frames, so its selector is enabled only in
            // that format.
            m_rxTerminatorComboBox.Enabled =
                (enabled && (m_rxDataFormat == DataFormat.Ascii));

            // While the port is open, exactly one of Start Capture and Stop Capture is enabled. A
            // capture outlives a port close, though; only StopCapture or ShutDown ends it.
            m_startCaptureButton.Enabled = enabled && !m_capturing;
            m_stopCaptureButton.Enabled = enabled && m_capturing;

            m_markButton.Enabled = enabled;
        }

        /// <summary>
        /// Offers a save dialog with a time-stamped default name. It replaces any existing file,
        /// writes a start line and sets m_capturing. Cancelling the dialog leaves capturing off and
        /// touches nothing.
        /// </summary>
        private void StartCapture()
        {
            if( m_capturing ) return;

            DateTime now = DateTime.Now;
            // The fields are not zero-padded, so a time of 9:05:03 gives 9-5-3 in the name. The
            // dialog's DefaultExt then adds .txt.
            string fileName = string.Format(
                "MelveNix Serial Capture ({0}-{1}-{2} {3}-{4}-{5})",
                now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second );
            m_saveFileDialog.FileName = fileName;

            DialogResult saveResult = m_saveFileDialog.ShowDialog( this );
            if( saveResult != DialogResult.OK ) return;
            fileName = m_saveFileDialog.FileName;

            try
            {
                if( File.Exists( fileName ) )
                {
                    File.Delete( fileName );
                }
                m_captureWriter = new StreamWriter( fileName );
                // AutoFlush writes each line to disk at once, so the file stays complete if the
                // program stops without calling StopCapture.
                m_captureWriter.AutoFlush = true;
                m_captureWriter.WriteLine( string.Format(
                    "--- Capture Started: {0} ---", DateTime.Now ) );

                m_capturing = true;
            }
            catch( Exception ex )
            {
                // On any failure capturing stays false and the file stays closed, and the finally
                // block still refreshes the buttons.
                string message = string.Format( "Unable to open or create file '{0}'.", fileName );
                CommTest.MessageBoxes.ShowError( this, message, ex );
                return;
            }
            finally
            {
                this.UpdateInterface();
            }
        }

        /// <summary>
        /// Writes an end line, closes the file and re-enables Start Capture. It does nothing when
        /// not capturing, so ShutDown can call it without checking first.
        /// </summary>
        private void StopCapture()
        {
            if( !m_capturing ) return;

            m_captureWriter.WriteLine( string.Format(
                "--- Capture Stopped: {0} ---", DateTime.Now ) );
            m_captureWriter.Close();
            m_captureWriter = null;

            m_capturing = false;
            this.UpdateInterface();
        }

        /// <summary>
        /// Writes one event in the long format, which includes the date. Only the timer tick calls
        /// it, so the file lines follow the queue order.
        /// </summary>
        private void WriteCapture( SerialEvent serialEvent )
        {
            if( !m_capturing ) return;

            string text = LongFormat( serialEvent );
            m_captureWriter.WriteLine( text );
        }

        /// <summary>
        /// Copies the saved port settings into the combo boxes. It runs when the base class
        /// supplies new ProgramSettings; while those are null, the constructor defaults remain.
        /// </summary>
        private void LoadProgramSettings()
        {
            if( this.ProgramSettings == null ) return;

            ComboBoxTool.SetValue( m_portNameTSComboBox,
                this.ProgramSettings[ProgramSetting.PortName] );
            ComboBoxTool.SetValue( m_baudRateTSComboBox,
                this.ProgramSettings[ProgramSetting.BaudRate] );
            ComboBoxTool.SetValue( m_dataBitsTSComboBox,
                this.ProgramSettings[ProgramSetting.DataBits] );
            ComboBoxTool.SetValue( m_parityTSComboBox,
                this.ProgramSettings[ProgramSetting.Parity] );
            ComboBoxTool.SetValue( m_stopBitsTSComboBox,
                this.ProgramSettings[ProgramSetting.StopBits] );
        }

        /// <summary>
        /// Stores the selected text of each port combo under its ProgramSetting key. OpenPort calls
        /// it only after the port has opened.
        /// </summary>
        private void SaveProgramSettings()
        {
            if( this.ProgramSettings == null ) return;

            this.ProgramSettings[ProgramSetting.PortName] =
                ComboBoxTool.GetTextValue( m_portNameTSComboBox );
            this.ProgramSettings[ProgramSetting.BaudRate] =
                ComboBoxTool.GetTextValue( m_baudRateTSComboBox );
            this.ProgramSettings[ProgramSetting.DataBits] =
                ComboBoxTool.GetTextValue( m_dataBitsTSComboBox );
            this.ProgramSettings[ProgramSetting.Parity] =
                ComboBoxTool.GetTextValue( m_parityTSComboBox );
            this.ProgramSettings[ProgramSetting.StopBits] =
                ComboBoxTool.GetTextValue( m_stopBitsTSComboBox );
        }
        #endregion
        #region Private Delegate Methods

        private void StartRxThread()
        {
            // Only one receive thread runs at a time; a second call while it runs does nothing.
            if( m_rxThread != null ) return;

            // The thread runs RxThread and is not marked as a background thread, so it keeps
            // running until StopRxThread aborts it.
            m_rxThread = new Thread( new ThreadStart( this.RxThread ) );
            // Highest priority keeps the byte-polling loop fast, because the gap timing depends on
            // how quickly bytes are drained.
            m_rxThread.Priority = ThreadPriority.Highest;
            m_rxThread.Start();
        }

        /// <summary>
        /// Must be called from a thread other than the receive thread, since it joins that thread.
        /// </summary>
        private void StopRxThread()
        {
            if( m_rxThread == null ) return;
            // Abort interrupts the thread even when it is blocked in WaitOne; Join waits up to
            // 1000 ms, and after that the field is cleared either way.
            m_rxThread.Abort();
            m_rxThread.Join( 1000 );
            m_rxThread = null;
        }

        /// <summary>
        /// The receive thread's loop. It waits for a data signal, copies the receive settings, and
        /// then, if bytes are waiting, reads one frame byte by byte and queues its text. It runs
        /// until it is aborted; any other exception is swallowed and the loop waits again.
        /// </summary>
        private void RxThread()
        {
            StringBuilder builder = new StringBuilder( 1000 );
            // frameTimer measures silence inside the frame being read. frameDurationTimer measures
            // the time since the last byte across frames, which gives the gap printed before each
            // frame.
            StopWatchTimer frameTimer = new StopWatchTimer();
            StopWatchTimer frameDurationTimer = new StopWatchTimer();
            DateTime frameStartTime = DateTime.Now;
            // The buffer has 10 more bytes than MaxFrameLength, but the loop stops at
            // MaxFrameLength, so at most 1024 bytes go into one frame.
            byte[] buffer = new byte[MaxFrameLength + 10];
            int bufferLength = 0;
            frameTimer.Start();
            frameDurationTimer.Start();

            DataFormat format;
            LineTerminator terminator;
            int frameTimeout;

            // Takes a first copy of the settings before the loop; each pass then takes a fresh
            // copy.
            lock( m_rxLock )
            {
                format = m_rxDataFormat;
                frameTimeout = m_frameTimer;
                terminator = m_rxTerminator;
            }

            // Mono never raises DataReceived, so there the wait is 1 ms and the loop polls
            // BytesToRead below.
            int wait = Type.GetType( "Mono.Runtime" ) == null ? 1000 : 1;
            // Only a ThreadAbortException, raised by StopRxThread, leaves this loop.
            while( true )
            {
                try
                {
                    // Waits at most 1000 ms (1 ms under Mono), so the loop wakes about once a second
                    // even with no data and can see an abort or a port that has gone quiet.
                    m_rxDataEvent.WaitOne( wait );
                    // The event is reset after the wait, so a DataReceived signal arriving during
                    // frame assembly stays set and starts the next pass at once.
                    m_rxDataEvent.Reset();

                    // Settings are copied under the lock once per frame, so a change made in the
                    // UI takes effect from the next frame and not partway through one.
                    lock( m_rxLock )
                    {
                        format = m_rxDataFormat;
                        frameTimeout = m_frameTimer;
                        terminator = m_rxTerminator;
                    }

                    // A frame starts only when bytes are waiting; the frame start time is taken
                    // here, at the first byte seen, not when the event fired.
                    if( m_serialPort.BytesToRead > 0 )
                    {
                        // Restarting frameTimer here is what lets the inner loop run, since that
                        // loop stops once frameTimer reaches frameTimeout.
                        frameTimer.Reset();
                        frameStartTime = DateTime.Now;
                        bufferLength = 0;
                        bool frameComplete = false;

                        // The time since the last byte of the previous frame is read before the
                        // reset below, so it is the gap that preceded this frame in seconds.
                        double time = frameDurationTimer.Seconds;

                        // A frame ends on the first of three conditions: MaxFrameLength bytes, no
                        // new byte for frameTimeout ms, or a terminator match. With the 25 ms
                        // default, a pause of 25 ms or more splits the data into two frames.
                        while( bufferLength < MaxFrameLength &&
                            frameTimer.MilliSeconds < frameTimeout &&
                            !frameComplete )
                        {
                            // When no byte is waiting, the inner loop spins without sleeping until
                            // the silence limit passes, so the gap between bytes is measured
                            // finely.
                            if( m_serialPort.BytesToRead > 0 )
                            {
                                // ReadByte is reached only when BytesToRead is above zero, so it
                                // does not wait. The cast keeps the low byte of the int it
                                // returns.
                                buffer[bufferLength++] = (byte)m_serialPort.ReadByte();
                                // Each byte restarts the gap timer, so frameTimeout limits the
                                // silence between bytes, not the total length of the frame.
                                frameTimer.Reset();
                                frameDurationTimer.Reset();

                                // Terminators are checked only in Ascii format; in Hex or Decimal
                                // a frame ends only by length or by timeout.
                                if( format == DataFormat.Ascii )
                                {
                                    // Example with ASCII and CRLF at a 25 ms timeout: the bytes O,
                                    // K, CR, LF arriving 2 ms apart end the frame on the LF with
                                    // bufferLength 4, and the next bytes start a new frame.
                                    switch( terminator )
                                    {
                                        case LineTerminator.None:
                                            break;

                                        case LineTerminator.CR:
                                            // The check looks at the newest byte only, so the
                                            // terminator is kept as the last byte of the frame
                                            // text.
                                            if( bufferLength > 0 && buffer[bufferLength - 1] == '\r' )
                                            {
                                                frameComplete = true;
                                            }
                                            break;

                                        case LineTerminator.LF:
                                            if( bufferLength > 0 && buffer[bufferLength - 1] == '\n' )
                                            {
                                                frameComplete = true;
                                            }
                                            break;

                                        case LineTerminator.CRLF:
                                            // CRLF needs at least two bytes and completes only
                                            // when CR is followed directly by LF; a lone LF does
                                            // not end the frame.
                                            if( bufferLength > 1 &&
                                                buffer[bufferLength - 2] == '\r' &&
                                                buffer[bufferLength - 1] == '\n' )
                                            {
                                                frameComplete = true;
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // A pass with zero bytes read queues nothing, so empty frames never
                        // appear.
                        if( bufferLength > 0 )
                        {

                            // The builder is reused for every frame; setting Length to 0 empties
                            // it without a new allocation.
                            builder.Length = 0;
                            builder.Append( "RX:" );
                            for( int i = 0; i < bufferLength; i++ )
                            {
                                byte value = buffer[i];
                                switch( format )
                                {
                                    case DataFormat.Ascii:
                                        // Each byte is turned into text by AsciiByteDecoder, so
                                        // how control or non-printing bytes appear is left to it.
                                        builder.AppendFormat(
                                            "{0}", AsciiByteDecoder.Decode( value ) );
                                        break;
                                    // Example: the bytes 0x41 and 0xFF show as "RX: 41 FF" in Hex
                                    // and as "RX: 065 255" in Decimal.
                                    case DataFormat.Hex:
                                        // Hex gives " 0A" for each byte and decimal gives " 010",
                                        // each with a space in front; ASCII bytes are joined with
                                        // no separator.
                                        builder.AppendFormat(" {0:X2}", value );
                                        break;
                                    case DataFormat.Decimal:
                                        builder.AppendFormat(" {0:000}", value );
                                        break;
                                }
                            }

                            // The timestamp is the frame start and the extra value is the gap
                            // before it; both come from this thread, not from the time the event
                            // is shown.
                            m_eventQueue.Enqueue( new SerialEvent(
                                SerialEventType.RxData, builder.ToString(),
                                frameStartTime, time ) );
                        }
                    }
                }
                catch( ThreadAbortException )
                {
                    // ResetAbort cancels the automatic rethrow of the abort, so the thread can
                    // break out of the loop and end normally.
                    Thread.ResetAbort();
                    break;
                }
                catch
                {
                    // just continue.
                }
            }
        }

        #endregion
        #region Event Handlers

        /// <summary>
        /// Clears only the display; queued events and the capture file are unaffected. The scroll
        /// extent is reset along with the items, so the next lines drawn set a new width.
        /// </summary>
        private void OnClearButton_Click( object sender, EventArgs e )
        {
            m_listBox.Items.Clear();
            m_listBox.HorizontalExtent = 0;
        }

        /// <summary>
        /// Does the same as the Clear button, from the list's context menu.
        /// </summary>
        private void OnClearTSMenuItem_Click( object sender, EventArgs e )
        {
            m_listBox.Items.Clear();
            m_listBox.HorizontalExtent = 0;
        }

        /// <summary>
        /// Closes the port by the same path used on shutdown and after a failed open.
        /// </summary>
        private void OnCloseButton_Click( object sender, EventArgs e )
        {
            this.ClosePort();
        }

        /// <summary>
        /// Draws one log line in the colour for its event type. If the line is wider than any drawn
        /// so far, it widens the horizontal scroll extent.
        /// </summary>
        private void OnListBox_DrawItem( object sender, DrawItemEventArgs e )
        {
            ListBox listBox = sender as ListBox;
            if( listBox == null ) return;

            if( listBox.Items.Count == 0 )
            {
                listBox.HorizontalExtent = 0;
                return;
            }
            // Drawing can be asked for an index that is no longer there after items are trimmed or
            // cleared; such calls are skipped.
            if( e.Index >= listBox.Items.Count ) return;
            SerialEvent serialEvent = listBox.Items[e.Index] as SerialEvent;
            if( serialEvent == null ) return;

            try
            {
                // Starts from the list's normal text colour, which RX data and marks keep.
                Color listBoxTextColor = e.ForeColor;
                switch( serialEvent.EventType )
                {
                    case SerialEventType.RxData:
                        break;
                    case SerialEventType.TxData:
                        listBoxTextColor = Color.Green;
                        break;
                    case SerialEventType.PinChange:
                        listBoxTextColor = Color.Blue;
                        break;
                    case SerialEventType.Error:
                        listBoxTextColor = Color.Red;
                        break;
                }

                // A new brush is made for each item and disposed once the item is drawn.
                using( Brush brush = new SolidBrush( listBoxTextColor ) )
                {
                    string text = this.Format( serialEvent );
                    e.DrawBackground();
                    e.Graphics.DrawString(
                        text, e.Font, brush, e.Bounds, StringFormat.GenericDefault );
                    e.DrawFocusRectangle();

                    // The horizontal scroll extent only grows to fit the widest line drawn so far;
                    // it resets to zero only when the list is cleared.
                    int width = TextRenderer.MeasureText( text, listBox.Font ).Width;
                    if( listBox.HorizontalExtent < width )
                        listBox.HorizontalExtent = width;
                }
            }
            catch( Exception )
            {
                // ignore exceptions in the UI.
                ;
            }
        }

        /// <summary>
        /// m_startTime is reset on every Open click, even when opening then fails.
        /// </summary>
        private void OnOpenButton_Click( object sender, EventArgs e )
        {
            m_startTime = DateTime.Now;
            this.OpenPort();
        }

        /// <summary>
        /// The format is stored under m_rxLock, so the receive thread never reads it halfway
        /// through a change. UpdateInterface then enables or disables the terminator selector to
        /// match the new format.
        /// </summary>
        private void OnRxDataFormatComboBox_SelectedIndexChanged( object sender, EventArgs e )
        {
            lock( m_rxLock )
            {
                m_rxDataFormat =
                    (DataFormat)EnumComboBoxTool.GetValue( m_rxDataFormatComboBox,
                    DataFormat.Hex );
                this.UpdateInterface();
            }
        }

        /// <summary>
        /// The control limits the value to 1 through 10000 ms and shows no decimal places, so the
        /// cast to int loses nothing.
        /// </summary>
        private void OnRxTimerUpDown_ValueChanged( object sender, EventArgs e )
        {
            lock( m_rxLock )
            {
                m_frameTimer = (int)m_frameTimerUpDown.Value;
            }
        }

        /// <summary>
        /// This runs on a serial-port thread; it only signals the receive thread, which does all
        /// reading, so the port is never read from two threads.
        /// </summary>
        private void OnSerialPort_DataReceived( object sender, SerialDataReceivedEventArgs e )
        {
            m_rxDataEvent.Set();
        }

        /// <summary>
        /// Runs on a serial-port thread. The event is queued and the UI timer draws it later; this
        /// handler never touches controls.
        /// </summary>
        private void OnSerialPort_ErrorReceived( object sender, SerialErrorReceivedEventArgs e )
        {
            // The library error value is cast to the local enum, whose values match it, so its
            // Description text can be shown.
            SerialError error = (SerialError)e.EventType;
            string text = string.Format( "Error: {0}", EnumTool.GetDescription( error ) );
            m_eventQueue.Enqueue( new SerialEvent( SerialEventType.Error, text ) );
        }

        /// <summary>
        /// Runs on a serial-port thread and only queues the event. The UI timer later lights the RI
        /// or break indicator from it.
        /// </summary>
        private void OnSerialPort_PinChanged( object sender, SerialPinChangedEventArgs e )
        {
            // The library pin value is cast to the local enum with the same values; ToString gives
            // names such as CTS or Break.
            SerialPinChange pinChange = (SerialPinChange)e.EventType;
            string text = string.Format( "Pin Changed: {0}", pinChange.ToString() );
            m_eventQueue.Enqueue( new SerialEvent( pinChange, text ) );
        }

        /// <summary>
        /// This button is enabled only while the port is open and no capture is running, as
        /// UpdateInterface sets it.
        /// </summary>
        private void OnStartCaptureButton_Click( object sender, EventArgs e )
        {
            this.StartCapture();
        }

        private void OnStopCaptureButton_Click( object sender, EventArgs e )
        {
            this.StopCapture();
        }

        /// <summary>
        /// Runs on the UI thread. It moves every queued event into the list and the capture file,
        /// trims the list, and then refreshes the line indicators from the port.
        /// </summary>
        private void OnTimer_Tick( object sender, EventArgs e )
        {
            // The timer stops while the queue is drained so that ticks do not pile up, and it
            // restarts in finally only while the port is open.
            m_timer.Stop();

            try
            {
                SerialEvent serialEvent;
                // Drains the whole queue in one tick, so a burst of events appears together rather
                // than one event per tick.
                while( m_eventQueue.TryDequeue( out serialEvent ) )
                {
                    // When paused, events are still taken off the queue and dropped, so they are
                    // neither shown nor written to the capture file.
                    if( !m_pause )
                    {
                        if( m_capturing )
                        {
                            this.WriteCapture( serialEvent );
                        }

                        m_listBox.Items.Add( serialEvent );
                        // When the list goes past 500 items, the oldest 50 are removed in one
                        // batch, so it stays between 451 and 501 items.
                        if( m_listBox.Items.Count > MaxListBoxItems )
                        {
                            m_listBox.BeginUpdate();

                            // Example: at 501 items the loop calls RemoveAt(0) 50 times; each call
                            // shifts the rest down, so the oldest 50 go and the newest item stays
                            // last.
                            for( int i = 0; i < RemoveListBoxItems; i++ )
                            {
                                m_listBox.Items.RemoveAt( 0 );
                            }

                            m_listBox.EndUpdate();
                        }

                        // DCD, CTS and DSR need nothing here, because their indicators are read
                        // from the port on every tick below.
                        if( serialEvent.EventType == SerialEventType.PinChange )
                        {
                            switch( serialEvent.PinChange )
                            {
                                case SerialPinChange.DCD:
                                    break;
                                case SerialPinChange.CTS:
                                    break;
                                case SerialPinChange.DSR:
                                    break;
                                case SerialPinChange.RI:
                                    // RI and Break are short pulses with no steady state to poll,
                                    // so each one lights its indicator and restarts a timer that
                                    // clears it after 1000 ms.
                                    m_riTimer.Reset();
                                    m_riRadioButton.Checked = true;
                                    break;
                                case SerialPinChange.Break:
                                    m_breakTimer.Reset();
                                    m_breakRadioButton.Checked = true;
                                    break;
                            }
                        }

                        // Scrolls to the newest item after each event.
                        m_listBox.TopIndex = m_listBox.Items.Count - 1;
                    }
                }

                // DSR, CTS and CD are input lines read from the port, while DTR and RTS are the
                // port's own output settings.
                if( m_serialPort.IsOpen )
                {
                    m_dsrRadioButton.Checked = m_serialPort.DsrHolding;
                    m_ctsRadioButton.Checked = m_serialPort.CtsHolding;
                    m_dcdRadioButton.Checked = m_serialPort.CDHolding;
                    m_dtrRadioButton.Checked = m_serialPort.DtrEnable;
                    // RTS is shown only when the handshake does not drive it; with RTS handshaking
                    // the driver controls the line and the indicator keeps its last value.
                    Handshake handshake = m_serialPort.Handshake;
                    if( handshake != Handshake.RequestToSend &&
                        handshake != Handshake.RequestToSendXOnXOff )
                    {
                        m_rtsRadioButton.Checked = m_serialPort.RtsEnable;
                    }
                }
                else
                {
                    // RI is not cleared here; only its 1000 ms check below turns it off.
                    m_dsrRadioButton.Checked = false;
                    m_ctsRadioButton.Checked = false;
                    m_dcdRadioButton.Checked = false;
                    m_dtrRadioButton.Checked = false;
                    m_rtsRadioButton.Checked = false;
                    m_breakRadioButton.Checked = false;
                }

                // Example: an RI pulse lights the indicator, and the first tick more than 1000 ms
                // later clears it, unless another pulse has reset m_riTimer in the meantime.
                if( m_riRadioButton.Checked && m_riTimer.MilliSeconds > 1000 )
                {
                    m_riRadioButton.Checked = false;
                }
                if( m_breakRadioButton.Checked && m_breakTimer.MilliSeconds > 1000 )
                {
                    m_breakRadioButton.Checked = false;
                }
            }
            catch
            {
            }
            finally
            {
                if( m_serialPort.IsOpen )
                {
                    m_timer.Start();
                }
            }
        }

        /// <summary>
        /// Stops the receive thread first, so it is no longer reading when the port closes. It then
        /// stops the timers, drops RTS and closes the port.
        /// </summary>
        private void ClosePort()
        {
            this.StopRxThread();
            // With the UI timer stopped, events still in the queue stay there until the port is
            // opened again and the timer drains them.
            m_timer.Stop();
            m_riTimer.Stop();
            m_breakTimer.Stop();

            // RTS is dropped before Close, while the port is still open, so the line goes low and
            // the indicator matches it.
            m_serialPort.RtsEnable = false;
            m_rtsRadioButton.Checked = false;

            m_serialPort.Close();
            this.UpdateInterface();
        }

        /// <summary>
        /// Copies the combo selections to the port, opens it, raises RTS and DTR, saves the
        /// settings, and starts the receive thread and the timers. Any exception shows its message
        /// and runs ClosePort.
        /// </summary>
        private void OpenPort()
        {
            try
            {
                string portName = ComboBoxTool.GetTextValue( m_portNameTSComboBox );
                // A null name means no port is selected; the port stays closed, and finally still
                // updates the controls.
                if( portName == null ) return;

                m_serialPort.PortName = portName;
                m_serialPort.BaudRate = EnumComboBoxTool.GetValue( m_baudRateTSComboBox, BaudRate.BR19200 );
                m_serialPort.DataBits = EnumComboBoxTool.GetValue( m_dataBitsTSComboBox, DataBits.DB8 );
                // The local Parity and StopBits values equal the library enum values, so a direct
                // cast is correct; any change to the local enums must keep them equal.
                m_serialPort.Parity = (System.IO.Ports.Parity)EnumComboBoxTool.GetValue( m_parityTSComboBox, Parity.None );
                m_serialPort.StopBits = (System.IO.Ports.StopBits)EnumComboBoxTool.GetValue( m_stopBitsTSComboBox, StopBits.One );

                // Open comes after every setting has been assigned, so the port opens with them. A
                // port that cannot be opened throws here and leads to the catch.
                m_serialPort.Open();

                // always turn the RTS line on.
                m_serialPort.RtsEnable = true;
                m_serialPort.DtrEnable = true;

                // Settings are saved only after Open succeeds, so a setup that fails is never
                // stored.
                this.SaveProgramSettings();

                // The receive thread starts only once the port is open, because it reads
                // m_serialPort from its first pass.
                this.StartRxThread();
                // After this first start, the tick restarts the timer itself for as long as the
                // port stays open.
                m_timer.Start();
                m_riTimer.Start();
                m_breakTimer.Start();
            }
            catch( Exception ex )
            {
                CommTest.MessageBoxes.ShowError( this, ex.Message );
                // On failure the port is closed again, which also stops any thread or timer
                // already started.
                this.ClosePort();
            }
            finally
            {
                this.UpdateInterface();
            }
        }
        #endregion
        #region Base Class Overrides

        /// <summary>
        /// Runs when the base class supplies new ProgramSettings, and loads the saved values into
        /// the combo boxes.
        /// </summary>
        protected override void OnProgramSettingsChanged()
        {
            base.OnProgramSettingsChanged();

            this.LoadProgramSettings();
        }

        /// <summary>
        /// Stops the capture before closing the port, so the end line is written and the file is
        /// closed.
        /// </summary>
        public override void ShutDown()
        {
            base.ShutDown();

            this.StopCapture();
            this.ClosePort();
        }

        /// <summary>
        /// Hands the hidden Tools menu to the host, which can merge it into its own menu at
        /// MergeIndex 1 with MergeAction Insert, as set in InitializeComponent.
        /// </summary>
        public override MenuStrip MainMenuStrip
        {
            get { return m_mainMenu; }
        }
        #endregion

        private void OnToolsTSMenuItem_DropDownOpening(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the serial port list as a modal dialog owned by this control.
        /// </summary>
        private void OnToolsSerialPortsTSMenuItem_Click(object sender, EventArgs e)
        {
            SerialPortListDialog dialog = new SerialPortListDialog();
            dialog.ShowDialog( this );
        }

        /// <summary>
        /// Rebuilding the list selects the first port again, so UpdateInterface then enables Open
        /// if any port exists.
        /// </summary>
        private void OnRefreshPortsTSButton_Click(object sender, EventArgs e)
        {
            this.PopulatePortComboBox();
            this.UpdateInterface();
        }

        private void OnMarkButton_Click(object sender, EventArgs e)
        {
            // Marks go through the same queue as port events, so they appear in order with the
            // traffic and are captured as well.
            m_eventQueue.Enqueue( new SerialEvent(
                SerialEventType.Mark, "(--- mark ---)", DateTime.Now ) );
        }

        /// <summary>
        /// Only the lines still in the list are copied, since the timer trims older ones once the
        /// list passes 500 items.
        /// </summary>
        private void OnCopyButton_Click(object sender, EventArgs e)
        {
            using( new AutoWaitCursor( this ) )
            {
                StringBuilder builder = new StringBuilder( 1000 );
                for( int i = 0; i < m_listBox.Items.Count; i++ )
                {
                    SerialEvent serialEvent = m_listBox.Items[i] as SerialEvent;
                    if( serialEvent != null )
                    {
                        builder.AppendLine( this.Format( serialEvent ) );
                    }
                }
                // Copies every line in its on-screen format, without the date that the capture
                // file adds.
                Clipboard.SetData( DataFormats.Text, builder.ToString() );
            }
        }

        private void OnRxTerminatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            lock( m_rxLock )
            {
                // The data format is read again here as well, so the receive thread sees format
                // and terminator from the same moment.
                m_rxDataFormat =
                    (DataFormat)EnumComboBoxTool.GetValue( m_rxDataFormatComboBox,
                    DataFormat.Hex );
                this.UpdateInterface();
            }
            lock( m_rxLock )
            {
                m_rxTerminator =
                    (LineTerminator)EnumComboBoxTool.GetValue( m_rxTerminatorComboBox,
                    LineTerminator.None );
            }
        }

        /// <summary>
        /// Click is raised after the check box toggles, so Checked already holds the new state when
        /// it is copied.
        /// </summary>
        private void OnPauseCheckBox_Click( object sender, EventArgs e )
        {
            m_pause = m_pauseCheckBox.Checked;
        }

        /// <summary>
        /// Returns the seconds between ts and the last click on Open.
        /// </summary>
        private double ElapsedTime( DateTime ts )
        {
            return ts.Subtract( m_startTime ).TotalSeconds;
        }

        /// <summary>
        /// Shared by list drawing and Copy. It has no date, so lines from different days look
        /// alike.
        /// </summary>
        private string Format( SerialEvent e )
        {
            DateTime ts = e.TimeStamp;
            // Example: 14:03:07.045 [0.120] RX: 0A 1B means the frame started at that time after a
            // 0.120 s gap. The bracketed value is zero for everything except RX frames.
            return string.Format( "{0:D2}:{1:D2}:{2:D2}.{3:D3} [{4:F3}] {5}",
                ts.Hour, ts.Minute, ts.Second, ts.Millisecond, e.RxFrameSecs, e.Text );
        }

        /// <summary>
        /// Used only for capture file lines.
        /// </summary>
        private string LongFormat( SerialEvent e )
        {
            DateTime ts = e.TimeStamp;
            // The capture file adds month/day/two-digit year before the time, for example 03/07/24
            // 14:03:07.045.
            return string.Format( "{0:D2}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}.{6:D3} [{7:F3}] {8}",
                ts.Month, ts.Day, ts.Year % 100,
                ts.Hour, ts.Minute, ts.Second, ts.Millisecond,
                e.RxFrameSecs, e.Text );
        }



        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposing the container also disposes the SerialPort and Timer that were created
            // with it.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_dataPanel = new System.Windows.Forms.Panel();
            this.m_listBox = new System.Windows.Forms.ListBox();
            this.m_listBoxContextMenu = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.m_clearTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_portSettingsToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_portTSLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_portNameTSComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.m_refreshPortsTSButton = new System.Windows.Forms.ToolStripButton();
            this.m_baudRateTSLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_baudRateTSComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.m_dataBitsTSLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_dataBitsTSComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.m_parityTSLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_parityTSComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.m_stopBitsTSLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_stopBitsTSComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.m_tsSeperator = new System.Windows.Forms.ToolStripSeparator();
            this.m_openTSButton = new System.Windows.Forms.ToolStripButton();
            this.m_closeTSButton = new System.Windows.Forms.ToolStripButton();
            this.m_serialPort = new System.IO.Ports.SerialPort( this.components );
            this.m_timer = new System.Windows.Forms.Timer( this.components );
            this.m_mainMenu = new System.Windows.Forms.MenuStrip();
            this.m_toolsTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolsSerialPortsTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_communicationsPanel = new System.Windows.Forms.Panel();
            this.m_rxGroupBox = new System.Windows.Forms.GroupBox();
            this.m_pauseCheckBox = new System.Windows.Forms.CheckBox();
            this.m_rxTerminatorComboBox = new System.Windows.Forms.ComboBox();
            this.m_rxTerminatorLabel = new System.Windows.Forms.Label();
            this.m_copyButton = new System.Windows.Forms.Button();
            this.m_markButton = new System.Windows.Forms.Button();
            this.m_clearButton = new System.Windows.Forms.Button();
            this.m_stopCaptureButton = new System.Windows.Forms.Button();
            this.m_startCaptureButton = new System.Windows.Forms.Button();
            this.m_rxTimerUnitsLabel = new System.Windows.Forms.Label();
            this.m_frameTimerUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_rxTimerLabel = new System.Windows.Forms.Label();
            this.m_rxDataFormatComboBox = new System.Windows.Forms.ComboBox();
            this.m_rxDataFormatLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_breakRadioButton = new System.Windows.Forms.RadioButton();
            this.m_pinDivider3Label = new System.Windows.Forms.Label();
            this.m_dcdRadioButton = new System.Windows.Forms.RadioButton();
            this.m_riRadioButton = new System.Windows.Forms.RadioButton();
            this.m_pinDivider2Label = new System.Windows.Forms.Label();
            this.m_dsrRadioButton = new System.Windows.Forms.RadioButton();
            this.m_dtrRadioButton = new System.Windows.Forms.RadioButton();
            this.m_pinDivider1Label = new System.Windows.Forms.Label();
            this.m_ctsRadioButton = new System.Windows.Forms.RadioButton();
            this.m_rtsRadioButton = new System.Windows.Forms.RadioButton();
            this.m_saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.m_dataPanel.SuspendLayout();
            this.m_listBoxContextMenu.SuspendLayout();
            this.m_portSettingsToolStrip.SuspendLayout();
            this.m_mainMenu.SuspendLayout();
            this.m_communicationsPanel.SuspendLayout();
            this.m_rxGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_frameTimerUpDown)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_dataPanel
            // 
            this.m_dataPanel.Controls.Add( this.m_listBox );
            this.m_dataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dataPanel.Location = new System.Drawing.Point(0, 131);
            this.m_dataPanel.Name = "m_dataPanel";
            this.m_dataPanel.Padding = new System.Windows.Forms.Padding(4);
            this.m_dataPanel.Size = new System.Drawing.Size(790, 431);
            this.m_dataPanel.TabIndex = 2;
            // 
            // m_listBox
            // 
            this.m_listBox.ContextMenuStrip = this.m_listBoxContextMenu;
            this.m_listBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_listBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_listBox.Font = new System.Drawing.Font( "Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
            this.m_listBox.FormattingEnabled = true;
            this.m_listBox.HorizontalScrollbar = true;
            this.m_listBox.IntegralHeight = false;
            this.m_listBox.Location = new System.Drawing.Point(4, 4);
            this.m_listBox.Name = "m_listBox";
            this.m_listBox.ScrollAlwaysVisible = true;
            this.m_listBox.Size = new System.Drawing.Size(782, 423);
            this.m_listBox.TabIndex = 0;
            this.m_listBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnListBox_DrawItem);
            // 
            // m_listBoxContextMenu
            // 
            this.m_listBoxContextMenu.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.m_clearTSMenuItem} );
            this.m_listBoxContextMenu.Name = "m_listBoxContextMenu";
            this.m_listBoxContextMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.m_listBoxContextMenu.Size = new System.Drawing.Size(102, 26);
            // 
            // m_clearTSMenuItem
            // 
            this.m_clearTSMenuItem.Image = global::Serial.Tester.Properties.Resources.delete_black;
            this.m_clearTSMenuItem.Name = "m_clearTSMenuItem";
            this.m_clearTSMenuItem.Size = new System.Drawing.Size(101, 22);
            this.m_clearTSMenuItem.Text = "C&lear";
            this.m_clearTSMenuItem.Click += new System.EventHandler(this.OnClearTSMenuItem_Click);
            // 
            // m_portSettingsToolStrip
            // 
            this.m_portSettingsToolStrip.CanOverflow = false;
            this.m_portSettingsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_portSettingsToolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.m_portTSLabel,
            this.m_portNameTSComboBox,
            this.m_refreshPortsTSButton,
            this.m_baudRateTSLabel,
            this.m_baudRateTSComboBox,
            this.m_dataBitsTSLabel,
            this.m_dataBitsTSComboBox,
            this.m_parityTSLabel,
            this.m_parityTSComboBox,
            this.m_stopBitsTSLabel,
            this.m_stopBitsTSComboBox,
            this.m_tsSeperator,
            this.m_openTSButton,
            this.m_closeTSButton} );
            this.m_portSettingsToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_portSettingsToolStrip.Name = "m_portSettingsToolStrip";
            this.m_portSettingsToolStrip.Padding = new System.Windows.Forms.Padding(5, 4, 1, 4);
            this.m_portSettingsToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.m_portSettingsToolStrip.Size = new System.Drawing.Size(790, 31);
            this.m_portSettingsToolStrip.TabIndex = 0;
            // 
            // m_portTSLabel
            // 
            this.m_portTSLabel.Margin = new System.Windows.Forms.Padding(0);
            this.m_portTSLabel.Name = "m_portTSLabel";
            this.m_portTSLabel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_portTSLabel.Size = new System.Drawing.Size(32, 23);
            this.m_portTSLabel.Text = "Port:";
            this.m_portTSLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_portNameTSComboBox
            // 
            this.m_portNameTSComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_portNameTSComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_portNameTSComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.m_portNameTSComboBox.Name = "m_portNameTSComboBox";
            this.m_portNameTSComboBox.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_portNameTSComboBox.Size = new System.Drawing.Size(75, 23);
            // 
            // m_refreshPortsTSButton
            // 
            this.m_refreshPortsTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_refreshPortsTSButton.Image = global::Serial.Tester.Properties.Resources.repeat;
            this.m_refreshPortsTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_refreshPortsTSButton.Margin = new System.Windows.Forms.Padding(0);
            this.m_refreshPortsTSButton.Name = "m_refreshPortsTSButton";
            this.m_refreshPortsTSButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_refreshPortsTSButton.Size = new System.Drawing.Size(23, 23);
            this.m_refreshPortsTSButton.Tag = "RefreshPorts";
            this.m_refreshPortsTSButton.Text = "Refresh Ports";
            this.m_refreshPortsTSButton.Click += new System.EventHandler(this.OnRefreshPortsTSButton_Click);
            // 
            // m_baudRateTSLabel
            // 
            this.m_baudRateTSLabel.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.m_baudRateTSLabel.Name = "m_baudRateTSLabel";
            this.m_baudRateTSLabel.Size = new System.Drawing.Size(37, 23);
            this.m_baudRateTSLabel.Text = "Baud:";
            // 
            // m_baudRateTSComboBox
            // 
            this.m_baudRateTSComboBox.AutoSize = false;
            this.m_baudRateTSComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_baudRateTSComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_baudRateTSComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.m_baudRateTSComboBox.Name = "m_baudRateTSComboBox";
            this.m_baudRateTSComboBox.Size = new System.Drawing.Size(65, 23);
            // 
            // m_dataBitsTSLabel
            // 
            this.m_dataBitsTSLabel.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.m_dataBitsTSLabel.Name = "m_dataBitsTSLabel";
            this.m_dataBitsTSLabel.Size = new System.Drawing.Size(56, 23);
            this.m_dataBitsTSLabel.Text = "Data Bits:";
            // 
            // m_dataBitsTSComboBox
            // 
            this.m_dataBitsTSComboBox.AutoSize = false;
            this.m_dataBitsTSComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_dataBitsTSComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_dataBitsTSComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.m_dataBitsTSComboBox.Name = "m_dataBitsTSComboBox";
            this.m_dataBitsTSComboBox.Size = new System.Drawing.Size(30, 23);
            // 
            // m_parityTSLabel
            // 
            this.m_parityTSLabel.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.m_parityTSLabel.Name = "m_parityTSLabel";
            this.m_parityTSLabel.Size = new System.Drawing.Size(40, 23);
            this.m_parityTSLabel.Text = "Parity:";
            // 
            // m_parityTSComboBox
            // 
            this.m_parityTSComboBox.AutoSize = false;
            this.m_parityTSComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_parityTSComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_parityTSComboBox.Items.AddRange( new object[] {
            "Even",
            "Odd",
            "None",
            "Space",
            "Mark"} );
            this.m_parityTSComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.m_parityTSComboBox.Name = "m_parityTSComboBox";
            this.m_parityTSComboBox.Size = new System.Drawing.Size(60, 23);
            // 
            // m_stopBitsTSLabel
            // 
            this.m_stopBitsTSLabel.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.m_stopBitsTSLabel.Name = "m_stopBitsTSLabel";
            this.m_stopBitsTSLabel.Size = new System.Drawing.Size(56, 23);
            this.m_stopBitsTSLabel.Text = "Stop Bits:";
            // 
            // m_stopBitsTSComboBox
            // 
            this.m_stopBitsTSComboBox.AutoSize = false;
            this.m_stopBitsTSComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_stopBitsTSComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_stopBitsTSComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.m_stopBitsTSComboBox.Name = "m_stopBitsTSComboBox";
            this.m_stopBitsTSComboBox.Size = new System.Drawing.Size(30, 23);
            // 
            // m_tsSeperator
            // 
            this.m_tsSeperator.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.m_tsSeperator.Name = "m_tsSeperator";
            this.m_tsSeperator.Size = new System.Drawing.Size(6, 23);
            // 
            // m_openTSButton
            // 
            this.m_openTSButton.Image = global::Serial.Tester.Properties.Resources.network;
            this.m_openTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_openTSButton.Name = "m_openTSButton";
            this.m_openTSButton.Size = new System.Drawing.Size(56, 20);
            this.m_openTSButton.Text = "Open";
            this.m_openTSButton.Click += new System.EventHandler(this.OnOpenButton_Click);
            // 
            // m_closeTSButton
            // 
            this.m_closeTSButton.Image = global::Serial.Tester.Properties.Resources.network_close;
            this.m_closeTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_closeTSButton.Name = "m_closeTSButton";
            this.m_closeTSButton.Size = new System.Drawing.Size(56, 20);
            this.m_closeTSButton.Text = "Close";
            this.m_closeTSButton.Click += new System.EventHandler(this.OnCloseButton_Click);
            // 
            // m_serialPort
            // 
            // Mono lacks this setter (it throws), so it is set only on .NET.
            if( Type.GetType( "Mono.Runtime" ) == null )
                this.m_serialPort.ParityReplace = ((byte)(0));
            this.m_serialPort.ErrorReceived += new System.IO.Ports.SerialErrorReceivedEventHandler(this.OnSerialPort_ErrorReceived);
            this.m_serialPort.PinChanged += new System.IO.Ports.SerialPinChangedEventHandler(this.OnSerialPort_PinChanged);
            this.m_serialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.OnSerialPort_DataReceived);
            // 
            // m_timer
            // 
            this.m_timer.Tick += new System.EventHandler(this.OnTimer_Tick);
            // 
            // m_mainMenu
            // 
            this.m_mainMenu.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.m_toolsTSMenuItem} );
            this.m_mainMenu.Location = new System.Drawing.Point(0, 0);
            this.m_mainMenu.Name = "m_mainMenu";
            this.m_mainMenu.Size = new System.Drawing.Size(790, 24);
            this.m_mainMenu.TabIndex = 19;
            this.m_mainMenu.Visible = false;
            // 
            // m_toolsTSMenuItem
            // 
            this.m_toolsTSMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.m_toolsSerialPortsTSMenuItem} );
            this.m_toolsTSMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.m_toolsTSMenuItem.MergeIndex = 1;
            this.m_toolsTSMenuItem.Name = "m_toolsTSMenuItem";
            this.m_toolsTSMenuItem.Size = new System.Drawing.Size(47, 20);
            this.m_toolsTSMenuItem.Text = "&Tools";
            this.m_toolsTSMenuItem.DropDownOpening += new System.EventHandler(this.OnToolsTSMenuItem_DropDownOpening);
            // 
            // m_toolsSerialPortsTSMenuItem
            // 
            this.m_toolsSerialPortsTSMenuItem.Name = "m_toolsSerialPortsTSMenuItem";
            this.m_toolsSerialPortsTSMenuItem.Size = new System.Drawing.Size(132, 22);
            this.m_toolsSerialPortsTSMenuItem.Text = "&Serial Ports";
            this.m_toolsSerialPortsTSMenuItem.Click += new System.EventHandler(this.OnToolsSerialPortsTSMenuItem_Click);
            // 
            // m_communicationsPanel
            // 
            this.m_communicationsPanel.Controls.Add( this.m_rxGroupBox );
            this.m_communicationsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_communicationsPanel.Location = new System.Drawing.Point(0, 31);
            this.m_communicationsPanel.Name = "m_communicationsPanel";
            this.m_communicationsPanel.Padding = new System.Windows.Forms.Padding(4);
            this.m_communicationsPanel.Size = new System.Drawing.Size(790, 100);
            this.m_communicationsPanel.TabIndex = 1;
            // 
            // m_rxGroupBox
            // 
            this.m_rxGroupBox.Controls.Add( this.m_pauseCheckBox );
            this.m_rxGroupBox.Controls.Add( this.m_rxTerminatorComboBox );
            this.m_rxGroupBox.Controls.Add( this.m_rxTerminatorLabel );
            this.m_rxGroupBox.Controls.Add( this.m_copyButton );
            this.m_rxGroupBox.Controls.Add( this.m_markButton );
            this.m_rxGroupBox.Controls.Add( this.m_clearButton );
            this.m_rxGroupBox.Controls.Add( this.m_stopCaptureButton );
            this.m_rxGroupBox.Controls.Add( this.m_startCaptureButton );
            this.m_rxGroupBox.Controls.Add( this.m_rxTimerUnitsLabel );
            this.m_rxGroupBox.Controls.Add( this.m_frameTimerUpDown );
            this.m_rxGroupBox.Controls.Add( this.m_rxTimerLabel );
            this.m_rxGroupBox.Controls.Add( this.m_rxDataFormatComboBox );
            this.m_rxGroupBox.Controls.Add( this.m_rxDataFormatLabel );
            this.m_rxGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_rxGroupBox.Location = new System.Drawing.Point(4, 4);
            this.m_rxGroupBox.Name = "m_rxGroupBox";
            this.m_rxGroupBox.Size = new System.Drawing.Size(782, 88);
            this.m_rxGroupBox.TabIndex = 0;
            this.m_rxGroupBox.TabStop = false;
            this.m_rxGroupBox.Text = "Receive (RX)";
            // 
            // m_pauseCheckBox
            // 
            this.m_pauseCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.m_pauseCheckBox.AutoSize = true;
            this.m_pauseCheckBox.Location = new System.Drawing.Point(312, 50);
            this.m_pauseCheckBox.MinimumSize = new System.Drawing.Size(75, 23);
            this.m_pauseCheckBox.Name = "m_pauseCheckBox";
            this.m_pauseCheckBox.Size = new System.Drawing.Size(75, 23);
            this.m_pauseCheckBox.TabIndex = 11;
            this.m_pauseCheckBox.Text = "&Pause";
            this.m_pauseCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_pauseCheckBox.UseVisualStyleBackColor = true;
            this.m_pauseCheckBox.Click += new System.EventHandler(this.OnPauseCheckBox_Click);
            // 
            // m_rxTerminatorComboBox
            // 
            this.m_rxTerminatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_rxTerminatorComboBox.Enabled = false;
            this.m_rxTerminatorComboBox.FormattingEnabled = true;
            this.m_rxTerminatorComboBox.Location = new System.Drawing.Point(257, 22);
            this.m_rxTerminatorComboBox.Name = "m_rxTerminatorComboBox";
            this.m_rxTerminatorComboBox.Size = new System.Drawing.Size(92, 21);
            this.m_rxTerminatorComboBox.TabIndex = 3;
            this.m_rxTerminatorComboBox.SelectedIndexChanged += new System.EventHandler(this.OnRxTerminatorComboBox_SelectedIndexChanged);
            // 
            // m_rxTerminatorLabel
            // 
            this.m_rxTerminatorLabel.AutoSize = true;
            this.m_rxTerminatorLabel.Location = new System.Drawing.Point(168, 26);
            this.m_rxTerminatorLabel.Name = "m_rxTerminatorLabel";
            this.m_rxTerminatorLabel.Size = new System.Drawing.Size(83, 13);
            this.m_rxTerminatorLabel.TabIndex = 2;
            this.m_rxTerminatorLabel.Text = "Line Terminator:";
            // 
            // m_copyButton
            // 
            this.m_copyButton.Location = new System.Drawing.Point(393, 50);
            this.m_copyButton.Name = "m_copyButton";
            this.m_copyButton.Size = new System.Drawing.Size(75, 23);
            this.m_copyButton.TabIndex = 10;
            this.m_copyButton.Text = "Copy";
            this.m_copyButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_copyButton.UseVisualStyleBackColor = true;
            this.m_copyButton.Click += new System.EventHandler(this.OnCopyButton_Click);
            // 
            // m_markButton
            // 
            this.m_markButton.Location = new System.Drawing.Point(231, 50);
            this.m_markButton.Name = "m_markButton";
            this.m_markButton.Size = new System.Drawing.Size(75, 23);
            this.m_markButton.TabIndex = 9;
            this.m_markButton.Text = "&Mark";
            this.m_markButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_markButton.UseVisualStyleBackColor = true;
            this.m_markButton.Click += new System.EventHandler(this.OnMarkButton_Click);
            // 
            // m_clearButton
            // 
            this.m_clearButton.Image = global::Serial.Tester.Properties.Resources.delete_black;
            this.m_clearButton.Location = new System.Drawing.Point(474, 50);
            this.m_clearButton.Name = "m_clearButton";
            this.m_clearButton.Size = new System.Drawing.Size(75, 23);
            this.m_clearButton.TabIndex = 12;
            this.m_clearButton.Text = "Clea&r";
            this.m_clearButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_clearButton.UseVisualStyleBackColor = true;
            this.m_clearButton.Click += new System.EventHandler(this.OnClearButton_Click);
            // 
            // m_stopCaptureButton
            // 
            this.m_stopCaptureButton.Image = global::Serial.Tester.Properties.Resources.stop;
            this.m_stopCaptureButton.Location = new System.Drawing.Point(108, 50);
            this.m_stopCaptureButton.Name = "m_stopCaptureButton";
            this.m_stopCaptureButton.Size = new System.Drawing.Size(100, 23);
            this.m_stopCaptureButton.TabIndex = 8;
            this.m_stopCaptureButton.Text = "Stop Capture";
            this.m_stopCaptureButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_stopCaptureButton.UseVisualStyleBackColor = true;
            this.m_stopCaptureButton.Click += new System.EventHandler(this.OnStopCaptureButton_Click);
            // 
            // m_startCaptureButton
            // 
            this.m_startCaptureButton.Image = global::Serial.Tester.Properties.Resources.start;
            this.m_startCaptureButton.Location = new System.Drawing.Point(9, 50);
            this.m_startCaptureButton.Name = "m_startCaptureButton";
            this.m_startCaptureButton.Size = new System.Drawing.Size(93, 23);
            this.m_startCaptureButton.TabIndex = 7;
            this.m_startCaptureButton.Text = "Star&t Capture";
            this.m_startCaptureButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_startCaptureButton.UseVisualStyleBackColor = true;
            this.m_startCaptureButton.Click += new System.EventHandler(this.OnStartCaptureButton_Click);
            // 
            // m_rxTimerUnitsLabel
            // 
            this.m_rxTimerUnitsLabel.AutoSize = true;
            this.m_rxTimerUnitsLabel.Location = new System.Drawing.Point(525, 26);
            this.m_rxTimerUnitsLabel.Name = "m_rxTimerUnitsLabel";
            this.m_rxTimerUnitsLabel.Size = new System.Drawing.Size(20, 13);
            this.m_rxTimerUnitsLabel.TabIndex = 6;
            this.m_rxTimerUnitsLabel.Text = "ms";
            // 
            // m_frameTimerUpDown
            // 
            this.m_frameTimerUpDown.Location = new System.Drawing.Point(449, 22);
            this.m_frameTimerUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.m_frameTimerUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_frameTimerUpDown.Name = "m_frameTimerUpDown";
            this.m_frameTimerUpDown.Size = new System.Drawing.Size(72, 20);
            this.m_frameTimerUpDown.TabIndex = 5;
            this.m_frameTimerUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_frameTimerUpDown.ValueChanged += new System.EventHandler(this.OnRxTimerUpDown_ValueChanged);
            // 
            // m_rxTimerLabel
            // 
            this.m_rxTimerLabel.AutoSize = true;
            this.m_rxTimerLabel.Location = new System.Drawing.Point(376, 26);
            this.m_rxTimerLabel.Name = "m_rxTimerLabel";
            this.m_rxTimerLabel.Size = new System.Drawing.Size(68, 13);
            this.m_rxTimerLabel.TabIndex = 4;
            this.m_rxTimerLabel.Text = "Frame Timer:";
            // 
            // m_rxDataFormatComboBox
            // 
            this.m_rxDataFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_rxDataFormatComboBox.FormattingEnabled = true;
            this.m_rxDataFormatComboBox.Location = new System.Drawing.Point(54, 22);
            this.m_rxDataFormatComboBox.Name = "m_rxDataFormatComboBox";
            this.m_rxDataFormatComboBox.Size = new System.Drawing.Size(92, 21);
            this.m_rxDataFormatComboBox.TabIndex = 1;
            this.m_rxDataFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.OnRxDataFormatComboBox_SelectedIndexChanged);
            // 
            // m_rxDataFormatLabel
            // 
            this.m_rxDataFormatLabel.AutoSize = true;
            this.m_rxDataFormatLabel.Location = new System.Drawing.Point(6, 26);
            this.m_rxDataFormatLabel.Name = "m_rxDataFormatLabel";
            this.m_rxDataFormatLabel.Size = new System.Drawing.Size(42, 13);
            this.m_rxDataFormatLabel.TabIndex = 0;
            this.m_rxDataFormatLabel.Text = "Format:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add( this.m_breakRadioButton );
            this.panel1.Controls.Add( this.m_pinDivider3Label );
            this.panel1.Controls.Add( this.m_dcdRadioButton );
            this.panel1.Controls.Add( this.m_riRadioButton );
            this.panel1.Controls.Add( this.m_pinDivider2Label );
            this.panel1.Controls.Add( this.m_dsrRadioButton );
            this.panel1.Controls.Add( this.m_dtrRadioButton );
            this.panel1.Controls.Add( this.m_pinDivider1Label );
            this.panel1.Controls.Add( this.m_ctsRadioButton );
            this.panel1.Controls.Add( this.m_rtsRadioButton );
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 562);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2);
            this.panel1.Size = new System.Drawing.Size(790, 28);
            this.panel1.TabIndex = 21;
            // 
            // m_breakRadioButton
            // 
            this.m_breakRadioButton.AutoCheck = false;
            this.m_breakRadioButton.AutoSize = true;
            this.m_breakRadioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_breakRadioButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_breakRadioButton.Location = new System.Drawing.Point(341, 2);
            this.m_breakRadioButton.Name = "m_breakRadioButton";
            this.m_breakRadioButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.m_breakRadioButton.Size = new System.Drawing.Size(57, 24);
            this.m_breakRadioButton.TabIndex = 8;
            this.m_breakRadioButton.Text = "BRK";
            this.m_breakRadioButton.UseVisualStyleBackColor = true;
            // 
            // m_pinDivider3Label
            // 
            this.m_pinDivider3Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pinDivider3Label.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_pinDivider3Label.Location = new System.Drawing.Point(339, 2);
            this.m_pinDivider3Label.Name = "m_pinDivider3Label";
            this.m_pinDivider3Label.Size = new System.Drawing.Size(2, 24);
            this.m_pinDivider3Label.TabIndex = 9;
            // 
            // m_dcdRadioButton
            // 
            this.m_dcdRadioButton.AutoCheck = false;
            this.m_dcdRadioButton.AutoSize = true;
            this.m_dcdRadioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_dcdRadioButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_dcdRadioButton.Location = new System.Drawing.Point(281, 2);
            this.m_dcdRadioButton.Name = "m_dcdRadioButton";
            this.m_dcdRadioButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.m_dcdRadioButton.Size = new System.Drawing.Size(58, 24);
            this.m_dcdRadioButton.TabIndex = 7;
            this.m_dcdRadioButton.Text = "DCD";
            this.m_dcdRadioButton.UseVisualStyleBackColor = true;
            // 
            // m_riRadioButton
            // 
            this.m_riRadioButton.AutoCheck = false;
            this.m_riRadioButton.AutoSize = true;
            this.m_riRadioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_riRadioButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_riRadioButton.Location = new System.Drawing.Point(235, 2);
            this.m_riRadioButton.Name = "m_riRadioButton";
            this.m_riRadioButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.m_riRadioButton.Size = new System.Drawing.Size(46, 24);
            this.m_riRadioButton.TabIndex = 5;
            this.m_riRadioButton.Text = "RI";
            this.m_riRadioButton.UseVisualStyleBackColor = true;
            // 
            // m_pinDivider2Label
            // 
            this.m_pinDivider2Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pinDivider2Label.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_pinDivider2Label.Location = new System.Drawing.Point(233, 2);
            this.m_pinDivider2Label.Name = "m_pinDivider2Label";
            this.m_pinDivider2Label.Size = new System.Drawing.Size(2, 24);
            this.m_pinDivider2Label.TabIndex = 6;
            // 
            // m_dsrRadioButton
            // 
            this.m_dsrRadioButton.AutoCheck = false;
            this.m_dsrRadioButton.AutoSize = true;
            this.m_dsrRadioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_dsrRadioButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_dsrRadioButton.Location = new System.Drawing.Point(175, 2);
            this.m_dsrRadioButton.Name = "m_dsrRadioButton";
            this.m_dsrRadioButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.m_dsrRadioButton.Size = new System.Drawing.Size(58, 24);
            this.m_dsrRadioButton.TabIndex = 4;
            this.m_dsrRadioButton.Text = "DSR";
            this.m_dsrRadioButton.UseVisualStyleBackColor = true;
            // 
            // m_dtrRadioButton
            // 
            this.m_dtrRadioButton.AutoCheck = false;
            this.m_dtrRadioButton.AutoSize = true;
            this.m_dtrRadioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_dtrRadioButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_dtrRadioButton.Location = new System.Drawing.Point(117, 2);
            this.m_dtrRadioButton.Name = "m_dtrRadioButton";
            this.m_dtrRadioButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.m_dtrRadioButton.Size = new System.Drawing.Size(58, 24);
            this.m_dtrRadioButton.TabIndex = 2;
            this.m_dtrRadioButton.Text = "DTR";
            this.m_dtrRadioButton.UseVisualStyleBackColor = true;
            // 
            // m_pinDivider1Label
            // 
            this.m_pinDivider1Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pinDivider1Label.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_pinDivider1Label.Location = new System.Drawing.Point(115, 2);
            this.m_pinDivider1Label.Name = "m_pinDivider1Label";
            this.m_pinDivider1Label.Size = new System.Drawing.Size(2, 24);
            this.m_pinDivider1Label.TabIndex = 3;
            // 
            // m_ctsRadioButton
            // 
            this.m_ctsRadioButton.AutoCheck = false;
            this.m_ctsRadioButton.AutoSize = true;
            this.m_ctsRadioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_ctsRadioButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_ctsRadioButton.Location = new System.Drawing.Point(59, 2);
            this.m_ctsRadioButton.Name = "m_ctsRadioButton";
            this.m_ctsRadioButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.m_ctsRadioButton.Size = new System.Drawing.Size(56, 24);
            this.m_ctsRadioButton.TabIndex = 1;
            this.m_ctsRadioButton.Text = "CTS";
            this.m_ctsRadioButton.UseVisualStyleBackColor = true;
            // 
            // m_rtsRadioButton
            // 
            this.m_rtsRadioButton.AutoCheck = false;
            this.m_rtsRadioButton.AutoSize = true;
            this.m_rtsRadioButton.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_rtsRadioButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_rtsRadioButton.Location = new System.Drawing.Point(2, 2);
            this.m_rtsRadioButton.Name = "m_rtsRadioButton";
            this.m_rtsRadioButton.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.m_rtsRadioButton.Size = new System.Drawing.Size(57, 24);
            this.m_rtsRadioButton.TabIndex = 0;
            this.m_rtsRadioButton.Text = "RTS";
            this.m_rtsRadioButton.UseVisualStyleBackColor = true;
            // 
            // m_saveFileDialog
            // 
            this.m_saveFileDialog.DefaultExt = "txt";
            this.m_saveFileDialog.Filter = "Text Files|*.txt";
            this.m_saveFileDialog.Title = "Save Capture As...";
            // 
            // SerialTester
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.m_dataPanel );
            this.Controls.Add( this.panel1 );
            this.Controls.Add( this.m_communicationsPanel );
            this.Controls.Add( this.m_portSettingsToolStrip );
            this.Controls.Add( this.m_mainMenu );
            this.Name = "SerialTester";
            this.Size = new System.Drawing.Size(790, 590);
            this.m_dataPanel.ResumeLayout( false );
            this.m_listBoxContextMenu.ResumeLayout( false );
            this.m_portSettingsToolStrip.ResumeLayout( false );
            this.m_portSettingsToolStrip.PerformLayout();
            this.m_mainMenu.ResumeLayout( false );
            this.m_mainMenu.PerformLayout();
            this.m_communicationsPanel.ResumeLayout( false );
            this.m_rxGroupBox.ResumeLayout( false );
            this.m_rxGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_frameTimerUpDown)).EndInit();
            this.panel1.ResumeLayout( false );
            this.panel1.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        #endregion
    }
}
