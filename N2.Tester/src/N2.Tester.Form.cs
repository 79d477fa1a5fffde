/*
 * A Windows Forms control that tests devices on an N2 network over a serial port: it lists a
 * product's devices, shows their data points in a grid, reads them periodically and reports
 * changes of state. Choosing a product builds m_deviceInfoList and then m_dataPointInfoList from
 * m_configurations; opening the port starts m_timer and fills the tree view, and selecting a tree
 * node fills the grid and the m_dataPointRows map. Each timer tick identifies or polls the
 * selected device, sends reads for its monitored points, and moves queued messages into the list
 * box. Replies come back through the IN2ResponseHandler callbacks, which use the DeviceInfo or
 * DataPointInfo passed to m_port.Send to find what to update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LORRIRIA;
using LORRIRIA.N2;
using CommTest;
using ComboBoxTool = CommTest.ComboBoxTool;
using System.IO.Ports;

namespace N2.Tester
{
#region Main Form

    /// <summary>
    /// Passes itself as the response handler on every m_port.Send call, so the IN2ResponseHandler
    /// methods below receive the results of identify, poll, read and override-release requests.
    /// </summary>
    public class N2Tester : TesterControl, IN2ResponseHandler
    {

#region Types

        /// <summary>
        /// The settings used by the program.
        /// </summary>
        private enum ProgramSetting
        {
            /// <summary>
            /// The currently selected product.
            /// </summary>
            Product,

            /// <summary>
            /// List of device addresses.
            /// </summary>
            DeviceAddresses,

            /// <summary>
            /// The name of the port used to communicate with the product.
            /// </summary>
            PortName
        }

        /// <summary>
        /// Represents the columns in the data grid.
        /// </summary>
        private enum Column
        {
            /// <summary>
            /// Zero-based index of row.
            /// </summary>
            [System.ComponentModel.Description("#")]
            Index = 0,
            /// <summary>
            /// Name of the data point.
            /// </summary>
            [System.ComponentModel.Description("Data Point")]
            DataPoint = 1,
            /// <summary>
            /// Type associated with the data point.
            /// </summary>
            [System.ComponentModel.Description("Region")]
            Region = 2,
            /// <summary>
            /// The zero-based number used to identify the object within the device.
            /// </summary>
            [System.ComponentModel.Description("Object Number")]
            ObjectNumber= 3,
            /// <summary>
            /// Flag indicating whether to monitor the data point.
            /// </summary>
            [System.ComponentModel.Description("Monitor")]
            Monitor = 4,
            /// <summary>
            /// The value of the data point.
            /// </summary>
            [System.ComponentModel.Description("Value")]
            Value = 5,
            /// <summary>
            /// The status of the data point.
            /// </summary>
            [System.ComponentModel.Description("Status")]
            Status = 6
        }

#endregion

#region Constants

        /// <summary>
        /// Poll interval in seconds.
        /// </summary>
        private const int            PollInterval = 5;
        /// <summary>
        /// Data point update interval in seconds.
        /// </summary>
        private const int            DataPointUpdateInterval = 1;
        /// <summary>
        /// The default base address of the devices.
        /// </summary>
        private const byte           DefaultBaseAddress = 100;

#endregion

#region Fields

        // Components for managing UI.

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer           components;
        /// <summary>
        /// Drives the periodic work in OnTimer_Tick; it runs only while the port is open, being
        /// started in OpenPort and stopped in ClosePort, and no Interval is set here so the Windows
        /// Forms default applies.
        /// </summary>
        private Timer                m_timer;

        private ToolStrip            m_configurationToolStrip;
        private ContextMenuStrip     m_gridContextMenuStrip;
        /// <summary>
        /// Enabled in OnGridContextMenuStrip_Opening only for a single selected row whose data
        /// point is in an internal region.
        /// </summary>
        private ToolStripMenuItem    m_gridWriteMenuItem;
        /// <summary>
        /// Shows Checked or Unchecked for a single selected row and Indeterminate for several, set
        /// each time the menu opens.
        /// </summary>
        private ToolStripMenuItem    m_gridMonitorMenuItem;
        private ToolStripMenuItem    m_gridReadMenuItem;

        private Splitter             m_verticalSplitter;
        private Panel                m_dataPanel;
        /// <summary>
        /// Each row's Tag holds the Guid of its DataPointInfo, which GetDataPointInfo uses to find
        /// the data point behind the row.
        /// </summary>
        private DataGridView         m_grid;
        private ToolStripButton      m_openTSButton;
        private ToolStripButton      m_closeTSButton;
        private ToolStrip            m_portToolStrip;
        private ToolStripButton      m_editAddressesTSButton;
        private ToolStripLabel       m_addressesTSLabel;
        private ToolStripLabel       m_addressesListTSLabel;
        private ToolStripLabel       m_portTSLabel;
        /// <summary>
        /// Bound through DataSource to a sorted list of PortNameNumber objects built by
        /// PopulatePortComboBox.
        /// </summary>
        private ToolStripComboBox    m_portNameTSComboBox;
        private ToolStripButton      m_refreshPortsTSButton;
        private ToolStripSeparator   m_toolStripSeparator1;
        private ToolStripLabel       m_productTSLabel;
        /// <summary>
        /// Holds plain product-name strings, which GetSelectedProduct uses as keys into
        /// m_configurations.Products.
        /// </summary>
        private ToolStripComboBox    m_productTSComboBox;
        private Splitter             m_horizontalSplitter;
        private Panel                m_treeViewPanel;
        /// <summary>
        /// Has one root node per device; the node text is the device name, which PopulateGrid,
        /// UpdateDevice and UpdateData compare against to choose the active device.
        /// </summary>
        private TreeView             m_treeView;
        private ToolStrip            m_treeViewToolStrip;
        private ToolStripLabel       m_devicesLabel;
        private ImageList            m_treeViewImageList;
        private ToolStripMenuItem    m_gridOverrideReleaseMenuItem;
        private ToolStripSeparator   m_gridOverrideBreakMenuItem;
        private ToolStripMenuItem    m_gridOverrideMenuItem;
        private ToolStripSeparator   m_gridConfigurationBreakMenuItem;
        private ToolStripMenuItem    m_gridConfigurationMenuItem;

        /// <summary>
        /// Shows status messages newest first, capped at 100 entries by UpdateStatusList.
        /// </summary>
        private ListBox              m_listBox;

        /// <summary>
        /// Represents a connection to a product's N2 network.
        /// </summary>
        private N2Port               m_port = new N2Port();
        /// <summary>
        /// List of configurations for each product.
        /// </summary>
        private Configuration        m_configurations = new Configuration();
        /// <summary>
        /// List of device information objects based on the selected product.
        /// </summary>
        private DeviceInfoList       m_deviceInfoList = new DeviceInfoList();
        /// <summary>
        /// List of data point information objects based on the selected product.
        /// </summary>
        private DataPointInfoList    m_dataPointInfoList = new DataPointInfoList();
        /// <summary>
        /// Maps data point IDs to data grid row objects to make it easier to find which row needs to be updated when a response is received.
        /// </summary>
        private Dictionary<System.Guid, DataGridViewRow> m_dataPointRows = new Dictionary<System.Guid, DataGridViewRow>(100);
        /// <summary>
        /// Contains messages that will be displayed in the dialog.
        /// </summary>
        private ThreadSafeQueue<string> m_statusQueue = new ThreadSafeQueue<string>(10);

        /// <summary>
        /// Its only item, Clear, is enabled only when the list box has entries.
        /// </summary>
        private ContextMenuStrip m_listBoxContextMenuStrip;
        private ToolStripMenuItem m_listBoxClearMenuItem;
        
#endregion

#region Initialization

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public N2Tester()
        {
            // Controls must exist before any population step touches them.
            InitializeComponent();
            // Configurations are loaded before the product combo is filled, since the product
            // names come from them.
            m_configurations.Load();
            PopulatePortComboBox();
            // Selecting index 0 here raises SelectedIndexChanged, which builds the device and data
            // point lists for the first product.
            PopulateProductComboBox();
            PopulateGridColumnHeaders();
            // The port starts closed, so this disables Close and hides the data panel.
            UpdateInterface();
        }

#endregion

#region Overrides

        /// <summary>
        /// Releases designer components and closes the serial connection when disposing from code;
        /// the finalizer path skips both.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (m_port != null)
                {
                    m_port.Close();
                }
            }

            base.Dispose(disposing);
        }

#endregion

#region IN2ResponseHandler Members

        /// <summary>
        /// Routes each response by the type of the request that produced it: identify, poll, write
        /// (ignored), and everything else treated as a read.
        /// </summary>
        void IN2ResponseHandler.OnResponse(RequestMessage requestMessage, object requestData, ResponseMessage responseMessage)
        {
            // Handle identification response
            if (requestMessage is IdentifyRequest)
            {
                // Mark device as identified
                if (responseMessage is IdentifyResponse)
                {
                    // A device is marked identified only when the reported device code matches
                    // IdentifyResponse.VendorDeviceCode; otherwise it stays unidentified and
                    // UpdateDevice keeps sending identify requests on later ticks.
                    if (((IdentifyResponse)responseMessage).DeviceCode == IdentifyResponse.VendorDeviceCode)
                    {
                        DeviceInfo deviceInfo;
                        // The device is found by the request's address rather than the request
                        // data.
                        if (m_deviceInfoList.TryGetDeviceInfo(requestMessage.Address, out deviceInfo))
                        {
                            deviceInfo.Identified = true;
                        }
                    }
                }
            }
            // Handle poll response
            else if (requestMessage is PollRequest)
            {
                // PollDevice sends polls with the DeviceInfo as request data; any other request
                // data is ignored.
                if (!(requestData is DeviceInfo))
                    return;

                DeviceInfo deviceInfo = (DeviceInfo)requestData;

                if (responseMessage is PollResponse)
                {
                    PollResponse pollResponse = (PollResponse)responseMessage;
                    PollResponse.MessageFormat format = pollResponse.Format;
                    // The format decides the acknowledge flag that PollDevice passes to the next
                    // PollRequest: NoCos clears it, and both change-of-state formats set it.
                    switch (format)
                    {
                        case PollResponse.MessageFormat.NoCos:
                            deviceInfo.PollAcknowlege = false;
                            break;

                        case PollResponse.MessageFormat.BinaryCos:
                            deviceInfo.PollAcknowlege = true;
                            DataPointInfo cosDataPoint;
                            // The change is looked up by device address, region and object number;
                            // if no configured data point matches, it is still acknowledged but
                            // nothing is reported.
                            if (m_dataPointInfoList.TryGetDataPoint(deviceInfo.Address, pollResponse.Region, pollResponse.ObjectNumber, out cosDataPoint))
                            {
                                object status = null;
                                // Any region other than BinaryInput is decoded as a binary output
                                // status.
                                if (cosDataPoint.DataPoint.Region == N2Region.BinaryInput)
                                {
                                    status = new BinaryInputStatus(pollResponse.Status);
                                }
                                else
                                {
                                    status = new BinaryOutputStatus(pollResponse.Status);
                                }

                                AddCosMessage(cosDataPoint, status);
                            }
                        break;

                        case PollResponse.MessageFormat.AnalogCos:
                            deviceInfo.PollAcknowlege = true;
                            DataPointInfo aiDataPoint;
                            if (m_dataPointInfoList.TryGetDataPoint(deviceInfo.Address, pollResponse.Region, pollResponse.ObjectNumber, out aiDataPoint))
                            {
                                object status = null;
                                // Any region other than AnalogInput is decoded as an analog output
                                // status.
                                if (aiDataPoint.DataPoint.Region == N2Region.AnalogInput)
                                {
                                    status = new AnalogInputStatus(pollResponse.Status);
                                }
                                else
                                {
                                    status = new AnalogOutputStatus(pollResponse.Status);
                                }

                                AddCosMessage(aiDataPoint, status);
                            }
                        break;
                    }
                }
            }
            // Ignore write responses
            else if (requestMessage is WriteBinaryInputRequest)
            {
            }
            // Handle read response
            else
            {
                // ReadDataPoint passes the DataPointInfo as request data; responses whose request
                // data is not a DataPointInfo are dropped here.
                if (!(requestData is DataPointInfo))
                    return;

                DataPointInfo dataPointInfo = (DataPointInfo)requestData;
                // The read time is stored before the row lookup, so UpdateData's throttle counts
                // this read even when the data point is no longer shown.
                dataPointInfo.LastReadTime = DateTime.Now;

                DataGridViewRow row = null;
                // The map holds only rows for the device currently shown, and PopulateGrid clears
                // it, so a late response for a previously selected device finds no row.
                if (m_dataPointRows.ContainsKey(dataPointInfo.ID))
                {
                    row = m_dataPointRows[dataPointInfo.ID];
                }

                if (row == null)
                    return;

                // Update the grid based off the result of request.
                switch (dataPointInfo.DataPoint.Region)
                {
                    case N2Region.AnalogInput:
                        // If the response is not of the expected type, the row keeps its previous
                        // value and status.
                        ReadAnalogInputResponse analogInputResponse  = responseMessage as ReadAnalogInputResponse;
                        if (analogInputResponse != null)
                        {
                            row.Cells[(int)Column.Value].Value  = analogInputResponse.AnalogValue.ToString();
                            row.Cells[(int)Column.Status].Value = analogInputResponse.Status.ToString();
                        }
                        break;

                    case N2Region.AnalogOutput:
                        ReadAnalogOutputResponse analogOutputResponse  = responseMessage as ReadAnalogOutputResponse;
                        if (analogOutputResponse != null)
                        {
                            row.Cells[(int)Column.Value].Value  = analogOutputResponse.AnalogValue.ToString();
                            row.Cells[(int)Column.Status].Value = analogOutputResponse.Status.ToString();
                        }
                        break;

                    case N2Region.BinaryInput:
                        ReadBinaryInputResponse binaryInputResponse  = responseMessage as ReadBinaryInputResponse;
                        if (binaryInputResponse != null)
                        {
                            // The raw byte is decoded into a status object; the Value column shows
                            // its CurrentState and the Status column its full text.
                            BinaryInputStatus status = new BinaryInputStatus(binaryInputResponse.ByteValue);
                            row.Cells[(int)Column.Value].Value  = status.CurrentState.ToString();
                            row.Cells[(int)Column.Status].Value = status.ToString();
                        }
                        break;

                    case N2Region.BinaryOutput:
                        ReadBinaryOutputResponse binaryOutputResponse  = responseMessage as ReadBinaryOutputResponse;
                        if (binaryOutputResponse != null)
                        {
                            BinaryOutputStatus status = new BinaryOutputStatus(binaryOutputResponse.ByteValue);
                            row.Cells[(int)Column.Value].Value  = status.CurrentState.ToString();
                            row.Cells[(int)Column.Status].Value = status.ToString();
                        }
                        break;

                    case N2Region.InternalByte:
                        ReadInternalParameterResponse characterResponse  = responseMessage as ReadInternalParameterResponse;
                        if (characterResponse != null)
                        {
                            // Internal parameter values are stored as their raw values, not
                            // converted to strings like the other regions.
                            row.Cells[(int)Column.Value].Value  = characterResponse.ByteValue;
                            row.Cells[(int)Column.Status].Value = characterResponse.Status.ToString();
                        }
                        break;

                    case N2Region.InternalFloat:
                        ReadInternalParameterResponse floatResponse  = responseMessage as ReadInternalParameterResponse;
                        if (floatResponse != null)
                        {
                            row.Cells[(int)Column.Value].Value  = floatResponse.FloatValue;
                            row.Cells[(int)Column.Status].Value = floatResponse.Status.ToString();
                        }
                        break;

                    case N2Region.InternalInteger:
                        ReadInternalParameterResponse integerResponse  = responseMessage as ReadInternalParameterResponse;
                        if (integerResponse != null)
                        {
                            row.Cells[(int)Column.Value].Value  = integerResponse.IntegerValue;
                            row.Cells[(int)Column.Status].Value = integerResponse.Status.ToString();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Only a Reset error is acted on: the device is marked unidentified so the next tick
        /// identifies it again, and a message is queued for the list box.
        /// </summary>
        void IN2ResponseHandler.OnError(RequestMessage requestMessage, object requestData, ErrorMessage errorMessage)
        {
            if (errorMessage.Error == N2Error.Reset)
            {
                DeviceInfo deviceInfo;
                if (m_deviceInfoList.TryGetDeviceInfo(requestMessage.Address, out deviceInfo))
                {
                    deviceInfo.Identified = false;

                    // Produces text of the form "<device name> (<address>) Device Reset".
                    string message = string.Format("{0} ({1}) Device Reset", deviceInfo.Device.Name, deviceInfo.Address);
                    m_statusQueue.Enqueue(message);
                }
            }
        }

        /// <summary>
        /// A timed-out poll clears the acknowledge flag, so the next PollRequest is built without
        /// it; timeouts of other requests are ignored.
        /// </summary>
        void IN2ResponseHandler.OnTimeout(RequestMessage requestMessage, object requestData)
        {
            if (requestMessage is PollRequest)
            {
                DeviceInfo deviceInfo = requestData as DeviceInfo;
                if (deviceInfo != null)
                {
                    deviceInfo.PollAcknowlege = false;
                }
            }
        }

        /// <summary>
        /// Cancellations, for example from ClearRequests when the selected device changes, need no
        /// cleanup here.
        /// </summary>
        void IN2ResponseHandler.OnRequestCancelled(RequestMessage requestMessage, object requestData)
        {
            // Do nothing.
        }

#endregion

#region Event handlers

        /// <summary>
        /// ClosePort also stops the timer and clears the tree and grid.
        /// </summary>
        private void OnCloseTSButton_Click(object sender, EventArgs e)
        {
            ClosePort();
        }

        /// <summary>
        /// Opens a configuration dialog for analog and binary inputs and outputs; internal regions
        /// have no dialog and fall through without action.
        /// </summary>
        private void OnConfigurationMenuItem_Click(object sender, EventArgs e)
        {
            // Display the message dialog box based off the selected row.
            if (m_grid.SelectedRows.Count != 1)
                return;

            DataGridViewRow        row      = m_grid.SelectedRows[0];
            DataPointInfo          dataPoint = GetDataPointInfo(row);
            if (dataPoint != null)
            {
                N2Region  region = dataPoint.DataPoint.Region;
                switch (region)
                {
                    case N2Region.AnalogInput:
                        AIConfigurationDialog aiConfigurationDialog = new AIConfigurationDialog(m_port, dataPoint);
                        aiConfigurationDialog.ShowDialog(this);
                        break;

                    case N2Region.AnalogOutput:
                        AOConfigurationDialog aoConfigurationDialog = new AOConfigurationDialog(m_port, dataPoint);
                        aoConfigurationDialog.ShowDialog(this);
                        break;

                    case N2Region.BinaryInput:
                        BIConfigurationDialog biConfigurationDialog = new BIConfigurationDialog(m_port, dataPoint);
                        biConfigurationDialog.ShowDialog(this);
                        break;

                    case N2Region.BinaryOutput:
                        BOConfigurationDialog boConfigurationDialog = new BOConfigurationDialog(m_port, dataPoint);
                        boConfigurationDialog.ShowDialog(this);
                        break;
                }

            }
        }

        /// <summary>
        /// The dialog receives m_deviceInfoList itself, and the dependent data point list and
        /// address label are refreshed only when it returns OK.
        /// </summary>
        private void OnEditAddressesTSButton_Click(object sender, EventArgs e)
        {
            DeviceAddressListDialog dialog = new DeviceAddressListDialog(m_deviceInfoList);

            // Update the label with the new list of addresses.
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The data point index is keyed by address, so it is rebuilt for the new addresses.
                PopulateDataPointInfoList();
                UpdateAddressListLabel();
            }
        }

        /// <summary>
        /// Recomputes every item's enabled state from the current selection each time the menu
        /// opens; read and monitor accept several rows, the rest need exactly one.
        /// </summary>
        private void OnGridContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            int numSelectedItems = m_grid.SelectedRows.Count;

            m_gridMonitorMenuItem.Enabled       = numSelectedItems >= 1;
            m_gridReadMenuItem.Enabled          = numSelectedItems >= 1;
            m_gridWriteMenuItem.Enabled         = numSelectedItems == 1;
            m_gridOverrideMenuItem.Enabled      = numSelectedItems == 1;
            m_gridOverrideReleaseMenuItem.Enabled = numSelectedItems == 1;
            // Several rows may mix monitored and unmonitored points, so Indeterminate is the
            // default until one row is examined.
            m_gridMonitorMenuItem.CheckState    = CheckState.Indeterminate;

            if (numSelectedItems == 1)
            {
                DataGridViewRow        row       = m_grid.SelectedRows[0];
                DataPointInfo          dataPoint = GetDataPointInfo(row);
                if (dataPoint != null)
                {
                    m_gridMonitorMenuItem.CheckState  = dataPoint.Monitor ? CheckState.Checked : CheckState.Unchecked;
                    // Writing is offered only for internal regions and configuration only for the
                    // others, matching the two dialogs' supported regions.
                    m_gridWriteMenuItem.Enabled       = N2RegionTool.IsInternal(dataPoint.DataPoint.Region);
                    m_gridConfigurationMenuItem.Enabled = !(N2RegionTool.IsInternal(dataPoint.DataPoint.Region));
                }
            }
        }

        /// <summary>
        /// Toggles monitoring for all selected rows to one common value taken as the inverse of the
        /// first row in SelectedRows; for example, if that row is monitored and a second is not,
        /// both become unmonitored.
        /// </summary>
        private void OnGridMonitorMenuItem_Click(object sender, EventArgs e)
        {
            if (m_grid.SelectedRows.Count <= 0)
                return;

            bool setMonitorState   = true;
            bool monitorState      = false;
            foreach (DataGridViewRow row in m_grid.SelectedRows)
            {
                DataPointInfo          dataPoint = GetDataPointInfo(row);

                // Set the monitor state based off the first checked row.
                if (setMonitorState)
                {
                    setMonitorState = false;
                    monitorState    = !dataPoint.Monitor;
                }

                if (dataPoint != null)
                {
                    dataPoint.Monitor                 = monitorState;
                    // The Monitor cell is updated directly because the grid is not data-bound to
                    // the DataPointInfo objects.
                    row.Cells[(int)Column.Monitor].Value = monitorState;
                }
            }
        }

        /// <summary>
        /// A right click on a row outside the current selection selects just that row, so the
        /// context menu acts on it; a right click inside a multi-row selection keeps the selection.
        /// </summary>
        private void OnGrid_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hitTest = m_grid.HitTest(e.X, e.Y);
                if (hitTest.Type == DataGridViewHitTestType.Cell)
                {
                    if (!m_grid.Rows[hitTest.RowIndex].Selected)
                    {
                        // Clear previous selection and select only the row
                        // that the right click took place on.
                        m_grid.ClearSelection();
                        m_grid.Rows[hitTest.RowIndex].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// The dialog receives the port and the data point, so it builds and sends the override
        /// itself.
        /// </summary>
        private void OnGridOverrideMenuItem_Click(object sender, EventArgs e)
        {
            // Display the override dialog box based off the selected row.
            if (m_grid.SelectedRows.Count != 1)
                return;

            DataGridViewRow        row      = m_grid.SelectedRows[0];
            DataPointInfo          dataPoint = GetDataPointInfo(row);
            if (dataPoint != null)
            {
                // Create the dialog based on the data point type and then display it.
                OverrideDialog dialog = new OverrideDialog(m_port, dataPoint);
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Builds a release request from the data point's region, device address and object number
        /// and sends it without request data.
        /// </summary>
        private void OnGridOverrideReleaseMenuItem_Click(object sender, EventArgs e)
        {
            // Release the override of the selected row.
            if (m_grid.SelectedRows.Count != 1)
                return;

            DataGridViewRow        row      = m_grid.SelectedRows[0];
            DataPointInfo          dataPoint = GetDataPointInfo(row);
            if (dataPoint != null)
            {
                // Create the release override request. Ignore the data returned.
                OverrideReleaseRequest releaseOverideRequest = new OverrideReleaseRequest(dataPoint.DataPoint.Region);
                releaseOverideRequest.Address = dataPoint.DeviceInfo.Address;
                releaseOverideRequest.ObjectNumber = dataPoint.DataPoint.ObjectNumber;

                m_port.Send(releaseOverideRequest, this);
            }
        }

        /// <summary>
        /// Sends one read per selected row; results arrive in OnResponse and update each row.
        /// </summary>
        private void OnGridReadMenuItem_Click(object sender, EventArgs e)
        {
            // Read the selected rows.
            if (m_grid.SelectedRows.Count <= 0)
                return;

            // Queue up requests for all the selected rows.
            foreach (DataGridViewRow row in m_grid.SelectedRows)
            {
                DataPointInfo dataPoint = GetDataPointInfo(row);
                if (dataPoint != null)
                {
                    ReadDataPoint(dataPoint);
                }
            }
        }

        /// <summary>
        /// Only internal-region data points get a write dialog; other regions are ignored.
        /// </summary>
        private void OnGridWriteMenuItem_Click(object sender, EventArgs e)
        {
            // Write to the selected item. Only 1 row should actually be selected.
            if (m_grid.SelectedRows.Count != 1)
                return;

            DataGridViewRow        row      = m_grid.SelectedRows[0];
            DataPointInfo          dataPoint = GetDataPointInfo(row);
            if (dataPoint != null)
            {
                if (N2RegionTool.IsInternal(dataPoint.DataPoint.Region))
                {
                    // Fow now only internal character, float and integer regions can be written to.
                    WriteInternalParameterDialog dialog = new WriteInternalParameterDialog(m_port, dataPoint);
                    dialog.ShowDialog(this);
                }
            }
        }

        private void OnListBoxContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            m_listBoxClearMenuItem.Enabled = m_listBox.Items.Count > 0;
        }

        private void OnListBoxClearMenuItem_Click(object sender, EventArgs e)
        {
            m_listBox.Items.Clear();
        }

        /// <summary>
        /// OpenPort reports failures itself and resets the interface.
        /// </summary>
        private void OnOpenTSButton_Click(object sender, EventArgs e)
        {
            OpenPort();
        }

        /// <summary>
        /// The device list must be rebuilt first because the data point list is built from it.
        /// </summary>
        private void OnProductTSComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateDeviceInfoList();
            PopulateDataPointInfoList();
            UpdateAddressListLabel();
        }

        /// <summary>
        /// UpdateInterface follows because Open and the port combo depend on whether any port is
        /// now selected.
        /// </summary>
        private void OnRefreshPortsTSButton_Click(object sender, EventArgs e)
        {
            PopulatePortComboBox();
            UpdateInterface();
        }

        /// <summary>
        /// The timer is stopped while the work runs so ticks cannot pile up, and the finally block
        /// restarts it even if a step throws.
        /// </summary>
        private void OnTimer_Tick(object sender, EventArgs e)
        {
            m_timer.Stop();
            try
            {
                UpdateDevice();
                // UpdateData runs after UpdateDevice and skips the tick whenever the port reports
                // pending requests, so reads go out only on ticks with nothing pending.
                UpdateData();
                UpdateStatusList();
            }
            finally
            {
                m_timer.Start();
            }
        }

        /// <summary>
        /// Rebuilds the grid and the row map for the newly selected device.
        /// </summary>
        private void OnTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Clear any pending requests before updating the data grid.
            m_port.ClearRequests();
            PopulateGrid();
        }

#endregion

#region Methods

        /// <summary>
        /// Load the settings used by the program.
        /// </summary>
        private void LoadProgramSettings()
        {
            // Settings may not be assigned yet; nothing is applied then.
            if (this.ProgramSettings == null)
                return;

            // The product is set first because changing it rebuilds the device list with
            // configured defaults, which the saved addresses then overwrite.
            ComboBoxTool.SetValue(m_productTSComboBox,  this.ProgramSettings[ProgramSetting.Product]);
            // Saved addresses are applied only when their count matches the product's device
            // count.
            SetDeviceAddressList(this.ProgramSettings[ProgramSetting.DeviceAddresses]);
            ComboBoxTool.SetValue(m_portNameTSComboBox, this.ProgramSettings[ProgramSetting.PortName]);
        }

        /// <summary>
        /// Save the settings used by the program.
        /// </summary>
        private void SaveProgramSettings()
        {
            // Called from OpenPort after the port opened, so only a working product, address and
            // port combination is stored.
            if (this.ProgramSettings == null)
                return;

            this.ProgramSettings[ProgramSetting.Product]         = ComboBoxTool.GetTextValue(m_productTSComboBox);
            this.ProgramSettings[ProgramSetting.DeviceAddresses] = GetDeviceAddressList();
            this.ProgramSettings[ProgramSetting.PortName]        = ComboBoxTool.GetTextValue(m_portNameTSComboBox);
        }

        /// <summary>
        /// Adds a message about the change of status into a form for diplaying.
        /// </summary>
        /// <param name="dataPointInfo">Data point information which needs to have its status displayed.</param>
        /// <param name="status">The status of the data point.</param>
        private void AddCosMessage(DataPointInfo dataPointInfo, object status)
        {
            // Produces text of the form "COS on '<full name>': <status>" and queues it for the
            // next timer tick.
            string message = string.Format("COS on '{0}': {1}", dataPointInfo.FullName, status.ToString());
            m_statusQueue.Enqueue(message);
        }

        /// <summary>
        /// Closes the port.
        /// </summary>
        private void ClosePort()
        {
            // Shows a wait cursor while closing; the timer stops so no further identify, poll or
            // read requests are sent, and UpdateInterface hides the data panel.
            using (new AutoWaitCursor(this))
            {
                m_port.Close();
                m_timer.Stop();
                m_treeView.Nodes.Clear();
                m_grid.Rows.Clear();
                UpdateInterface();
            }
        }

        /// <summary>
        /// Gets a comma-delimited list of addresses used in the N2Network.
        /// </summary>
        /// <returns>Comma-delimited list of addresses.</returns>
        private string GetDeviceAddressList()
        {
            // Joins the addresses in list order with commas; for addresses 101, 102 and 103 this
            // gives "101,102,103", and an empty list gives an empty string.
            int addressCount = m_deviceInfoList.Count;
            // Capacity allows about five characters per address: up to three digits plus a comma.
            System.Text.StringBuilder addressList = new System.Text.StringBuilder(5 * addressCount);
            for (int i = 0; i < addressCount; i++)
            {
                if (i > 0)
                {
                    addressList.Append(',');
                }

                addressList.Append(m_deviceInfoList[i].Address);
            }

            return addressList.ToString();
        }

        /// <summary>
        /// Set the device addresses to the list of comma-delimited values. If the number of addresses in the list does not match the expected number
        /// of device info the list will not be changed.
        /// </summary>
        /// <param name="list">Comma-delimited list of addresses.</param>
        private void SetDeviceAddressList(string list)
        {
            // Null or empty input leaves the addresses unchanged.
            if (string.IsNullOrEmpty(list))
                return;

            string[] addresses = list.Split(new char[]{','});
            List<byte> byteList = new List<byte>(addresses.Length);
            for (int i = 0; i < addresses.Length; i++)
            {
                byte value;
                // Entries that are not valid byte values (0 to 255) or repeat an earlier address
                // are dropped; for "101,102,102,abc" the list becomes 101 and 102.
                if (byte.TryParse(addresses[i], out value) && !byteList.Contains(value))
                {
                    byteList.Add(value);
                }
            }

            // Addresses are applied in order only when the cleaned list has exactly one entry per
            // device; with the example above, a product with two devices accepts it and one with
            // three ignores it.
            if (byteList.Count == m_deviceInfoList.Count)
            {
                for (int i = 0; i < byteList.Count; i++)
                {
                    m_deviceInfoList[i].Address = byteList[i];
                }

                // The data point list and label are rebuilt because both depend on the device
                // addresses.
                PopulateDataPointInfoList();
                UpdateAddressListLabel();
            }
        }

        private Configuration.Product GetSelectedProduct()
        {
            // The combo box holds product names, so the selected string is the key into the
            // configured products.
            return m_configurations.Products[m_productTSComboBox.SelectedItem as string];
        }

        /// <summary>
        /// Get the name of the device selected in the tree view.
        /// </summary>
        /// <returns>Name of the selected device of an emtpy string if nothing is selected.</returns>
        private string GetSelectedDeviceName()
        {
            // Callers compare the returned text with device names to find the active device.
            if (m_treeView.SelectedNode == null)
                return string.Empty;

            return m_treeView.SelectedNode.Text;
        }

        /// <summary>
        /// Opens the port associated with the currently selected port name.
        /// </summary>
        private void OpenPort()
        {
            // Any exception from opening or setup is shown to the user, and ClosePort then resets
            // the port, timer, tree, grid and buttons.
            try
            {
                // Get the port name to use.
                string portName = ComboBoxTool.GetTextValue(m_portNameTSComboBox);
                // Without a port name nothing is opened and the interface is left as is.
                if (portName == null)
                    return;

                // Open the port then run timer to commuicate with the devices.
                m_port.Open(portName);
                SaveProgramSettings();
                m_timer.Start();
                // PopulateTreeView selects the first device, which raises AfterSelect and fills
                // the grid.
                PopulateTreeView();
                UpdateInterface();
            }
            catch (Exception ex)
            {
                MessageBoxes.ShowError(ex.Message);
                this.ClosePort();
            }
        }

        /// <summary>
        /// Populates the port combo box with all of the available serial port names.
        /// </summary>
        private void PopulatePortComboBox()
        {
            // Rebuilds the port list from the names reported by SerialPort.GetPortNames, sorted
            // and with the first entry selected.
            using (new AutoWaitCursor(this))
            {
                ToolStripComboBox comboBox = m_portNameTSComboBox;
                comboBox.BeginUpdate();
                // The DataSource is cleared first because Windows Forms does not allow changing
                // Items on a bound combo box.
                comboBox.ComboBox.DataSource = null;
                comboBox.Items.Clear();
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                // Sorted must be false for a data-bound combo box, so sorting is done on the list
                // before binding.
                comboBox.Sorted = false;

                string[] portNames = SerialPort.GetPortNames();
                System.Collections.ArrayList portList = new System.Collections.ArrayList(portNames.Length);
                foreach (string portName in portNames)
                {
                    portList.Add(new PortNameNumber(portName));
                }

                // The order comes from PortNameNumber's own comparison.
                portList.Sort();

                comboBox.ComboBox.DataSource = portList;
                // With no ports the selection stays at -1, and UpdateInterface then disables Open
                // and the port combo.
                if (comboBox.Items.Count > 0)
                {
                    comboBox.SelectedIndex = 0;
                }

                comboBox.EndUpdate();
            }
        }

        /// <summary>
        /// Populates the name of the products.
        /// </summary>
        private void PopulateProductComboBox()
        {
            // Lists every configured product by name and selects the first, which raises
            // SelectedIndexChanged and builds the device and data point lists.
            ToolStripComboBox comboBox = m_productTSComboBox;
            comboBox.BeginUpdate();
            comboBox.Items.Clear();

            foreach (Configuration.Product product in m_configurations.Products)
            {
                comboBox.Items.Add(product.Name);
            }

            if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }

            comboBox.EndUpdate();
        }

        /// <summary>
        /// Populates the data grid with the column headers.
        /// </summary>
        private void PopulateGridColumnHeaders()
        {
            // Creates one grid column per Column value and uses the enum value as the column
            // index, so the values must stay contiguous from zero.
            DataGridView grid = m_grid;
            grid.Columns.Clear();

            System.Array enumValues = Enum.GetValues(typeof(Column));
            if (enumValues.Length == 0)
                return;

            grid.ColumnCount = enumValues.Length;
            for (int i = 0; i < enumValues.Length; i++)
            {
                Column column = (Column)enumValues.GetValue(i);
                // The Description attribute supplies the header text; a value with an empty
                // description gives a hidden column.
                string description = EnumTool.GetDescription(column);

                DataGridViewColumn gridColumn  = grid.Columns[(int)column];
                gridColumn.HeaderText          = description;
                gridColumn.HeaderCell.Style.WrapMode = DataGridViewTriState.False;
                gridColumn.HeaderCell.Style.Padding = new Padding(0, 3, 0, 3);

                // If the description is empty then don't display the column.
                if (string.IsNullOrEmpty(description))
                {
                    gridColumn.Visible = false;
                }
            }

            // The last column, Status, stretches to fill the remaining width.
            grid.Columns[enumValues.Length - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        /// <summary>
        /// Populate the list of data point information based on the currently selected product.
        /// </summary>
        private void PopulateDataPointInfoList()
        {
            // Replaces every DataPointInfo with a new one per configured data point of each
            // device, so any state kept on the old objects is lost and grid rows tagged with old
            // IDs no longer resolve.
            m_dataPointInfoList.Clear();
            for (int i = 0; i < m_deviceInfoList.Count; i++)
            {
                DeviceInfo deviceInfo = m_deviceInfoList[i];
                foreach (Configuration.DataPoint dataPoint in deviceInfo.Device.DataPoints)
                {
                    DataPointInfo dataPointInfo = new DataPointInfo(dataPoint, deviceInfo);
                    m_dataPointInfoList.Add(dataPointInfo);
                }
            }
        }

        /// <summary>
        /// Populate the list of device information based on the currently selected product.
        /// </summary>
        private void PopulateDeviceInfoList()
        {
            // Creates one DeviceInfo per device of the selected product, in configuration order;
            // SetDeviceAddressList relies on that order.
            m_deviceInfoList.Clear();
            foreach (Configuration.Device device in GetSelectedProduct().Devices)
            {
                DeviceInfo deviceInfo = new DeviceInfo(device);
                m_deviceInfoList.Add(deviceInfo);
            }
        }

        /// <summary>
        /// Populate the grid with the list of data points associated with the device selected in the list view
        /// as well as the currently selected product.
        /// </summary>
        private void PopulateGrid()
        {
            // Clears the row map together with the rows so no entry points at a removed row.
            DataGridView grid = m_grid;
            m_dataPointRows.Clear();
            grid.Rows.Clear();
            string selectedDeviceName = GetSelectedDeviceName();

            foreach (DataPointInfo dataPointInfo in m_dataPointInfoList)
            {
                // Only data points of the device named by the selected tree node get rows.
                if (dataPointInfo.DeviceInfo.Device.Name == selectedDeviceName)
                {
                    int rowIndex = grid.Rows.Add();
                    DataGridViewRow row = grid.Rows[rowIndex];
                    // The Index column records the row position at insertion; the Tag, not this
                    // value, links the row to its data point.
                    row.Cells[(int)Column.Index].Value        = rowIndex;
                    row.Cells[(int)Column.DataPoint].Value    = dataPointInfo.DataPoint.Name;
                    row.Cells[(int)Column.Region].Value       = EnumTool.GetDescription(dataPointInfo.DataPoint.Region);
                    row.Cells[(int)Column.ObjectNumber].Value = dataPointInfo.DataPoint.ObjectNumber;
                    row.Cells[(int)Column.Monitor].Value      = dataPointInfo.Monitor;
                    row.Tag                                   = dataPointInfo.ID;

                    // Cache the data point id and the data grid row for faster lookup.
                    m_dataPointRows.Add(dataPointInfo.ID, row);
                }
            }
        }

        /// <summary>
        /// Adds one node per device, tagged with the device ID, then selects the first node, which
        /// raises AfterSelect and fills the grid.
        /// </summary>
        private void PopulateTreeView()
        {
            TreeView treeView = m_treeView;
            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            foreach (DeviceInfo deviceInfo in m_deviceInfoList)
            {
                treeView.Nodes.Add(deviceInfo.Device.Name).Tag = deviceInfo.ID;
            }

            treeView.EndUpdate();
            treeView.SelectedNode = treeView.Nodes[0];
        }

        /// <summary>
        /// Shows at most 16 addresses and then "..."; with 20 devices the label reads the first 16
        /// addresses followed by ",...".
        /// </summary>
        private void UpdateAddressListLabel()
        {
            int addressCount = m_deviceInfoList.Count;
            System.Text.StringBuilder addressList = new System.Text.StringBuilder(5 * addressCount);
            for (int i = 0; i < addressCount; i++)
            {
                if (i > 0)
                {
                    addressList.Append(',');
                }

                if (i < 16)
                {
                    addressList.Append(m_deviceInfoList[i].Address);
                }
                else
                {
                    addressList.Append("...");
                    break;
                }
            }

            m_addressesListTSLabel.Text = addressList.ToString();
        }

        /// <summary>
        /// Identifies the specified device. Does nothing if the device is already identified.
        /// </summary>
        /// <param name="deviceInfo">Device to identify.</param>
        private void IdentifyDevice(DeviceInfo deviceInfo)
        {
            // Identified devices are skipped, so repeated ticks send no repeated identify
            // requests.
            if (deviceInfo.Identified)
                return;

            IdentifyRequest request = new IdentifyRequest();
            request.Address = deviceInfo.Address;
            // The response handler finds this device by the request address, not the request data.
            m_port.Send(request, deviceInfo, this);
        }

        /// <summary>
        /// Polls the specified device and waits until it has been about 5 seconds since the last poll.
        /// </summary>
        /// <param name="deviceInfo">Device to poll.</param>
        private void PollDevice(DeviceInfo deviceInfo)
        {
            // Unidentified devices are not polled; UpdateDevice identifies them first.
            if (!deviceInfo.Identified)
                return;

            // Limits polls to one every PollInterval seconds; if the last poll was 3 seconds ago,
            // 3 is less than 5 and this tick sends nothing.
            if ((DateTime.Now - deviceInfo.LastPollTime).TotalSeconds < PollInterval)
                return;

            // The time is recorded before sending, so a timed-out poll still waits the full
            // interval before the next one.
            deviceInfo.LastPollTime = DateTime.Now;

            // The flag reflects the last poll outcome: set by a change-of-state response, cleared
            // by NoCos or a timeout.
            var request             = new PollRequest(deviceInfo.PollAcknowlege);
            request.Address         = deviceInfo.Address;

            m_port.Send(request, deviceInfo, this);
        }

        private void ReadDataPoint(DataPointInfo dataPointInfo)
        {
            // Builds the request that matches the data point's region; analog points ask for the
            // analog value, binary points for the status, and internal points use one request type
            // carrying the region. Other regions send nothing.
            switch (dataPointInfo.DataPoint.Region)
            {
                case N2Region.AnalogInput:
                    ReadAnalogInputRequest readAnalogInputRequest = new ReadAnalogInputRequest(AnalogInputAttribute.AnalogValue);
                    readAnalogInputRequest.Address     = dataPointInfo.DeviceInfo.Address;
                    readAnalogInputRequest.ObjectNumber = dataPointInfo.DataPoint.ObjectNumber;
                    // The DataPointInfo travels as request data so OnResponse can find the grid
                    // row to update.
                    m_port.Send(readAnalogInputRequest, dataPointInfo, this);
                    break;

                case N2Region.AnalogOutput:
                    ReadAnalogOutputRequest readAnalogOutputRequest = new ReadAnalogOutputRequest(AnalogOutputAttribute.AnalogValue);
                    readAnalogOutputRequest.Address     = dataPointInfo.DeviceInfo.Address;
                    readAnalogOutputRequest.ObjectNumber = dataPointInfo.DataPoint.ObjectNumber;
                    m_port.Send(readAnalogOutputRequest, dataPointInfo, this);
                    break;

                case N2Region.BinaryInput:
                    ReadBinaryInputRequest readBinaryInputRequest = new ReadBinaryInputRequest(BinaryInputAttribute.Status);
                    readBinaryInputRequest.Address      = dataPointInfo.DeviceInfo.Address;
                    readBinaryInputRequest.ObjectNumber = dataPointInfo.DataPoint.ObjectNumber;
                    m_port.Send(readBinaryInputRequest, dataPointInfo, this);
                    break;

                case N2Region.BinaryOutput:
                    ReadBinaryOutputRequest readBinaryOutputRequest = new ReadBinaryOutputRequest(BinaryOutputAttribute.Status);
                    readBinaryOutputRequest.Address      = dataPointInfo.DeviceInfo.Address;
                    readBinaryOutputRequest.ObjectNumber = dataPointInfo.DataPoint.ObjectNumber;
                    m_port.Send(readBinaryOutputRequest, dataPointInfo, this);
                    break;

                case N2Region.InternalByte:
                    ReadInternalParameterRequest readCharacterParameterRequest = new ReadInternalParameterRequest(N2Region.InternalByte);
                    readCharacterParameterRequest.Address     = dataPointInfo.DeviceInfo.Address;
                    readCharacterParameterRequest.ObjectNumber = dataPointInfo.DataPoint.ObjectNumber;
                    m_port.Send(readCharacterParameterRequest, dataPointInfo, this);
                    break;

                case N2Region.InternalFloat:
                    ReadInternalParameterRequest readFloatParameterRequest = new ReadInternalParameterRequest(N2Region.InternalFloat);
                    readFloatParameterRequest.Address     = dataPointInfo.DeviceInfo.Address;
                    readFloatParameterRequest.ObjectNumber = dataPointInfo.DataPoint.ObjectNumber;
                    m_port.Send(readFloatParameterRequest, dataPointInfo, this);
                    break;

                case N2Region.InternalInteger:
                    ReadInternalParameterRequest readIntgerParameterRequest = new ReadInternalParameterRequest(N2Region.InternalInteger);
                    readIntgerParameterRequest.Address     = dataPointInfo.DeviceInfo.Address;
                    readIntgerParameterRequest.ObjectNumber = dataPointInfo.DataPoint.ObjectNumber;
                    m_port.Send(readIntgerParameterRequest, dataPointInfo, this);
                    break;
            }
        }

        /// <summary>
        /// Handles identifying and polling the device currently selected in the tree view.
        /// </summary>
        private void UpdateDevice()
        {
            // Only the device selected in the tree is serviced, with one step per tick: identify
            // it if needed, otherwise poll it.
            string deviceName = GetSelectedDeviceName();
            DeviceInfo deviceInfo;
            if (m_deviceInfoList.TryGetDeviceInfo(deviceName, out deviceInfo))
            {
                if (!deviceInfo.Identified)
                {
                    IdentifyDevice(deviceInfo);
                }
                else
                {
                    PollDevice(deviceInfo);
                }
            }
        }

        /// <summary>
        /// Handles updating the data displayed in the grid.
        /// </summary>
        private void UpdateData()
        {
            // Do nothing if device is busy.
            if (m_port.PendingRequests > 0)
                return;

            // Only data points of the selected, identified device are considered.
            string selectedDeviceName = GetSelectedDeviceName();

            foreach (DataPointInfo dataPointInfo in m_dataPointInfoList)
            {
                if ((dataPointInfo.DeviceInfo.Device.Name == selectedDeviceName) && dataPointInfo.DeviceInfo.Identified)
                {
                    TimeSpan diff = DateTime.Now - dataPointInfo.LastReadTime;
                    // The test uses diff.Seconds, the seconds part of the span: a point read 3
                    // seconds ago gives 3 > 1 and is read again, while one read 1.5 seconds ago
                    // gives 1 and waits. Unmonitored points are never read here.
                    int needsUpdate = (dataPointInfo.Monitor && diff.Seconds > DataPointUpdateInterval) ? 1 : 0;

                    // The expression equals needsUpdate, so a read is sent exactly when
                    // needsUpdate is 1.
                    if ((0 | needsUpdate) == 1)
                    {
                        ReadDataPoint(dataPointInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Displays all status messages in the list.
        /// </summary>
        private void UpdateStatusList()
        {
            // Drains every queued message on each tick, inserting each at the top so the newest
            // appears first.
            while (m_statusQueue.Count > 0)
            {
                string message = m_statusQueue.Dequeue();
                // At 100 entries the bottom, oldest entry is removed before inserting, keeping the
                // list at no more than 100.
                if (m_listBox.Items.Count == 100)
                {
                    m_listBox.Items.RemoveAt(99);
                }

                m_listBox.Items.Insert(0, message);
            }
        }

        /// <summary>
        /// Updates the interface so that the correct buttons are enabled and
        /// correct labels are displayed for the comm port.
        /// </summary>
        private void UpdateInterface()
        {
            // Product, addresses and port refresh are locked while the port is open; Open and the
            // port combo also need a selected port, and the data panel is shown only while open.
            bool commPortIsOpen = m_port.IsOpen;
            bool portIsSelected = m_portNameTSComboBox.SelectedIndex >= 0;

            m_productTSComboBox.Enabled       = !commPortIsOpen;
            m_editAddressesTSButton.Enabled   = !commPortIsOpen;
            m_portNameTSComboBox.Enabled      = portIsSelected && !commPortIsOpen;
            m_refreshPortsTSButton.Enabled    = !commPortIsOpen;
            m_openTSButton.Enabled            = portIsSelected && !commPortIsOpen;
            m_closeTSButton.Enabled           = commPortIsOpen;
            m_dataPanel.Visible               = commPortIsOpen;
        }

        /// <summary>
        /// Attempts to get the data point information associated with the row.
        /// </summary>
        /// <returns>The data point information or null on failure.</returns>
        private DataPointInfo GetDataPointInfo(DataGridViewRow row)
        {
            // A null row is a caller error and throws; a missing or unmatched ID returns null
            // instead.
            if (row == null)
                throw new ArgumentNullException();

            // We're using a row.Tag for ID rather than going though the row.Cells[(int)Column.Index].Value because
            // Sorting will screw up the relationship between the row index and the row.Index enum used to the data point
            // info list.
            try
            {
                // Any failure in the cast or lookup is swallowed, so callers must check for null.
                Guid rowID = (Guid)row.Tag;
                return m_dataPointInfoList[rowID];
            }
            // Thrown when the Guid could not be found.
            catch { }

            return null;
        }

#endregion

#region TesterControl Overrides

        /// <summary>
        /// Reapplies product, addresses and port name whenever new settings are assigned.
        /// </summary>
        protected override void OnProgramSettingsChanged()
        {
            base.OnProgramSettingsChanged();
            LoadProgramSettings();
        }

        /// <summary>
        /// Closing the port also stops the timer so no further requests are sent.
        /// </summary>
        public override void ShutDown()
        {
            base.ShutDown();

            // Close the port before exiting.
            ClosePort();
        }

#endregion

#region Component Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(N2Tester));
            this.m_timer = new System.Windows.Forms.Timer(this.components);
            this.m_configurationToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_productTSLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_productTSComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.m_addressesTSLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_addressesListTSLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_editAddressesTSButton = new System.Windows.Forms.ToolStripButton();
            this.m_gridContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_gridReadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_gridWriteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_gridMonitorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_gridOverrideBreakMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.m_gridOverrideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_gridOverrideReleaseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_gridConfigurationBreakMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.m_gridConfigurationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_dataPanel = new System.Windows.Forms.Panel();
            this.m_grid = new System.Windows.Forms.DataGridView();
            this.m_horizontalSplitter = new System.Windows.Forms.Splitter();
            this.m_listBox = new System.Windows.Forms.ListBox();
            this.m_listBoxContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_listBoxClearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_verticalSplitter = new System.Windows.Forms.Splitter();
            this.m_treeViewPanel = new System.Windows.Forms.Panel();
            this.m_treeView = new System.Windows.Forms.TreeView();
            this.m_treeViewImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_treeViewToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_devicesLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_portToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_portTSLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_portNameTSComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.m_refreshPortsTSButton = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_openTSButton = new System.Windows.Forms.ToolStripButton();
            this.m_closeTSButton = new System.Windows.Forms.ToolStripButton();
            this.m_configurationToolStrip.SuspendLayout();
            this.m_gridContextMenuStrip.SuspendLayout();
            this.m_dataPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).BeginInit();
            this.m_listBoxContextMenuStrip.SuspendLayout();
            this.m_treeViewPanel.SuspendLayout();
            this.m_treeViewToolStrip.SuspendLayout();
            this.m_portToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_timer
            // 
            this.m_timer.Tick += new System.EventHandler(this.OnTimer_Tick);
            // 
            // m_configurationToolStrip
            // 
            this.m_configurationToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_configurationToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_productTSLabel,
            this.m_productTSComboBox,
            this.m_addressesTSLabel,
            this.m_addressesListTSLabel,
            this.m_editAddressesTSButton});
            this.m_configurationToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_configurationToolStrip.Name = "m_configurationToolStrip";
            this.m_configurationToolStrip.Padding = new System.Windows.Forms.Padding(5, 4, 1, 4);
            this.m_configurationToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.m_configurationToolStrip.Size = new System.Drawing.Size(663, 31);
            this.m_configurationToolStrip.TabIndex = 12;
            // 
            // m_productTSLabel
            // 
            this.m_productTSLabel.Margin = new System.Windows.Forms.Padding(0);
            this.m_productTSLabel.Name = "m_productTSLabel";
            this.m_productTSLabel.Size = new System.Drawing.Size(52, 23);
            this.m_productTSLabel.Text = "Product:";
            // 
            // m_productTSComboBox
            // 
            this.m_productTSComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_productTSComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_productTSComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.m_productTSComboBox.Name = "m_productTSComboBox";
            this.m_productTSComboBox.Size = new System.Drawing.Size(200, 23);
            this.m_productTSComboBox.SelectedIndexChanged += new System.EventHandler(this.OnProductTSComboBox_SelectedIndexChanged);
            // 
            // m_addressesTSLabel
            // 
            this.m_addressesTSLabel.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.m_addressesTSLabel.Name = "m_addressesTSLabel";
            this.m_addressesTSLabel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_addressesTSLabel.Size = new System.Drawing.Size(101, 23);
            this.m_addressesTSLabel.Text = "Device Addresses:";
            this.m_addressesTSLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_addressesListTSLabel
            // 
            this.m_addressesListTSLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_addressesListTSLabel.Margin = new System.Windows.Forms.Padding(0);
            this.m_addressesListTSLabel.Name = "m_addressesListTSLabel";
            this.m_addressesListTSLabel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_addressesListTSLabel.Size = new System.Drawing.Size(16, 23);
            this.m_addressesListTSLabel.Text = "...";
            this.m_addressesListTSLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_editAddressesTSButton
            // 
            this.m_editAddressesTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_editAddressesTSButton.Image = global::N2.Tester.Properties.Resources.edit;
            this.m_editAddressesTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_editAddressesTSButton.Margin = new System.Windows.Forms.Padding(0);
            this.m_editAddressesTSButton.Name = "m_editAddressesTSButton";
            this.m_editAddressesTSButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_editAddressesTSButton.Size = new System.Drawing.Size(23, 23);
            this.m_editAddressesTSButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_editAddressesTSButton.Click += new System.EventHandler(this.OnEditAddressesTSButton_Click);
            // 
            // m_gridContextMenuStrip
            // 
            this.m_gridContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_gridReadMenuItem,
            this.m_gridWriteMenuItem,
            this.m_gridMonitorMenuItem,
            this.m_gridOverrideBreakMenuItem,
            this.m_gridOverrideMenuItem,
            this.m_gridOverrideReleaseMenuItem,
            this.m_gridConfigurationBreakMenuItem,
            this.m_gridConfigurationMenuItem});
            this.m_gridContextMenuStrip.Name = "m_gridContextMenuStrip";
            this.m_gridContextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.m_gridContextMenuStrip.Size = new System.Drawing.Size(162, 148);
            this.m_gridContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.OnGridContextMenuStrip_Opening);
            // 
            // m_gridReadMenuItem
            // 
            this.m_gridReadMenuItem.Name = "m_gridReadMenuItem";
            this.m_gridReadMenuItem.Size = new System.Drawing.Size(161, 22);
            this.m_gridReadMenuItem.Tag = "NetVarRead";
            this.m_gridReadMenuItem.Text = "&Read";
            this.m_gridReadMenuItem.Click += new System.EventHandler(this.OnGridReadMenuItem_Click);
            // 
            // m_gridWriteMenuItem
            // 
            this.m_gridWriteMenuItem.Name = "m_gridWriteMenuItem";
            this.m_gridWriteMenuItem.Size = new System.Drawing.Size(161, 22);
            this.m_gridWriteMenuItem.Tag = "NetVarWrite";
            this.m_gridWriteMenuItem.Text = "&Write...";
            this.m_gridWriteMenuItem.Click += new System.EventHandler(this.OnGridWriteMenuItem_Click);
            // 
            // m_gridMonitorMenuItem
            // 
            this.m_gridMonitorMenuItem.Name = "m_gridMonitorMenuItem";
            this.m_gridMonitorMenuItem.Size = new System.Drawing.Size(161, 22);
            this.m_gridMonitorMenuItem.Tag = "NetVarMonitor";
            this.m_gridMonitorMenuItem.Text = "&Monitor";
            this.m_gridMonitorMenuItem.Click += new System.EventHandler(this.OnGridMonitorMenuItem_Click);
            // 
            // m_gridOverrideBreakMenuItem
            // 
            this.m_gridOverrideBreakMenuItem.Name = "m_gridOverrideBreakMenuItem";
            this.m_gridOverrideBreakMenuItem.Size = new System.Drawing.Size(158, 6);
            // 
            // m_gridOverrideMenuItem
            // 
            this.m_gridOverrideMenuItem.Name = "m_gridOverrideMenuItem";
            this.m_gridOverrideMenuItem.Size = new System.Drawing.Size(161, 22);
            this.m_gridOverrideMenuItem.Text = "&Override...";
            this.m_gridOverrideMenuItem.Click += new System.EventHandler(this.OnGridOverrideMenuItem_Click);
            // 
            // m_gridOverrideReleaseMenuItem
            // 
            this.m_gridOverrideReleaseMenuItem.Name = "m_gridOverrideReleaseMenuItem";
            this.m_gridOverrideReleaseMenuItem.Size = new System.Drawing.Size(161, 22);
            this.m_gridOverrideReleaseMenuItem.Text = "Override &Release";
            this.m_gridOverrideReleaseMenuItem.Click += new System.EventHandler(this.OnGridOverrideReleaseMenuItem_Click);
            // 
            // m_gridConfigurationBreakMenuItem
            // 
            this.m_gridConfigurationBreakMenuItem.Name = "m_gridConfigurationBreakMenuItem";
            this.m_gridConfigurationBreakMenuItem.Size = new System.Drawing.Size(158, 6);
            // 
            // m_gridConfigurationMenuItem
            // 
            this.m_gridConfigurationMenuItem.Name = "m_gridConfigurationMenuItem";
            this.m_gridConfigurationMenuItem.Size = new System.Drawing.Size(161, 22);
            this.m_gridConfigurationMenuItem.Text = "Configuration...";
            this.m_gridConfigurationMenuItem.Click += new System.EventHandler(this.OnConfigurationMenuItem_Click);
            // 
            // m_dataPanel
            // 
            this.m_dataPanel.Controls.Add(this.m_grid);
            this.m_dataPanel.Controls.Add(this.m_horizontalSplitter);
            this.m_dataPanel.Controls.Add(this.m_listBox);
            this.m_dataPanel.Controls.Add(this.m_verticalSplitter);
            this.m_dataPanel.Controls.Add(this.m_treeViewPanel);
            this.m_dataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dataPanel.Location = new System.Drawing.Point(0, 62);
            this.m_dataPanel.Name = "m_dataPanel";
            this.m_dataPanel.Padding = new System.Windows.Forms.Padding(5);
            this.m_dataPanel.Size = new System.Drawing.Size(663, 469);
            this.m_dataPanel.TabIndex = 13;
            // 
            // m_grid
            // 
            this.m_grid.AllowUserToAddRows = false;
            this.m_grid.AllowUserToDeleteRows = false;
            this.m_grid.AllowUserToResizeRows = false;
            this.m_grid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.m_grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_grid.ContextMenuStrip = this.m_gridContextMenuStrip;
            this.m_grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.m_grid.GridColor = System.Drawing.SystemColors.Control;
            this.m_grid.Location = new System.Drawing.Point(182, 5);
            this.m_grid.Name = "m_grid";
            this.m_grid.ReadOnly = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.m_grid.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_grid.RowHeadersVisible = false;
            this.m_grid.RowHeadersWidth = 30;
            this.m_grid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.m_grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_grid.Size = new System.Drawing.Size(476, 359);
            this.m_grid.TabIndex = 11;
            this.m_grid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnGrid_MouseDown);
            // 
            // m_horizontalSplitter
            // 
            this.m_horizontalSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_horizontalSplitter.Location = new System.Drawing.Point(182, 364);
            this.m_horizontalSplitter.Name = "m_horizontalSplitter";
            this.m_horizontalSplitter.Size = new System.Drawing.Size(476, 5);
            this.m_horizontalSplitter.TabIndex = 16;
            this.m_horizontalSplitter.TabStop = false;
            // 
            // m_listBox
            // 
            this.m_listBox.ContextMenuStrip = this.m_listBoxContextMenuStrip;
            this.m_listBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_listBox.FormattingEnabled = true;
            this.m_listBox.Location = new System.Drawing.Point(182, 369);
            this.m_listBox.Name = "m_listBox";
            this.m_listBox.Size = new System.Drawing.Size(476, 95);
            this.m_listBox.TabIndex = 15;
            // 
            // m_listBoxContextMenuStrip
            // 
            this.m_listBoxContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_listBoxClearMenuItem});
            this.m_listBoxContextMenuStrip.Name = "m_listBoxContextMenuStrip";
            this.m_listBoxContextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.m_listBoxContextMenuStrip.Size = new System.Drawing.Size(102, 26);
            this.m_listBoxContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.OnListBoxContextMenuStrip_Opening);
            // 
            // m_listBoxClearMenuItem
            // 
            this.m_listBoxClearMenuItem.Name = "m_listBoxClearMenuItem";
            this.m_listBoxClearMenuItem.Size = new System.Drawing.Size(101, 22);
            this.m_listBoxClearMenuItem.Text = "&Clear";
            this.m_listBoxClearMenuItem.Click += new System.EventHandler(this.OnListBoxClearMenuItem_Click);
            // 
            // m_verticalSplitter
            // 
            this.m_verticalSplitter.Location = new System.Drawing.Point(177, 5);
            this.m_verticalSplitter.Name = "m_verticalSplitter";
            this.m_verticalSplitter.Size = new System.Drawing.Size(5, 459);
            this.m_verticalSplitter.TabIndex = 13;
            this.m_verticalSplitter.TabStop = false;
            // 
            // m_treeViewPanel
            // 
            this.m_treeViewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_treeViewPanel.Controls.Add(this.m_treeView);
            this.m_treeViewPanel.Controls.Add(this.m_treeViewToolStrip);
            this.m_treeViewPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_treeViewPanel.Location = new System.Drawing.Point(5, 5);
            this.m_treeViewPanel.Name = "m_treeViewPanel";
            this.m_treeViewPanel.Size = new System.Drawing.Size(172, 459);
            this.m_treeViewPanel.TabIndex = 14;
            // 
            // m_treeView
            // 
            this.m_treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_treeView.ImageIndex = 0;
            this.m_treeView.ImageList = this.m_treeViewImageList;
            this.m_treeView.Location = new System.Drawing.Point(0, 25);
            this.m_treeView.Name = "m_treeView";
            this.m_treeView.SelectedImageIndex = 1;
            this.m_treeView.ShowRootLines = false;
            this.m_treeView.Size = new System.Drawing.Size(170, 432);
            this.m_treeView.TabIndex = 13;
            this.m_treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeView_AfterSelect);
            // 
            // m_treeViewImageList
            // 
            this.m_treeViewImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_treeViewImageList.ImageStream")));
            this.m_treeViewImageList.TransparentColor = System.Drawing.Color.Magenta;
            this.m_treeViewImageList.Images.SetKeyName(0, "VSFolder_closed.bmp");
            this.m_treeViewImageList.Images.SetKeyName(1, "VSFolder_open.bmp");
            // 
            // m_treeViewToolStrip
            // 
            this.m_treeViewToolStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_treeViewToolStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.m_treeViewToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_treeViewToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_devicesLabel});
            this.m_treeViewToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_treeViewToolStrip.Name = "m_treeViewToolStrip";
            this.m_treeViewToolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.m_treeViewToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.m_treeViewToolStrip.Size = new System.Drawing.Size(170, 25);
            this.m_treeViewToolStrip.TabIndex = 0;
            // 
            // m_devicesLabel
            // 
            this.m_devicesLabel.Margin = new System.Windows.Forms.Padding(0);
            this.m_devicesLabel.Name = "m_devicesLabel";
            this.m_devicesLabel.Size = new System.Drawing.Size(46, 25);
            this.m_devicesLabel.Text = "Devices";
            // 
            // m_portToolStrip
            // 
            this.m_portToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_portToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_portTSLabel,
            this.m_portNameTSComboBox,
            this.m_refreshPortsTSButton,
            this.m_toolStripSeparator1,
            this.m_openTSButton,
            this.m_closeTSButton});
            this.m_portToolStrip.Location = new System.Drawing.Point(0, 31);
            this.m_portToolStrip.Name = "m_portToolStrip";
            this.m_portToolStrip.Padding = new System.Windows.Forms.Padding(5, 4, 1, 4);
            this.m_portToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.m_portToolStrip.Size = new System.Drawing.Size(663, 31);
            this.m_portToolStrip.TabIndex = 11;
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
            this.m_portNameTSComboBox.Size = new System.Drawing.Size(100, 23);
            // 
            // m_refreshPortsTSButton
            // 
            this.m_refreshPortsTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_refreshPortsTSButton.Image = ((System.Drawing.Image)(resources.GetObject("m_refreshPortsTSButton.Image")));
            this.m_refreshPortsTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_refreshPortsTSButton.Margin = new System.Windows.Forms.Padding(0);
            this.m_refreshPortsTSButton.Name = "m_refreshPortsTSButton";
            this.m_refreshPortsTSButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_refreshPortsTSButton.Size = new System.Drawing.Size(23, 23);
            this.m_refreshPortsTSButton.Tag = "RefreshPorts";
            this.m_refreshPortsTSButton.Text = "Refresh Ports";
            this.m_refreshPortsTSButton.Click += new System.EventHandler(this.OnRefreshPortsTSButton_Click);
            // 
            // m_toolStripSeparator1
            // 
            this.m_toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.m_toolStripSeparator1.Name = "m_toolStripSeparator1";
            this.m_toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // m_openTSButton
            // 
            this.m_openTSButton.Image = global::N2.Tester.Properties.Resources.network;
            this.m_openTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_openTSButton.Margin = new System.Windows.Forms.Padding(0);
            this.m_openTSButton.Name = "m_openTSButton";
            this.m_openTSButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_openTSButton.Size = new System.Drawing.Size(56, 23);
            this.m_openTSButton.Tag = "PortOpen";
            this.m_openTSButton.Text = "Open";
            this.m_openTSButton.Click += new System.EventHandler(this.OnOpenTSButton_Click);
            // 
            // m_closeTSButton
            // 
            this.m_closeTSButton.Image = global::N2.Tester.Properties.Resources.network_close;
            this.m_closeTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_closeTSButton.Margin = new System.Windows.Forms.Padding(0);
            this.m_closeTSButton.Name = "m_closeTSButton";
            this.m_closeTSButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.m_closeTSButton.Size = new System.Drawing.Size(56, 23);
            this.m_closeTSButton.Tag = "PortClose";
            this.m_closeTSButton.Text = "Close";
            this.m_closeTSButton.Click += new System.EventHandler(this.OnCloseTSButton_Click);
            // 
            // N2Tester
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_dataPanel);
            this.Controls.Add(this.m_portToolStrip);
            this.Controls.Add(this.m_configurationToolStrip);
            this.Name = "N2Tester";
            this.Size = new System.Drawing.Size(663, 531);
            this.m_configurationToolStrip.ResumeLayout(false);
            this.m_configurationToolStrip.PerformLayout();
            this.m_gridContextMenuStrip.ResumeLayout(false);
            this.m_dataPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).EndInit();
            this.m_listBoxContextMenuStrip.ResumeLayout(false);
            this.m_treeViewPanel.ResumeLayout(false);
            this.m_treeViewPanel.PerformLayout();
            this.m_treeViewToolStrip.ResumeLayout(false);
            this.m_treeViewToolStrip.PerformLayout();
            this.m_portToolStrip.ResumeLayout(false);
            this.m_portToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

#endregion
            
    }

#endregion

}
