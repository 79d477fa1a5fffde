/*
 * Provides a LonWorks device test panel: the user opens an LDV port, a node identifies itself with
 * a service pin message, and the control then reads the node's self-identification data and
 * network variable configuration and shows its network variables in a grid. The port event and the
 * send callbacks put messages into three queues under locks instead of touching controls. A 500 ms
 * UI timer empties those queues and calls UpdateDisplay, which moves at most one stage per tick:
 * waiting for a service pin, reading SI data, reading NV configuration, then refreshing monitored
 * values. Toolbar buttons and grid menu items carry Tag strings that are parsed into MenuItem
 * values and handled in ProcessMenuItemClick. Reset clears all device state and returns to the
 * waiting stage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommTest;
using LORRIRIA;
using LORRIRIA.Enums;
using LORRIRIA.LDV;
using LORRIRIA.LDV.Messages;
using ComboBoxTool = CommTest.ComboBoxTool;
using YesNo = LORRIRIA.LDV.YesNo;

namespace Lon.Tester
{
    /// <summary>
    /// LonWorks traffic tester.
    /// </summary>
    public partial class LonTester : TesterControl, ILDVPortSendCallback
    {
        #region Private Members

        /// <summary>
        /// Created in Initialize, so it stays null at design time; Dispose and OnUserControl_Resize
        /// check for that before using it.
        /// </summary>
        private LDVPort m_port;
        /// <summary>
        /// Filled by the port's IncomingMessage event and emptied by ProcessIncomingQueue on the
        /// timer tick; both sides lock on the queue itself.
        /// </summary>
        private Queue<MsgQueueItem> m_incomingQueue;
        private Queue<MsgQueueItem> m_sentQueue;
        private Queue<MsgQueueItem> m_responseQueue;
        /// <summary>
        /// Network variables of the current device, keyed by name; grid rows map back to them
        /// through the Name cell and the row Tag.
        /// </summary>
        private Dictionary<string, NetworkVariable> m_networkVariables;
        private Dictionary<string, object> m_pendingRequests;

        /// <summary>
        /// Device whose service pin was last accepted; null means no device is selected, which
        /// UpdateDisplay treats as the waiting stage.
        /// </summary>
        private NeuronID m_neuronID = null;
        private ProgramID m_programID = null;
        /// <summary>
        /// UpdateDisplay fills these two stage by stage; a null value marks a stage that has not
        /// finished yet.
        /// </summary>
        private SIData m_siData = null;
        private NvConfigData m_nvConfigData = null;

        /// <summary>
        /// Shown over the grid while the port is open and no device has identified itself.
        /// </summary>
        private ServicePinPanel m_servicePinPanel = null;

        /// <summary>
        /// Set true only after the NV configuration has been read; it gates the Online, Offline and
        /// Clear buttons.
        /// </summary>
        private bool m_connected = false;

        #endregion

        #region Private Types

        // A message captured from the port, with the time it was queued
        private class MsgQueueItem
        {
            /// <summary>
            /// Set in the constructor, so it records when the message was queued, not when it is
            /// processed.
            /// </summary>
            private DateTime m_timestamp;
            private AppBuffer m_appBuffer = null;

            public MsgQueueItem(AppBuffer appBuffer)
            {
                m_timestamp = DateTime.Now;
                m_appBuffer = appBuffer;
            }

            public AppBuffer AppBuffer
            {
                get { return m_appBuffer; }
            }

            public DateTime TimeStamp
            {
                get { return m_timestamp; }
            }
        }

        // Columns for the NV data grid
        private enum GridColumn
        {
            /// <summary>
            /// The enum order is the column order, because PopulateGridViewColumns adds one column
            /// per value in sequence; (int)GridColumn values are therefore used as cell indexes
            /// everywhere. The empty description gives the image column a blank header.
            /// </summary>
            [System.ComponentModel.Description("")]
            Image, 
            Index, 
            Name, 
            Type, 
            Direction, 
            Monitor, 
            Value
        }

        // All possible menu items
        private enum MenuItem
        {
            /// <summary>
            /// Names match the Tag strings set on the toolbar buttons and menu items; a tag that
            /// matches no name parses to None and is ignored.
            /// </summary>
            None, 
            Clear, 
            NVReadFetch, 
            NVReadPoll, 
            NVMonitorFetch, 
            NVMonitorPoll, 
            NVWrite, 
            Online, 
            Offline, 
            PortClose, 
            PortOpen, 
            RefreshPorts
        }

        // Program settings
        private enum ProgramSetting
        {
            /// <summary>
            /// Key under which the selected port name is kept in ProgramSettings.
            /// </summary>
            PortName
        }

        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="LonTester"/> class.
        /// </summary>
        public LonTester()
        {
            InitializeComponent();

            // The designer also constructs the control; skipping Initialize at design time stops
            // it from creating the port, listing ports and starting the timer.
            if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)
            {
                // Finish initializcations
                Initialize();
            }
        }

        /// <summary>
        /// Calls Dispose() for all children
        /// </summary>
        /// <param name="disposing">True to release managed resources</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                // m_port is null when Initialize never ran, as at design time.
                if (m_port != null)
                    m_port.Close();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize member variables for the control.
        /// </summary>
        public void Initialize()
        {
            // Initialize all our .NET collections and objects
            m_port = new LDVPort();
            // These numbers are only starting capacities; the queues and dictionaries grow as
            // needed.
            m_incomingQueue = new Queue<MsgQueueItem>(10);
            m_sentQueue = new Queue<MsgQueueItem>(10);
            m_responseQueue = new Queue<MsgQueueItem>(10);
            m_networkVariables = new Dictionary<string, NetworkVariable>(10);
            m_pendingRequests = new Dictionary<string, object>(100);

            // Add handlers to the port
            m_port.IncomingMessage += OnPort_IncomingMessage;

            // Create our child objects
            m_servicePinPanel = new ServicePinPanel();
            // The panel starts hidden until UpdateDisplay finds the port open with no device. Grid
            // columns are built before any rows can be added, and the timer starts last, so no
            // tick runs before the collections and controls exist.
            m_servicePinPanel.Visible = false;
            Controls.Add(m_servicePinPanel);

            // Customize the grid
            PopulateGridViewColumns();

            // Populate the ports combo box
            PopulatePortComboBox();

            // Do an initial pass to update all items
            UpdateInterface();

            // Start the display update timer
            m_timer.Start();
        }

        #region ILDVPortSendCallback Members

        void ILDVPortSendCallback.OnFailed(AppBuffer sent, object data)
        {
            // Send failed 
        }

        /// <summary>
        /// Runs when a send finishes without a response; the sent buffer is only queued here under
        /// the lock, and ProcessSentQueue removes it on the timer tick.
        /// </summary>
        void ILDVPortSendCallback.OnSucceeded(AppBuffer sent, object data)
        {
            // Send completed, but no response received
            lock (m_sentQueue)
            {
                m_sentQueue.Enqueue(new MsgQueueItem(sent));
            }
        }

        /// <summary>
        /// The response, not the request, is queued; ProcessResponseQueue dequeues it under the
        /// same lock.
        /// </summary>
        void ILDVPortSendCallback.OnSucceeded(AppBuffer sent, AppBuffer response, object data)
        {
            // Send completed, and response received
            lock (m_responseQueue)
            {
                m_responseQueue.Enqueue(new MsgQueueItem(response));
            }
        }

        #endregion

        private void OnGridContextMenuStrip_Opening(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Sets menu state from the selection: the monitor items need at least one selected row
            // and Write needs exactly one. Each monitor item is Checked when all selected
            // variables use that mode, Unchecked when none do, and Indeterminate for a mix. For
            // example, three selected rows with two in Fetch mode show Monitor (Fetch) as
            // Indeterminate.
            int selectedRowCount = m_gridView.SelectedRows.Count;
            int fetchedCount = 0;
            int polledCount = 0;

            m_nvMonitorFetchTSMenuItem.Enabled = (selectedRowCount > 0);
            m_nvMonitorPollTSMenuItem.Enabled = (selectedRowCount > 0);
            m_nvWriteTSMenuItem.Enabled = (selectedRowCount == 1);

            // Cleared before counting, so an empty selection leaves both items unchecked.
            m_nvMonitorFetchTSMenuItem.CheckState = CheckState.Unchecked;
            m_nvMonitorPollTSMenuItem.CheckState = CheckState.Unchecked;

            if (selectedRowCount > 0)
            {
                // Update menu "check" marks based on selected rows
                foreach (DataGridViewRow gridRow in m_gridView.SelectedRows)
                {
                    NetworkVariable nv = gridRow.Tag as NetworkVariable;
                    if (nv == null)
                        continue;

                    if (selectedRowCount == 1)
                    {
                        // With a single row, Write stays enabled only for an input variable, the
                        // same check ShowWriteSNVTDialog makes again.
                        m_nvWriteTSMenuItem.Enabled = (nv.Direction == Direction.Input);
                    }

                    if (nv.Monitor == NetworkVariable.MonitorMode.Fetch)
                        fetchedCount++;

                    if (nv.Monitor == NetworkVariable.MonitorMode.Poll)
                        polledCount++;
                }

                if (fetchedCount == 0)
                    m_nvMonitorFetchTSMenuItem.CheckState = CheckState.Unchecked;
                else if (fetchedCount == selectedRowCount)
                    m_nvMonitorFetchTSMenuItem.CheckState = CheckState.Checked;
                else
                    m_nvMonitorFetchTSMenuItem.CheckState = CheckState.Indeterminate;

                if (polledCount == 0)
                    m_nvMonitorPollTSMenuItem.CheckState = CheckState.Unchecked;
                else if (polledCount == selectedRowCount)
                    m_nvMonitorPollTSMenuItem.CheckState = CheckState.Checked;
                else
                    m_nvMonitorPollTSMenuItem.CheckState = CheckState.Indeterminate;
            }
        }

        private void OnGridView_MouseDoubleClick(Object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// A right-click on a cell of an unselected row replaces the selection with that row, so
        /// the Opening handler and the menu actions act on it. Right-clicking a row that is already
        /// selected keeps a multi-row selection.
        /// </summary>
        private void OnGridView_MouseDown(Object sender, MouseEventArgs e)
        {
            DataGridView gridView = sender as DataGridView;
            if (gridView == null)
                return;

            // Highlight the row under the mouse cursor
            // http://msdn.microsoft.com/en-us/library/system.windows.forms.datagridview.hittest.aspx

            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hti = gridView.HitTest(e.X, e.Y);
                if (hti.Type == DataGridViewHitTestType.Cell)
                {
                    DataGridViewRow row = gridView.Rows[hti.RowIndex];
                    if (!row.Selected)
                    {
                        // Force a new selection so menus do the right thing
                        gridView.ClearSelection();
                        row.Selected = true;
                    }
                }
            }
        }

        private void OnPort_IncomingMessage(Object sender, LDVPort.MsgEventArgs e)
        {
            // Got a message from the port
            lock (m_incomingQueue)
            {
                // Only enqueues under the lock; the UI timer does the processing.
                m_incomingQueue.Enqueue(new MsgQueueItem(e.AppBuffer));
            }
        }

        /// <summary>
        /// Fires every 500 ms by the designer setting. The timer is stopped while the queues are
        /// processed because UpdateDisplay can open modal dialogs, and a running timer would fire
        /// again into the same stage. The finally block restarts it even if processing throws.
        /// </summary>
        private void OnTimer_Tick(Object sender, EventArgs e)
        {
            // A tick that arrives while the timer is stopped is ignored.
            if (!m_timer.Enabled)
                return;

            m_timer.Stop();
            try
            {
                ProcessIncomingQueue();
                ProcessSentQueue();
                ProcessResponseQueue();
                UpdateDisplay();
            }
            finally
            {
                m_timer.Start();
            }
        }

        /// <summary>
        /// Parses the button's Tag into a MenuItem, falling back to None, so a new button only
        /// needs a Tag equal to a MenuItem name.
        /// </summary>
        private void OnTSButtonClick(Object sender, EventArgs e)
        {
            ToolStripButton button = sender as ToolStripButton;
            if (button == null)
                return;

            // Get the menu item
            MenuItem menu = (MenuItem) EnumTool.Parse(typeof (MenuItem), button.Tag, MenuItem.None);

            // Handle the menu item click
            ProcessMenuItemClick(menu);
        }

        /// <summary>
        /// Same Tag-to-MenuItem dispatch as the toolbar buttons, for the grid context menu.
        /// </summary>
        private void OnTSMenuItem_Click(Object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
                return;

            // Get the menu item
            MenuItem menu = (MenuItem) EnumTool.Parse(typeof (MenuItem), menuItem.Tag, MenuItem.None);

            // Handle the menu item click
            ProcessMenuItemClick(menu);
        }

        private void OnUserControl_Resize(Object sender, EventArgs e)
        {
            // m_port is null only before Initialize has run, when the service pin panel does not
            // exist yet either.
            if (m_port == null)
                return;

            // ServicePinPanel is put in center of panel below toolstrip
            int toolStripHeight = m_toolStrip.Height;

            // Place the service pin panel in the center of the control
            m_servicePinPanel.Top = ((Height - m_servicePinPanel.Height)/2) - toolStripHeight;
            // The panel is centred horizontally. Top above is centred on the whole height and then
            // raised by the tool strip height: for a 601-pixel control, a 31-pixel strip and a
            // 200-pixel panel, Top is (601 - 200) / 2 - 31 = 169.
            m_servicePinPanel.Left = (Width - m_servicePinPanel.Width)/2;

            // Move panel to top of z-order
            m_servicePinPanel.BringToFront();
        }

        /// <summary>
        /// Rebuilds the columns from the GridColumn enum in declaration order, so column indexes
        /// equal the enum values. The image column is fixed at 24 pixels and cannot be resized. Its
        /// NullValue is null, so empty cells draw no image.
        /// </summary>
        private void PopulateGridViewColumns()
        {
            // Clear out old columns
            m_gridView.Columns.Clear();

            // Add one column per grid column, the first one being the image column
            foreach (GridColumn gridColumn in Enum.GetValues(typeof (GridColumn)))
            {
                var description = EnumTool.GetDescription(gridColumn);
                if (gridColumn == GridColumn.Image)
                {
                    var imageColumn = new DataGridViewImageColumn();
                    imageColumn.Name = gridColumn.ToString();
                    imageColumn.HeaderText = description;
                    imageColumn.DefaultCellStyle.NullValue = null;
                    imageColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    imageColumn.Width = 24;
                    imageColumn.Resizable = DataGridViewTriState.False;

                    m_gridView.Columns.Add(imageColumn);
                }
                else
                {
                    m_gridView.Columns.Add(gridColumn.ToString(), description);
                }
            }

            // The last column, Value, fills the remaining width.
            var lastColumn = m_gridView.Columns[m_gridView.ColumnCount - 1];
            lastColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Adds one row per network variable. Each row and its variable point at each other through
        /// nv.Row and the row Tag, which UpdateNetworkVariableRow and the context menu rely on. The
        /// Image cell is left empty.
        /// </summary>
        private void PopulateGridViewRows()
        {
            // Clear out old rows
            m_gridView.Rows.Clear();

            foreach (NetworkVariable nv in m_networkVariables.Values)
            {
                int rowIndex = m_gridView.Rows.Add();

                DataGridViewRow gridRow = m_gridView.Rows[rowIndex];
                gridRow.Cells[(int) GridColumn.Index].Value = nv.Index;
                gridRow.Cells[(int) GridColumn.Name].Value = nv.Name;
                gridRow.Cells[(int) GridColumn.Type].Value = nv.SNVTType.ToString();
                gridRow.Cells[(int) GridColumn.Direction].Value = nv.Direction.ToString();
                gridRow.Cells[(int) GridColumn.Monitor].Value = EnumTool.GetDescription(nv.Monitor);
                gridRow.Cells[(int) GridColumn.Value].Value = nv.Value;

                nv.Row = gridRow;
                gridRow.Tag = nv;
            }

            // Resize columns
            m_gridView.AutoResizeColumn((int) GridColumn.Index, DataGridViewAutoSizeColumnMode.AllCells);
            m_gridView.AutoResizeColumn((int) GridColumn.Name, DataGridViewAutoSizeColumnMode.AllCells);
            m_gridView.AutoResizeColumn((int) GridColumn.Type, DataGridViewAutoSizeColumnMode.AllCells);
            // Rows are added in dictionary order, so the sort on the Index column that follows
            // sets the displayed order.
            m_gridView.AutoResizeColumn((int) GridColumn.Monitor, DataGridViewAutoSizeColumnMode.AllCells);

            // Sort by index index order ascending
            m_gridView.Sort(m_gridView.Columns[(int) GridColumn.Index], System.ComponentModel.ListSortDirection.Ascending);
        }

        /// <summary>
        /// Lists only ports that report available and selects the first. With none, Items.Clear
        /// leaves SelectedIndex at -1, and UpdateInterface then disables both the combo box and
        /// Open.
        /// </summary>
        private void PopulatePortComboBox()
        {
            string[] portNames;

            // Wait for the ports to appear before continuing...
            ToolStripComboBox portNameComboBox = m_portNameTSComboBox;
            using (AutoWaitCursor wait = new AutoWaitCursor(this))
            {
                // Look for availabe LDV ports
                portNames = LDVPort.GetPortNames();

                // Populate LDV port combobox
                portNameComboBox.BeginUpdate();
                portNameComboBox.Items.Clear();
                foreach (string portName in portNames)
                {
                    // Only add available ports to the list
                    if (LDVPort.IsPortAvailable(portName))
                        portNameComboBox.Items.Add(portName);
                }

                // Select the first item
                if (portNameComboBox.Items.Count > 0)
                    portNameComboBox.SelectedIndex = 0;

                portNameComboBox.EndUpdate();

                UpdateInterface();
            }
        }

        /// <summary>
        /// Only explicit ServicePin messages change anything here: other explicit commands are
        /// skipped by continue, and non-explicit messages pass through with no effect. A service
        /// pin whose neuron ID differs from m_neuronID resets all device state and records the new
        /// IDs, so the next UpdateDisplay starts reading that node.
        /// </summary>
        private void ProcessIncomingQueue()
        {
            // Dequeue pending messages, if any
            while (m_incomingQueue.Count > 0)
            {
                MsgQueueItem queueItem;
                lock (m_incomingQueue)
                {
                    queueItem = m_incomingQueue.Dequeue();
                }

                // Process any service pin messages
                if (queueItem.AppBuffer.MsgData.MsgDataType == MsgDataType.Explicit)
                {
                    // If the node doesn't know about us yet, it doesn't matter
                    var explicitMsg = queueItem.AppBuffer.MsgData as ExplicitMsg;
                    Command cmd = explicitMsg.Command;
                    if (cmd != Command.ServicePin)
                        continue;

                    var spMsg = explicitMsg as ServicePinMsg;
                    var neuronID = new NeuronID(spMsg.NeuronID.AsUInt64);
                    // Reset has to run before the new IDs are stored, because it sets m_neuronID
                    // and m_programID to null.
                    if (neuronID != m_neuronID)
                    {
                        // Reset state to restart from the top
                        Reset();

                        // Save new IDs
                        m_neuronID = neuronID;
                        m_programID = new ProgramID(spMsg.ProgramID.AsUInt64);
                    }
                }
            }
        }

        private void ProcessSentQueue()
        {
            // Dequeue pending messages, if any
            while (m_sentQueue.Count > 0)
            {
                MsgQueueItem queueItem;
                lock (m_sentQueue)
                {
                    queueItem = m_sentQueue.Dequeue();
                }
            }
        }

        /// <summary>
        /// Responses are drained like the sent items, so the queue does not grow; the readers and
        /// network variables handle their own responses.
        /// </summary>
        private void ProcessResponseQueue()
        {
            // Dequeue pending messages, if any
            while (m_responseQueue.Count > 0)
            {
                MsgQueueItem queueItem;
                lock (m_responseQueue)
                {
                    queueItem = m_responseQueue.Dequeue();
                }
            }
        }

        /// <summary>
        /// Does nothing until SI data exists; the device text box is filled when the SI read
        /// starts.
        /// </summary>
        private void UpdateDeviceInfo()
        {
            if (m_siData == null)
                return;

            // Set device info
            m_descriptionTextBox.Text = m_siData.NodeSelfDocumentation;
        }

        /// <summary>
        /// Moves at most one stage per tick. With the port closed or no device, everything is
        /// reset, and the service pin panel shows while the port is open. With a device but no SI
        /// data, a modal dialog reads it and CheckRequirements must accept it. With SI data but no
        /// NV configuration, a second dialog reads it and the grid is built. Once both exist, each
        /// tick refreshes device info and monitored values. A cancelled dialog or a failed check
        /// resets to the first stage.
        /// </summary>
        private void UpdateDisplay()
        {
            // True while the port is open and no device has sent a service pin yet.
            bool connectReady = (m_port.IsOpen && m_neuronID == null);

            if (m_servicePinPanel.Visible != connectReady)
            {
                m_servicePinPanel.Visible = connectReady;
                if (connectReady)
                    m_servicePinPanel.BringToFront();
            }

            // This branch runs on every tick while waiting, so the grid and text boxes stay
            // cleared.
            if (!m_port.IsOpen || m_neuronID == null)
            {
                // Reset to default state
                Reset();
            }
            else if (m_siData == null)
            {
                m_deviceTextBox.Text = m_neuronID.ToString();

                // Read and process the SI data
                SIDataReaderDialog dlg = new SIDataReaderDialog(m_port, m_neuronID);
                // Cancelling here, or a device that fails CheckRequirements, returns to waiting
                // for a service pin.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    m_siData = dlg.SIData;

                    // CheckRequirements already clears the IDs on failure; Reset also clears the
                    // display and the grid.
                    if (!CheckRequirements())
                        Reset();
                }
                else
                {
                    Reset();
                }
            }
            else if (m_nvConfigData == null)
            {
                // Read and process the network configuration
                NvConfigReaderDialog dlg = new NvConfigReaderDialog(m_port, m_neuronID);
                // The dialog is given the indexes from the SI data before it is shown.
                dlg.AddNvIndexes(m_siData);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    m_nvConfigData = dlg.NvConfigData;
                    m_connected = true;
                    UpdateInterface();
                }
                else
                {
                    Reset();
                }

                // Update grid
                CreateNetworkVariables();
                // These also run after a cancelled read; m_nvConfigData is then null, so
                // CreateNetworkVariables adds nothing and the grid is left empty.
                PopulateGridViewRows();
            }
            else
            {
                UpdateDeviceInfo();
                UpdateNetworkVariables();
            }
        }

        /// <summary>
        /// Recomputes enabled states from the port, the port selection and m_connected. Call it
        /// after any of these change, as Reset, ClosePort and the Open handler do.
        /// </summary>
        private void UpdateInterface()
        {
            bool isPortOpen = m_port.IsOpen;

            // Menus
            bool isPortName = m_portNameTSComboBox.SelectedIndex >= 0;

            m_portNameTSComboBox.Enabled = isPortName;
            m_portOpenTSButton.Enabled = !isPortOpen && isPortName;
            m_portCloseTSButton.Enabled = isPortOpen;
            // m_connected becomes true only after the NV configuration is read, so these buttons
            // need a fully read device.
            m_onlineTSButton.Enabled = isPortOpen && m_connected;
            m_offlineTSButton.Enabled = isPortOpen && m_connected;
            m_clearTSButton.Enabled = isPortOpen && m_connected;

            // Panels
            m_devicePanel.Visible = isPortOpen;
        }

        /// <summary>
        /// Refreshes one row from its variable. The value text is the formatted value and the units
        /// joined by a space, so "21.5" with units "C" gives "21.5 C". A null value leaves the cell
        /// null. Changed values show in red; others use the row's default colour.
        /// </summary>
        private void UpdateNetworkVariableRow(NetworkVariable nv)
        {
            if (nv.Row == null)
                return;

            DataGridViewRow row = nv.Row;

            object monitorModeDescr = EnumTool.GetDescription(nv.Monitor);
            if (row.Cells[(int) GridColumn.Monitor].Value != monitorModeDescr)
            {
                row.Cells[(int) GridColumn.Monitor].Value = monitorModeDescr;
            }

            Color foreColor = nv.ValueChanged ? Color.Red : row.DefaultCellStyle.ForeColor;

            DataGridViewCell valueCell = row.Cells[(int) GridColumn.Value];
            object v = nv.Value;
            if (v != null)
            {
                v = string.Format("{0} {1}", nv.Value.FormattedValue, nv.Value.Units);
            }
            if (valueCell.Value != v)
                valueCell.Value = v;
            if (valueCell.Style.ForeColor != foreColor)
                valueCell.Style.ForeColor = foreColor;
        }

        /// <summary>
        /// On each tick, Fetch-mode variables are fetched and Poll-mode variables polled from the
        /// current device before their rows are redrawn. Variables with monitor mode None only have
        /// their row refreshed.
        /// </summary>
        private void UpdateNetworkVariables()
        {
            if (m_siData == null)
                return;

            // Process network variables
            foreach (NetworkVariable nv in m_networkVariables.Values)
            {
                // Get updated value, if neccessary
                if (nv.Monitor == NetworkVariable.MonitorMode.Fetch)
                    nv.FetchValue(m_port, m_neuronID);
                if (nv.Monitor == NetworkVariable.MonitorMode.Poll)
                    nv.PollValue(m_port, m_neuronID);

                // Update grid display
                UpdateNetworkVariableRow(nv);
            }
        }

        #region Private Methods

        private void ClearDeviceInfo()
        {
            m_deviceTextBox.Text = string.Empty;
            m_descriptionTextBox.Text = string.Empty;
        }

        /// <summary>
        /// Empties both the grid and the dictionary; the rows hold the variables as Tags, so they
        /// go together.
        /// </summary>
        private void ClearNetworkVariables()
        {
            m_gridView.Rows.Clear();
            m_networkVariables.Clear();
        }

        private YesNo GetYesNo(bool value)
        {
            return value ? YesNo.Yes : YesNo.No;
        }

        /// <summary>
        /// Accepts the device if any entry in the loaded requirements matches. An entry matches
        /// when at least one of its SelfDocWords appears in the node's self-documentation and every
        /// one of its NetVars is a key of the SI descriptors. For example, words {"A", "B"} with
        /// variables {"x", "y"} match when the text contains "B" and both "x" and "y" are present.
        /// An entry with no SelfDocWords never matches, and an empty device list gives false.
        /// </summary>
        private bool CheckRequirements()
        {
            // Load device requirements
            var deviceReqs = new DeviceRequirements();
            deviceReqs.Load();

            bool success = false;
            foreach (DeviceRequirements.Device device in deviceReqs.Devices)
            {
                // Reset for each entry so the result from the previous entry does not carry over.
                success = false;
                foreach (string important in device.SelfDocWords)
                {
                    success |= m_siData.NodeSelfDocumentation.Contains(important);
                    if (success)
                        break;
                }

                if (success)
                {
                    foreach (string important in device.NetVars)
                    {
                        success &= m_siData.Descriptors.ContainsKey(important);
                        if (!success)
                            break;
                    }
                }

                if (success)
                    break;
            }

            // On failure the IDs and data are cleared before the message box, so the next tick
            // waits for a new service pin.
            if (!success)
            {
                // Clear old data and ID 
                m_neuronID = null;
                m_siData = null;
                m_nvConfigData = null;

                MessageBox.Show(string.Format("This device does not meet the requirements of any known '{0}'.", deviceReqs.Name));
            }

            return success;
        }

        #endregion

        /// <summary>
        /// Joins SI descriptors with NV configuration records by descriptor index; descriptors
        /// without a configuration record are skipped. Variables are keyed by name, so
        /// Dictionary.Add throws if two descriptors share a name.
        /// </summary>
        private void CreateNetworkVariables()
        {
            if (m_siData == null)
                return;

            if (m_nvConfigData == null)
                return;

            lock (m_networkVariables)
            {
                foreach (SIData.DescriptorRecord descriptorRecord in m_siData.Descriptors)
                {
                    NvConfigData.NvConfigRecord nvConfigRecord;
                    if (!m_nvConfigData.NvConfigRecords.TryGetValue(descriptorRecord.Index, out nvConfigRecord))
                        continue;

                    var nv = new NetworkVariable(descriptorRecord, nvConfigRecord);
                    if (nv != null)
                        m_networkVariables.Add(nv.Name, nv);
                }
            }
        }

        /// <summary>
        /// A double-click on any cell of the Value column opens the write dialog for the current
        /// selection; other columns are ignored.
        /// </summary>
        private void OnGridView_CellDoubleClick(Object sender, DataGridViewCellEventArgs e)
        {
            GridColumn column = (GridColumn) e.ColumnIndex;
            if (column != GridColumn.Value)
                return;

            ShowWriteSNVTDialog();
        }

        /// <summary>
        /// Handles a toolbar or context menu command. The monitor commands toggle the selected
        /// rows: if the menu item was Unchecked, every selected variable switches to that mode; if
        /// it was Checked or Indeterminate, every selected variable switches to None.
        /// </summary>
        private void ProcessMenuItemClick(MenuItem menu)
        {
            switch (menu)
            {
                case MenuItem.Clear:
                    // Reset to default state
                    Reset();
                    UpdateInterface();
                    break;
                case MenuItem.NVMonitorFetch:
                {
                    var mode = NetworkVariable.MonitorMode.None;
                    // The Opening handler set this state just before the click. For example, three
                    // rows with two in Fetch mode show Indeterminate, so all three switch to None.
                    if (m_nvMonitorFetchTSMenuItem.CheckState == CheckState.Unchecked)
                    {
                        mode = NetworkVariable.MonitorMode.Fetch;
                    }

                    foreach (DataGridViewRow gridRow in m_gridView.SelectedRows)
                    {
                        // The variable is looked up through the Name cell rather than the row Tag.
                        string nvName = Convert.ToString(gridRow.Cells[(int) GridColumn.Name].Value);
                        NetworkVariable nv = m_networkVariables[nvName];
                        if (nv != null)
                        {
                            nv.Monitor = mode;
                            gridRow.Cells[(int) GridColumn.Monitor].Value = EnumTool.GetDescription(mode);
                        }
                    }
                    break;
                }
                case MenuItem.NVMonitorPoll:
                {
                    var mode = NetworkVariable.MonitorMode.None;
                    if (m_nvMonitorPollTSMenuItem.CheckState == CheckState.Unchecked)
                    {
                        mode = NetworkVariable.MonitorMode.Poll;
                    }

                    foreach (DataGridViewRow gridRow in m_gridView.SelectedRows)
                    {
                        string nvName = Convert.ToString(gridRow.Cells[(int) GridColumn.Name].Value);
                        NetworkVariable nv = m_networkVariables[nvName];
                        if (nv != null)
                        {
                            nv.Monitor = mode;
                            gridRow.Cells[(int) GridColumn.Monitor].Value = EnumTool.GetDescription(mode);
                        }
                    }

                    break;
                }
                case MenuItem.NVReadFetch:
                {
                    foreach (DataGridViewRow gridRow in m_gridView.SelectedRows)
                    {
                        string nvName = Convert.ToString(gridRow.Cells[(int) GridColumn.Name].Value);
                        NetworkVariable nv = m_networkVariables[nvName];

                        if (nv != null)
                            nv.FetchValue(m_port, m_neuronID);
                    }
                    break;
                }
                case MenuItem.NVReadPoll:
                {
                    foreach (DataGridViewRow gridRow in m_gridView.SelectedRows)
                    {
                        string nvName = Convert.ToString(gridRow.Cells[(int) GridColumn.Name].Value);
                        NetworkVariable nv = m_networkVariables[nvName];
                        if (nv != null)
                            nv.PollValue(m_port, m_neuronID);
                    }
                    break;
                }
                case MenuItem.NVWrite:
                    ShowWriteSNVTDialog();
                    break;
                case MenuItem.Online:
                {
                    // The request is addressed by the neuron ID from the service pin, and this
                    // control is passed as the send callback.
                    AppBuffer appBuf = new AppBuffer(NIQueue.TQ, NIQueueCommand.Network);

                    appBuf.MsgHeader = new ExplicitMsgHeader(AddressMode.Explicit, ServiceType.Request);
                    appBuf.NetAddress = new SendNeuronIDAddress(m_neuronID);
                    appBuf.MsgData = new SetNodeModeMsg(NodeMode.ChangeState, NodeState.ConfiguredOnline);
                    m_port.Send(appBuf, null, this);
                    break;
                }
                case MenuItem.Offline:
                {
                    AppBuffer appBuf = new AppBuffer(NIQueue.TQ, NIQueueCommand.Network);

                    appBuf.MsgHeader = new ExplicitMsgHeader(AddressMode.Explicit, ServiceType.Request);
                    appBuf.NetAddress = new SendNeuronIDAddress(m_neuronID);
                    appBuf.MsgData = new SetNodeModeMsg(NodeMode.ChangeState, NodeState.ConfiguredOffline);
                    m_port.Send(appBuf, null, this);
                    break;
                }
                case MenuItem.PortClose:
                    ClosePort();
                    break;
                case MenuItem.PortOpen:
                    // On failure the error is shown and ClosePort runs, so the interface returns
                    // to the closed state.
                    try
                    {
                        // Open selected port
                        m_port.Open(m_portNameTSComboBox.Text);
                        UpdateInterface();
                    }
                    catch (Exception pe)
                    {
                        CommTest.MessageBoxes.ShowError(this, pe.Message);
                        ClosePort();
                    }
                    break;
                case MenuItem.RefreshPorts:
                    PopulatePortComboBox();
                    break;
                case MenuItem.None:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Closes the LDV port.
        /// </summary>
        private void ClosePort()
        {
            // Close the port
            m_port.Close();
            // Only the buttons change here; on the next tick UpdateDisplay sees the closed port
            // and resets the device state.
            UpdateInterface();
        }

        /// <summary>
        /// Returns every stage to waiting for a service pin. m_connected is cleared before
        /// UpdateInterface runs, so Online, Offline and Clear are disabled.
        /// </summary>
        private void Reset()
        {
            // Clear out old device
            m_neuronID = null;
            m_programID = null;
            m_siData = null;
            m_nvConfigData = null;
            m_connected = false;
            UpdateInterface();

            // Clear device info
            ClearDeviceInfo();

            // Clear network info
            ClearNetworkVariables();
        }

        /// <summary>
        /// Shows the Write SNVT dialog.
        /// </summary>
        private void ShowWriteSNVTDialog()
        {
            // Writes only when exactly one row is selected and it holds an input variable.
            if (m_gridView.SelectedRows.Count != 1)
                return;

            DataGridViewRow gridRow = m_gridView.SelectedRows[0];
            var nv = gridRow.Tag as NetworkVariable;
            if (nv == null)
                return;

            if (nv.Direction != Direction.Input)
                return;

            // The variable's current value is edited when there is one; otherwise a default value
            // of its SNVT type is created.
            SNVT snvt = nv.Value;
            if (snvt == null)
                snvt = SNVTFactory.Create(nv.SNVTType);

            var writeSNVTDlg = new WriteSNVTDialog(nv.Name, snvt);
            // The dialog opens at the mouse position and is then moved back inside its screen's
            // working area. For example, with a working-area bottom of 1040 and a dialog bottom of
            // 1100, Top moves up by 60.
            writeSNVTDlg.Location = Cursor.Position;

            // Handle multiple monitors and keep the dialog on the screen
            Screen screen = Screen.FromControl(writeSNVTDlg);
            Rectangle workingArea = screen.WorkingArea;
            if (writeSNVTDlg.Top < workingArea.Top)
                writeSNVTDlg.Top = workingArea.Top;
            if (writeSNVTDlg.Left < workingArea.Left)
                writeSNVTDlg.Left = workingArea.Left;
            if (writeSNVTDlg.Bottom > workingArea.Bottom)
                writeSNVTDlg.Top += (workingArea.Bottom - writeSNVTDlg.Bottom);
            if (writeSNVTDlg.Right > workingArea.Right)
                writeSNVTDlg.Left += (workingArea.Right - writeSNVTDlg.Right);

            if (writeSNVTDlg.ShowDialog(this) == DialogResult.OK)
            {
                // On OK the stored value is cleared, and the cell shows the written value until
                // monitoring reads it back.
                nv.ClearValue();
                gridRow.Cells[(int) GridColumn.Value].Value = snvt.FormattedValue;

                // Send the write network variable message to the network
                AppBuffer appBuf = new AppBuffer(NIQueue.TQ, NIQueueCommand.Network);

                // Sent as an acknowledged explicit message addressed by the device's neuron ID.
                appBuf.MsgHeader = new ExplicitMsgHeader(AddressMode.Explicit, ServiceType.Acknowleged);
                appBuf.NetAddress = new SendNeuronIDAddress(m_neuronID);
                appBuf.MsgData = new UnprocessedNvMsg(nv.Selector, nv.Direction, snvt);

                // A variable that is not monitored switches to Fetch, so the timer reads the
                // written value back on later ticks.
                if (nv.Monitor == NetworkVariable.MonitorMode.None)
                {
                    nv.Monitor = NetworkVariable.MonitorMode.Fetch;
                }

                m_port.Send(appBuf, this);
            }
        }

        override protected void OnProgramSettingsChanged()
        {
            // After the base handling, the saved port name is applied to the combo box again.
            base.OnProgramSettingsChanged();

            LoadProgramSettings();
        }

        override public void ShutDown()
        {
            // The port is closed after the base shutdown, and the buttons update to match.
            base.ShutDown();

            ClosePort();
        }

        /// <summary>
        /// Loads the program settings.
        /// </summary>
        private void LoadProgramSettings()
        {
            // Does nothing without settings; otherwise it selects the saved port name in the combo
            // box.
            if (ProgramSettings == null)
                return;

            // Load items from program settings
            ComboBoxTool.SetValue(m_portNameTSComboBox, ProgramSettings[ProgramSetting.PortName]);
        }

        /// <summary>
        /// Saves the program settings.
        /// </summary>
        private void SaveProgramSettings()
        {
            // Does nothing without settings; otherwise it stores the combo box text under the
            // PortName key.
            if (ProgramSettings == null)
                return;

            // Save items to program settings
            ProgramSettings[ProgramSetting.PortName] = ComboBoxTool.GetTextValue(m_portNameTSComboBox);
        }
    }
}
