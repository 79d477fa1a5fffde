/*
 * Finds devices on a MelveNix Modbus network and shows them in a tree, with one node per device
 * under a fixed root node. A WinForms timer drives a polling state machine that pings addresses,
 * asks each responder for its identity, and pings known devices again when they go quiet. Replies
 * come back through the IModbusResponseHandler callbacks, which queue responses for the next tick
 * or push the machine to Wait on errors. A sorted device list keyed by Modbus address mirrors the
 * tree, and changes to it raise DeviceAdded, DeviceRemoved and DeviceSelected. Nothing polls until
 * a Port is assigned, which enables the timer; a nonzero DeviceAddress limits polling to that one
 * address.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LORRIRIA;
using LORRIRIA.MelveNix;
using LORRIRIA.MelveNix.Packets;
using LORRIRIA.Modbus;
using LORRIRIA.Modbus.Packets;

namespace MelveNixControlPro
{
    /// <summary>
    /// Passes itself as the handler argument to AddRequest, OutstandingRequestCount and
    /// ClearRequests, and receives every reply, error, timeout and cancel for those requests
    /// through the interface methods below.
    /// </summary>
    public sealed class NetworkExplorer : UserControl, IModbusResponseHandler
    {
        #region Event Handling
        // Used when a device is added or removed.
        public delegate void DeviceEventHandler(Object sender, MelveNixDeviceEventArgs e);

        /// <summary>
        /// Carries the address, product and version of the device that a DeviceAdded, DeviceRemoved
        /// or DeviceSelected event refers to; the company is not included.
        /// </summary>
        public class MelveNixDeviceEventArgs
        {
            private readonly byte m_address;
            private readonly string m_product;
            private readonly string m_version;

            public MelveNixDeviceEventArgs(byte address, string product, string version)
            {
                m_address = address;
                m_product = product;
                m_version = version;
            }

            public byte ModbusAddress
            {
                get { return m_address; }
            }

            public string Product
            {
                get { return m_product; }
            }

            public string Version
            {
                get { return m_version; }
            }
        }

        public event DeviceEventHandler DeviceAdded;
        public event DeviceEventHandler DeviceRemoved;

        public event DeviceEventHandler DeviceSelected;

        /// <summary>
        /// Raised from UpdateDevice only the first time an address enters the device list, after
        /// its tree node has been built.
        /// </summary>
        private void OnDeviceAdded(MelveNixDeviceEventArgs e)
        {
            if (DeviceAdded != null)
            {
                DeviceAdded(this, e);
            }
        }

        /// <summary>
        /// Raised by RemoveDevice only when the address was actually in the device list, so
        /// removing an unknown address raises nothing.
        /// </summary>
        private void OnDeviceRemoved(MelveNixDeviceEventArgs e)
        {
            if (DeviceRemoved != null)
            {
                DeviceRemoved(this, e);
            }
        }

        /// <summary>
        /// Raised from the AfterSelect handler only when the newly selected device's address
        /// differs from the previously selected one.
        /// </summary>
        private void OnDeviceSelected(MelveNixDeviceEventArgs e)
        {
            if (DeviceSelected != null)
            {
                DeviceSelected(this, e);
            }
        }
        #endregion

        #region DeviceInfo
        /// <summary>
        /// Holds one identified device plus its polling bookkeeping: FailedRequests and
        /// LastResponse drive removal in FlagDevice, and LastCheckPingSent spaces out check pings
        /// in CheckAddressNeeded.
        /// </summary>
        private class DeviceInfo
        {
            #region Fields
            private byte m_address;
            private string m_company = string.Empty;
            private string m_product = string.Empty;
            private string m_version = string.Empty;
            private byte m_failedRequests = 0;
            private DateTime m_lastResponse = DateTime.MinValue;
            /// <summary>
            /// MinValue lets the first check-ping spacing test in CheckAddressNeeded pass at once.
            /// </summary>
            private DateTime m_lastCheckPingSent = DateTime.MinValue;
            #endregion

            #region Contructors
            /// <summary>
            /// Constructor
            /// </summary>
            public DeviceInfo(byte address, string company, string product, string version)
            {
                // Company must be non-null because it is lowercased here; the match ignores case,
                // so any casing of that name is replaced by the description of
                // MelveNixCompany.CYSATOR before it is stored.
                if (company.ToLower() == "hydrotherm")
                {
                    company = EnumTool.GetDescription((MelveNixCompany)MelveNixCompany.CYSATOR);
                }

                m_address = address;
                m_company = company;
                m_product = product;
                m_version = version;
                // A new entry counts as just heard from, so CheckAddressNeeded leaves it alone for
                // its first 10 seconds.
                m_lastResponse = DateTime.Now;
                m_failedRequests = 0;
            }
            #endregion

            #region Properties
            public byte Address
            {
                get { return m_address; }
            }

            public string Company
            {
                get { return m_company; }
            }

            public byte FailedRequests
            {
                get { return m_failedRequests; }
                set { m_failedRequests = value; }
            }

            public DateTime LastResponse
            {
                get { return m_lastResponse; }
                set { m_lastResponse = value; }
            }

            public DateTime LastCheckPingSent
            {
                get { return m_lastCheckPingSent; }
                set { m_lastCheckPingSent = value; }
            }

            public string Product
            {
                get { return m_product; }
            }

            public string Version
            {
                get { return m_version; }
            }
            #endregion

            #region Public Methods
            /// <summary>
            /// Compares only the identity fields, not the timestamps or failure count; UpdateDevice
            /// uses it to decide whether to swap in a new entry. This overload does not override
            /// object.Equals.
            /// </summary>
            public bool Equals(DeviceInfo info)
            {
                bool flag = true;
                flag &= m_address == info.m_address;
                flag &= m_company == info.m_company;
                flag &= m_product == info.m_product;
                flag &= m_version == info.m_version;

                return flag;
            }
            #endregion
        }
        #endregion

        #region NodeSorter class
        /// <summary>
        /// Orders tree nodes by the Modbus address stored in Tag. Nodes without a Tag, such as the
        /// searching node and the device info sub-nodes, count as 0xff, so they sort after device
        /// nodes with any lower address.
        /// </summary>
        private class NodeSorter : IComparer
        {
            public int Compare(object x, object y)
            {
                TreeNode tx = x as TreeNode;
                TreeNode ty = y as TreeNode;

                // Tag holds the boxed byte set in UpdateDeviceNode, and Convert.ToByte turns it
                // back into an address.
                byte ntx = 0xff; if ((tx != null) && (tx.Tag != null)) { ntx = Convert.ToByte(tx.Tag); }
                byte nty = 0xff; if ((ty != null) && (ty.Tag != null)) { nty = Convert.ToByte(ty.Tag); }

                return ntx.CompareTo(nty);
            }
        }
        #endregion

        #region StateMachine
        /// <summary>
        /// Each Request state sends a packet once the port has no outstanding requests from this
        /// control and the request timer passes m_minRequestTime. The matching Response state then
        /// waits up to MaxResponseTime for a queued reply. Wait pauses, and Next chooses between a
        /// check ping, a single ping and a multi-ping.
        /// </summary>
        private enum StateMachine : byte
        {
            Offline,
            MultiPingRequest,
            MultiPingResponse,
            SinglePingRequest,
            SinglePingResponse,
            CheckPingRequest,
            CheckPingResponse,
            MelveNixIDRequest,
            MelveNixIDResponse,
            Wait,
            Next
        };
        #endregion

        #region Delegates
        /// <summary>
        /// Lets FlagDevice call itself again on the tree view's thread.
        /// </summary>
        private delegate void FlagDeviceDelegate(byte address);
        #endregion

        #region Constants
        /// <summary>
        /// Tick interval applied by Initialize; the designer starts the timer at CHECK_INTERVAL,
        /// and Initialize replaces that value each time it runs.
        /// </summary>
        private const Int32 TIMER_INTERVAL = 100;   // Interval in milliseconds.
        private const Int32 CHECK_INTERVAL = 10;   // Check interval in milliseconds.
        private const Int32 WATCHDOG_TIMEOUT = 30;    // Interval in seconds.

        /// <summary>
        /// Milliseconds the machine must stay in Wait, as measured by m_waitTimer, before it moves
        /// to Next.
        /// </summary>
        private const Int32 WaitTimeMS = 500;

        // The modbus adress that identifies the MelveNix boiler control program.
        private const byte KEY_BOILER_ADDRESS = 0x65;   // 101  (0x00-0x7f)
        private const byte KEY_BOILER_FIRMWARE = 0x66;   // 102

        // Node images.
        private const byte IMAGE_NETWORK = 0;
        /// <summary>
        /// These and IMAGE_NETWORK index m_imageList in the order its keys are set in
        /// InitializeComponent; for example, IMAGE_DEVICE_ERROR = 4 selects
        /// melvenix_device_error.gif.
        /// </summary>
        private const byte IMAGE_NETWORK_DISABLED = 1;
        private const byte IMAGE_SEARCH = 2;
        private const byte IMAGE_DEVICE = 3;
        private const byte IMAGE_DEVICE_ERROR = 4;
        private const byte IMAGE_DEVICE_INFO = 5;

        // Number of failed communication attempts before a device 
        // is considered off-line.
        private const byte MAX_FAILED_CHECKS = 5;

        // Number of searches before a multi-ping request is sent.
        private const byte MAX_SEARCH_COUNT = 8;

        // Minimum amount of time between requests during network search.
        private const Int32 MinRequestTime = 1;    // Seconds.
        /// <summary>
        /// Request spacing used once any device has been identified; m_minRequestTime drops back to
        /// MinRequestTime only in the Offline state.
        /// </summary>
        private const Int32 MinConnectedRequestTime = 5;    // Seconds.
        /// <summary>
        /// Seconds a Response state waits for a queued reply before it gives up and moves to Wait.
        /// </summary>
        private const Int32 MaxResponseTime = 2;    // Seconds.
        #endregion

        #region Variables
        private IContainer components;
        private Timer m_stateMachineTimer;
        private Panel m_panel;
        private ImageList m_imageList;
        private TreeView m_treeView;

        /// <summary>
        /// Filled by OnModbusResponse and read one item per tick by the Response states. Each new
        /// request clears it first, so a stale reply is not taken as the answer to the new request.
        /// </summary>
        private ResponseQueue m_responseQueue = new ResponseQueue();

        private MelveNixPort m_port;
        /// <summary>
        /// Written by the timer tick, by tree selection, and by ProcessResponseError from the error
        /// callbacks.
        /// </summary>
        private StateMachine m_state;

        /// <summary>
        /// Measures time spent in the current state; it is reset on every state change and serves
        /// as a 10-second watchdog at the end of RunStateMachine.
        /// </summary>
        private StopWatchTimer m_stateTimer = new StopWatchTimer();

        /// <summary>
        /// m_requestTimer spaces out requests, m_responseTimer measures how long the current
        /// request has gone unanswered, and m_waitTimer measures the unbroken time spent in Wait.
        /// </summary>
        private StopWatchTimer m_requestTimer = new StopWatchTimer();
        private StopWatchTimer m_responseTimer = new StopWatchTimer();
        private StopWatchTimer m_waitTimer = new StopWatchTimer();
        /// <summary>
        /// Minimum seconds between requests: 1 while searching, raised to 5 after any device
        /// answers an ID request.
        /// </summary>
        private Int32 m_minRequestTime = MinRequestTime;

        /// <summary>
        /// Zero turns on address search; any other value makes SinglePingRequest ping only this
        /// address and skip multi-pings.
        /// </summary>
        private byte m_deviceAddress;

        /// <summary>
        /// Last address probed by a single ping, cycling from 1 to 247; m_searchCount counts those
        /// pings and triggers a multi-ping after MAX_SEARCH_COUNT of them.
        /// </summary>
        private byte m_searchAddress;
        private Int32 m_searchCount;

        /// <summary>
        /// m_checkAddress is the device that CheckPingRequest pings again, as chosen by
        /// CheckAddressNeeded; m_responseAddress is the device that answered the last ping and the
        /// target of the ID request.
        /// </summary>
        private byte m_checkAddress;
        private byte m_responseAddress;

        // This is the address of the last device selected. 
        private byte m_selectedDeviceAddress = 0;

        /// <summary>
        /// Sorted by address, so ClearDevices and CheckAddressNeeded go through devices from the
        /// lowest address up. Entries here and device nodes in the tree are added and removed
        /// together.
        /// </summary>
        private readonly SortedList<byte, DeviceInfo> m_deviceList
            = new SortedList<byte, DeviceInfo>(5);

        private readonly FlagDeviceDelegate m_flagDeviceDelegate;
        #endregion

        #region Constructor
        /// <summary>
        /// Outside the designer, starts the four stopwatches and resets to the Offline state;
        /// polling still waits until Port enables the timer.
        /// </summary>
        public NetworkExplorer()
        {
            InitializeComponent();

            // LicenseManager is used because Control.DesignMode is not yet reliable while a
            // constructor runs.
            var designMode = LicenseManager.UsageMode == LicenseUsageMode.Designtime;

            // Delegates.
            m_flagDeviceDelegate = FlagDevice;

            // Sort nodes by their modbus adress.
            m_treeView.TreeViewNodeSorter = new NodeSorter();

            if (!designMode)
            {
                m_stateTimer.Start();
                m_requestTimer.Start();
                m_responseTimer.Start();
                m_waitTimer.Start();

                Initialize();
            }
        }
        #endregion

        #region Component Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The root "MelveNix" node created here is the only top-level node, and NetworkNode
        /// depends on it being Nodes[0].
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            TreeNode networkNode = new TreeNode("MelveNix", 1, 1);
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NetworkExplorer));
            this.m_stateMachineTimer = new Timer(this.components);
            this.m_panel = new Panel();
            this.m_treeView = new TreeView();
            this.m_imageList = new ImageList(this.components);
            this.m_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_stateMachineTimer
            // 
            this.m_stateMachineTimer.Interval = CHECK_INTERVAL;
            this.m_stateMachineTimer.Tick += new EventHandler(this.OnStateMachineTimer_Tick);
            // 
            // m_panel
            // 
            this.m_panel.BackColor = SystemColors.Control;
            this.m_panel.Controls.Add(this.m_treeView);
            this.m_panel.Dock = DockStyle.Fill;
            this.m_panel.ForeColor = SystemColors.ControlText;
            this.m_panel.Location = new Point(0, 0);
            this.m_panel.Name = "m_panel";
            this.m_panel.Padding = new Padding(1);
            this.m_panel.Size = new Size(150, 344);
            this.m_panel.TabIndex = 4;
            // 
            // m_treeView
            // 
            this.m_treeView.BorderStyle = BorderStyle.None;
            this.m_treeView.Dock = DockStyle.Fill;
            this.m_treeView.FullRowSelect = true;
            this.m_treeView.HideSelection = false;
            this.m_treeView.ImageIndex = 0;
            this.m_treeView.ImageList = this.m_imageList;
            this.m_treeView.Location = new Point(1, 1);
            this.m_treeView.Name = "m_treeView";
            networkNode.ImageIndex = 1;
            networkNode.Name = "Network";
            networkNode.SelectedImageIndex = 1;
            networkNode.Text = "MelveNix";
            this.m_treeView.Nodes.AddRange(new TreeNode[] { networkNode });
            this.m_treeView.SelectedImageIndex = 0;
            this.m_treeView.ShowRootLines = false;
            this.m_treeView.Size = new Size(148, 342);
            this.m_treeView.TabIndex = 7;
            this.m_treeView.BeforeCollapse += new TreeViewCancelEventHandler(this.OnTreeView_BeforeCollapse);
            this.m_treeView.BeforeSelect += new TreeViewCancelEventHandler(this.OnTreeView_BeforeSelect);
            this.m_treeView.AfterSelect += new TreeViewEventHandler(this.OnTreeView_AfterSelect);
            this.m_treeView.DoubleClick += new EventHandler(this.OnTreeView_DoubleClick);
            // 
            // m_imageList
            // 
            this.m_imageList.ImageStream = (ImageListStreamer)resources.GetObject("m_imageList.ImageStream");
            this.m_imageList.TransparentColor = Color.Transparent;
            this.m_imageList.Images.SetKeyName(0, "network.ico");
            this.m_imageList.Images.SetKeyName(1, "network_disabled.gif");
            this.m_imageList.Images.SetKeyName(2, "melvenix_search.gif");
            this.m_imageList.Images.SetKeyName(3, "melvenix_device.gif");
            this.m_imageList.Images.SetKeyName(4, "melvenix_device_error.gif");
            this.m_imageList.Images.SetKeyName(5, "bullet_yellow.gif");
            // 
            // NetworkExplorer
            // 
            this.Controls.Add(this.m_panel);
            this.ForeColor = SystemColors.Control;
            this.Name = "NetworkExplorer";
            this.Size = new Size(150, 344);
            this.m_panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region IModbusResponseHandler Members
        /// <summary>
        /// Cancelled, failed and timed-out requests all go through ProcessResponseError, which
        /// moves the machine to Wait.
        /// </summary>
        public void OnModbusRequestCancelled(RequestPacket request, object requestData)
        {
            ProcessResponseError();
        }

        /// <summary>
        /// The reply is only queued here; the state machine reads it on its next tick.
        /// </summary>
        public void OnModbusResponse(RequestPacket request, object requestData, ResponsePacket response)
        {
            m_responseQueue.Enqueue(request, requestData, response);
        }

        public void OnModbusResponseError(RequestPacket request, object requestData, ModbusError error)
        {
            ProcessResponseError();
        }

        public void OnModbusResponseTimeout(RequestPacket request, object requestData)
        {
            ProcessResponseError();
        }
        #endregion

        #region Event Handling
        private void OnStateMachineTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // This prevents reentrancy.
                m_stateMachineTimer.Stop();

                // This fails design mode test!
                if (!this.DesignMode)
                {
                    RunStateMachine();
                }

                // If the tree has lost its selection while an address is still recorded, selects
                // that address's node again. FindDeviceNode returns null when no such node exists,
                // which leaves the selection empty.
                if ((m_treeView.SelectedNode == null) && (m_selectedDeviceAddress != 0))
                {
                    m_treeView.SelectedNode = this.FindDeviceNode(m_selectedDeviceAddress);
                }
            }
            finally
            {
                // Restarting in finally keeps the polling loop alive even if the body throws.
                m_stateMachineTimer.Start();
            }
        }

        /// <summary>
        /// Acts only on device nodes. Selecting a different device clears this control's queued
        /// port requests and restarts the cycle at an ID request before raising DeviceSelected.
        /// </summary>
        private void OnTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            if (node == null) { return; }

            // Level 1 means direct children of the root; device info sub-nodes are level 2.
            if (node.Level != 1) { return; }

            if (node.Tag != null)
            {
                byte address = Convert.ToByte(node.Tag);
                if (m_deviceList.ContainsKey(address))
                {
                    var info = m_deviceList[address];
                    if (m_selectedDeviceAddress != info.Address)
                    {
                        m_selectedDeviceAddress = info.Address;

                        // Reset the state machine.
                        m_port.ClearRequests(this);
                        // Jumping straight to MelveNixIDRequest skips Wait and Next; the ID
                        // request goes to m_responseAddress.
                        m_state = StateMachine.MelveNixIDRequest;

                        OnDeviceSelected(new MelveNixDeviceEventArgs(info.Address, info.Product, info.Version));
                    }
                }
            }
        }

        private void OnTreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // Keeps the root expanded so the device nodes stay visible.
            e.Cancel = e.Node == this.NetworkNode;
        }

        private void OnTreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Only device nodes carry a Tag, so the root, the searching node and the info
            // sub-nodes cannot be selected.
            e.Cancel = e.Node.Tag == null;
        }

        private void OnTreeView_DoubleClick(object sender, EventArgs e)
        {
            TreeNode node = m_treeView.SelectedNode;
            if (node == null) { return; }

            TreeNode parent = node.Parent;
        }
        #endregion

        #region TreeView Utility Methods

        /// <summary>
        /// Adds the searching node once, and only while search is enabled; its null Tag makes
        /// NodeSorter place it after the device nodes.
        /// </summary>
        private void AddSearchingNode()
        {
            if (!SearchEnabled) { return; }

            TreeNode node = this.FindSearchingNode();
            if (node == null)
            {
                this.NetworkNode.Nodes.Add("Searching", "Searching...", IMAGE_SEARCH, IMAGE_SEARCH);
                this.NetworkNode.Expand();
                m_treeView.Sort();
            }
        }

        private TreeNode FindSearchingNode()
        {
            // Searches under the root recursively for the fixed key.
            TreeNode[] nodes = this.NetworkNode.Nodes.Find("Searching", true);
            return (nodes.Length > 0) ? nodes[0] : null;
        }

        private void RemoveSearchingNode()
        {
            TreeNode node = this.FindSearchingNode();
            if (node != null)
            {
                node.Remove();
            }
        }

        /// <summary>
        /// Shows the address being probed, for example "Searching (12)"; with search turned off,
        /// the node is removed instead.
        /// </summary>
        private void UpdateSearchingNode(byte modbusAddress)
        {
            if (SearchEnabled)
            {
                this.AddSearchingNode();
                TreeNode node = this.FindSearchingNode();

                if (node != null)
                {
                    node.Text = string.Format("Searching ({0})", modbusAddress);
                }
            }
            else
            {
                this.RemoveSearchingNode();
            }
        }

        /// <summary>
        /// Key format "Device{address}", for example "Device12", shared by FindDeviceNode and
        /// UpdateDeviceNode.
        /// </summary>
        private string GetDeviceNodeKey(byte modbusAddress)
        {
            return String.Format("Device{0}", modbusAddress);
        }

        private TreeNode FindDeviceNode(byte modbusAddress)
        {
            string key = this.GetDeviceNodeKey(modbusAddress);
            // Not recursive, because UpdateDeviceNode always adds device nodes directly under the
            // root.
            TreeNode[] nodes = this.NetworkNode.Nodes.Find(key, false);

            return (nodes.Length > 0) ? nodes[0] : null;
        }

        private void RemoveDeviceNode(byte modbusAddress)
        {
            TreeNode node = this.FindDeviceNode(modbusAddress);
            if (node != null)
            {
                node.Remove();
            }
        }

        /// <summary>
        /// Creates the device node on first sight, then rewrites its text, its icon and its four
        /// info sub-nodes. Address 12 with company C and product P gives the text "12: C - P".
        /// </summary>
        private void UpdateDeviceNode(byte modbusAddress, DeviceInfo info)
        {
            TreeNode node = this.FindDeviceNode(modbusAddress);

            if (node == null)
            {
                node = this.NetworkNode.Nodes.Add(this.GetDeviceNodeKey(modbusAddress), "Loading...");
                // The Tag makes the node selectable in BeforeSelect and lets NodeSorter place it
                // by address.
                node.Tag = modbusAddress;

                m_treeView.Sort();
                this.NetworkNode.Expand();
            }

            if (node == null) { return; }

            node.Text = string.Format("{0}: {1} - {2}", info.Address, info.Company, info.Product);
            // Clears any error icon set earlier by FlagDevice.
            node.ImageIndex = IMAGE_DEVICE;
            node.SelectedImageIndex = IMAGE_DEVICE;

            this.UpdateDeviceInfoNode(node, (Int32)DeviceInfoSubInfoItemType.Address, string.Format("Address = {0}", info.Address));
            this.UpdateDeviceInfoNode(node, (Int32)DeviceInfoSubInfoItemType.Vendor, string.Format("Vendor = {0}", info.Company));
            this.UpdateDeviceInfoNode(node, (Int32)DeviceInfoSubInfoItemType.Product, string.Format("Product = {0}", info.Product));
            this.UpdateDeviceInfoNode(node, (Int32)DeviceInfoSubInfoItemType.Version, string.Format("Version = {0}", info.Version));
        }

        /// <summary>
        /// Finds or creates an info sub-node keyed by the numeric id as a string, then sets its
        /// text and icon.
        /// </summary>
        private void UpdateDeviceInfoNode(TreeNode controlNode, Int32 id, string text)
        {
            string key = id.ToString();
            TreeNode[] nodes = controlNode.Nodes.Find(key, true);

            // Create sub-node if it doesn't exist.
            TreeNode node = (nodes.Length > 0) ? nodes[0] : null;
            if (node == null)
            {
                node = controlNode.Nodes.Add(key, text, IMAGE_DEVICE_INFO, IMAGE_DEVICE_INFO);
                m_treeView.Sort();
            }

            if (node == null) { return; }

            node.Text = text;
            node.ImageIndex = IMAGE_DEVICE_INFO;
            node.SelectedImageIndex = IMAGE_DEVICE_INFO;
        }
        #endregion

        #region Device List Methods
        /// <summary>
        /// Removes devices from the lowest address up through RemoveDevice, so each one also loses
        /// its tree node and raises DeviceRemoved.
        /// </summary>
        private void ClearDevices()
        {
            while (m_deviceList.Count > 0)
            {
                RemoveDevice(m_deviceList.Keys[0]);
            }
        }

        // Flags a device as having a communication error. Too many
        // communication errors results in the removal of a device. 
        private void FlagDevice(byte modbusAddress)
        {
            // Need to invoke this when being called by the state machine timer. 
            // Prevents a cross-thread exception.
            if (m_treeView.InvokeRequired)
            {
                m_treeView.Invoke(m_flagDeviceDelegate, new object[] { modbusAddress });
                return;
            }

            // Starting at MAX_FAILED_CHECKS sends an address that is not in the list straight to
            // RemoveDevice, which then only removes any leftover tree node.
            byte failures = MAX_FAILED_CHECKS;
            if (m_deviceList.ContainsKey(modbusAddress))
            {
                DeviceInfo info = m_deviceList[modbusAddress];

                // Example: failures 1 to 4 mark the node with the error icon, and the fifth
                // failure removes the device.
                info.FailedRequests += 1;

                // Push the next check further out in time. First, a device is
                // pinged 5 seconds after the last response. If no response, then
                // each following ping is delayed by one second.
                info.LastResponse = info.LastResponse.AddSeconds(1.0);

                failures = info.FailedRequests;
            }

            if (failures < MAX_FAILED_CHECKS)
            {
                TreeNode node = this.FindDeviceNode(modbusAddress);
                if (node != null)
                {
                    node.ImageIndex = IMAGE_DEVICE_ERROR;
                    node.SelectedImageIndex = IMAGE_DEVICE_ERROR;
                }
            }
            else
            {
                RemoveDevice(modbusAddress);
            }
        }

        /// <summary>
        /// Clears the remembered selection if it points at this device, so the Tick handler does
        /// not try to select it again.
        /// </summary>
        private void RemoveDevice(byte modbusAddress)
        {
            DeviceInfo info = null;
            if (m_deviceList.ContainsKey(modbusAddress))
            {
                info = m_deviceList[modbusAddress];
            }

            if (m_selectedDeviceAddress == (byte)modbusAddress)
            {
                m_selectedDeviceAddress = 0;
            }

            // SortedList.Remove returns false for a missing key, so the tree node is still removed
            // for an address that was never listed.
            m_deviceList.Remove(modbusAddress);
            this.RemoveDeviceNode(modbusAddress);

            if (info != null)
            {
                OnDeviceRemoved(new MelveNixDeviceEventArgs(info.Address, info.Product, info.Version));
            }
        }

        /// <summary>
        /// Adds or refreshes a device from an ID response. A known address has its entry replaced
        /// only when an identity field differs; the replacement carries LastResponse = now and zero
        /// failures, while an unchanged entry keeps its old timestamps and failure count.
        /// DeviceAdded fires only for a new address, after its node is built.
        /// </summary>
        private void UpdateDevice(byte modbusAddress, DeviceInfo info)
        {
            bool deviceFound = false;

            if (!m_deviceList.ContainsKey(modbusAddress))
            {
                m_deviceList.Add(modbusAddress, info);
                deviceFound = true;
            }

            if (!m_deviceList.ContainsKey(modbusAddress)) { return; }

            // Compare info.
            if (!m_deviceList[modbusAddress].Equals(info))
            {
                m_deviceList[modbusAddress] = info;
            }

            // The node text is refreshed from the incoming info in every case.
            this.UpdateDeviceNode(modbusAddress, info);

            if (deviceFound)
            {
                OnDeviceAdded(new MelveNixDeviceEventArgs(modbusAddress, info.Product, info.Version));
            }
        }

        /// <summary>
        /// Goes through devices in address order and stops at the first one last heard from more
        /// than 10 seconds ago, returning true. That device becomes m_checkAddress only if its last
        /// check ping went out more than 5 seconds ago. Example: a device last heard 12 s ago and
        /// checked 3 s ago makes this return true without changing m_checkAddress.
        /// </summary>
        private bool CheckAddressNeeded()
        {
            foreach (DeviceInfo info in m_deviceList.Values)
            {
                DateTime now = DateTime.Now;
                TimeSpan span = now - info.LastResponse;
                if (span.TotalSeconds > 10.0)
                {
                    span = now - info.LastCheckPingSent;
                    if (span.TotalSeconds > 5.0)
                    {
                        info.LastCheckPingSent = now;
                        m_checkAddress = info.Address;
                    }

                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns the control to its starting point: Offline state, 100 ms ticks, search
        /// restarting from 247, an empty device list and tree, and an empty response queue. Called
        /// from the constructor, from the Port and DeviceAddress setters, and from the state
        /// machine.
        /// </summary>
        private void Initialize()
        {
            m_state = StateMachine.Offline;
            m_stateMachineTimer.Interval = TIMER_INTERVAL;

            // 247 is the top of the search range, so the first single ping wraps around to address
            // 1.
            m_searchAddress = 247;
            m_searchCount = 0;
            m_checkAddress = 247;

            // Each removed device raises DeviceRemoved.
            this.ClearDevices();
            this.RemoveSearchingNode();

            this.NetworkNode.ImageIndex = IMAGE_NETWORK;
            this.NetworkNode.SelectedImageIndex = IMAGE_NETWORK;

            m_responseQueue.Clear();
        }

        /// <summary>
        /// Reached from the error, timeout and cancel callbacks. Every state except Offline moves
        /// to Wait. Only CheckPingResponse also counts a failure against the checked device, and
        /// that failure may remove it.
        /// </summary>
        private void ProcessResponseError()
        {
            if (m_state == StateMachine.Offline) { return; }

            switch (m_state)
            {
                case StateMachine.MultiPingResponse:
                    m_state = StateMachine.Wait;
                    break;

                case StateMachine.SinglePingResponse:
                    m_state = StateMachine.Wait;
                    break;

                case StateMachine.CheckPingResponse:
                    FlagDevice(m_checkAddress);
                    m_state = StateMachine.Wait;
                    break;

                default:
                    m_state = StateMachine.Wait;
                    break;
            }
        }
        #endregion

        #region Public Properties
        public MelveNixPort Port
        {
            get { return m_port; }
            set
            {
                if (m_port == value) { return; }

                // Devices are cleared while the old port is still set: removing the selected node
                // selects the next one, whose AfterSelect clears that port's requests.
                if (value == null)
                {
                    Initialize();
                }

                m_port = value;

                // The timer runs only while a port is assigned; a new non-null port resumes
                // polling from the current state.
                m_stateMachineTimer.Enabled = (m_port != null);
            }
        }

        /// <summary>
        /// Any assignment, even of the same value, runs Initialize and drops all known devices.
        /// </summary>
        public byte DeviceAddress
        {
            get { return m_deviceAddress; }
            set
            {
                m_deviceAddress = value;

                Initialize();
            }
        }

        private bool SearchEnabled
        {
            get { return m_deviceAddress == 0; }
        }

        /// <summary>
        /// The root node built in InitializeComponent; all device nodes and the searching node live
        /// under it.
        /// </summary>
        private TreeNode NetworkNode
        {
            get { return m_treeView.Nodes[0]; }
        }

        public Int32 DeviceCount
        {
            get { return m_deviceList.Count; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Does nothing for an unknown address. Otherwise, setting SelectedNode fires AfterSelect,
        /// which raises DeviceSelected if the address changed.
        /// </summary>
        public void SelectDevice(byte modbusAddress)
        {
            if (m_deviceList.ContainsKey(modbusAddress))
            {
                TreeNode node = this.FindDeviceNode(modbusAddress);
                if (node != null)
                {
                    m_treeView.Focus();
                    m_treeView.SelectedNode = node;
                }
            }
        }
        #endregion

        #region State Machine
        /// <summary>
        /// Moves the polling cycle forward by at most one state per tick. A typical discovery path
        /// runs Offline, MultiPingRequest, MultiPingResponse, MelveNixIDRequest,
        /// MelveNixIDResponse, then single pings, with Wait and Next between rounds. Next puts in
        /// CheckPingRequest for devices that have gone quiet, and a multi-ping after every
        /// MAX_SEARCH_COUNT single pings.
        /// </summary>
        private void RunStateMachine()
        {
            StateMachine oldState = StateMachine.Offline;

            // An exception in the body is caught and ignored after this try, which leaves the
            // state as it was when the exception was thrown; the Tick handler still restarts the
            // timer.
            try
            {
                // With no port the tick does nothing; the Port setter also turns the timer off in
                // that case.
                if (m_port == null) { return; }

                // If the serial port fails to open, the state
                // machine won't be able to run. There is a mechanism
                // for getting access to the installed port so that the
                // state machine can be restarted.
                if (!m_port.IsOpen && (m_state != StateMachine.Offline))
                {
                    this.Initialize();
                }

                // Save state before execution begins. Only send out 
                // requests in the Wait state. This prevents the timer 
                // from beating on a slave device.
                oldState = m_state;

                switch (m_state)
                {
                    #region Offline
                    case StateMachine.Offline:
                        // Make sure everything is clean.
                        if (m_port.IsOpen)
                        {
                            // Clears any leftovers before discovery begins; this also sets the
                            // state to Offline, which the next line overrides.
                            this.Initialize();

                            m_state = StateMachine.MultiPingRequest;
                        }

                        // Applied on every Offline tick, so search always starts again at the
                        // shorter spacing.
                        m_minRequestTime = MinRequestTime;
                        break;
                    #endregion

                    #region MultiPingRequest
                    case StateMachine.MultiPingRequest:
                        // With a fixed DeviceAddress there is nothing to discover, so multi-pings
                        // are skipped.
                        if (this.SearchEnabled)
                        {
                            // Wait until the request queue is empty and until
                            // enough time has passed since the last request.
                            if ((m_port.OutstandingRequestCount(this) == 0)
                                && (m_requestTimer.Seconds > m_minRequestTime))
                            {
                                // Build bit flags for addresses that are not already in 
                                // the device list.
                                ReadDataPing.AddressFlags flags = new ReadDataPing.AddressFlags();
                                // Every address starts flagged and known devices are then
                                // unflagged, so only unknown devices are asked to answer.
                                flags.SetAll();
                                foreach (byte address in m_deviceList.Keys)
                                {
                                    flags.Set(address, false);
                                }

                                // Create multi-ping request that will ignore existing
                                // devices while polling for new devices.
                                var request = new ReadDataPing.Request(0, flags);
                                // No retries, because an address that stays silent is normal
                                // during a search.
                                request.MaxRetries = 0;

                                // Clear the response queue.
                                m_responseQueue.Clear();

                                // Add the request to the port.
                                m_port.AddRequest(request, null, this, ModbusRequestPriority.Low);

                                // Both timers restart so the response wait and the next request's
                                // spacing count from this send.
                                m_requestTimer.Reset();
                                m_responseTimer.Reset();
                                m_state = StateMachine.MultiPingResponse;
                            }
                        }
                        else
                        {
                            m_state = StateMachine.SinglePingRequest;
                        }
                        break;
                    #endregion

                    #region MultiPingResponse
                    // Only the first queued reply is used; later ones are thrown away when the
                    // queue is cleared in Wait or before the next request.
                    case StateMachine.MultiPingResponse:
                        if (m_responseTimer.Seconds > MaxResponseTime)
                        {
                            m_state = StateMachine.Wait;
                        }
                        else if (m_responseQueue.Count > 0)
                        {
                            // This response has a null response field if the
                            // request timed out.
                            ResponseQueue.Item item = m_responseQueue.Dequeue();
                            // A null response or a reply of another type ends the attempt in Wait.
                            ReadDataPing.Response response = item.Response as ReadDataPing.Response;
                            if (response == null)
                            {
                                m_state = StateMachine.Wait;
                            }
                            else
                            {
                                m_responseAddress = response.Address;
                                m_state = StateMachine.MelveNixIDRequest;
                            }
                        }
                        break;
                    #endregion

                    #region SinglePingRequest
                    case StateMachine.SinglePingRequest:
                        if ((m_port.OutstandingRequestCount(this) == 0)
                             && (m_requestTimer.Seconds > m_minRequestTime))
                        {
                            if (this.SearchEnabled)
                            {
                                // Example: starting from 247 the increment gives 248, which wraps
                                // around to 1; later rounds go on through 2, 3 and so on up to
                                // 247.
                                m_searchCount++;
                                m_searchAddress++;
                                if (m_searchAddress > 247)
                                {
                                    m_searchAddress = 1;
                                }
                            }
                            else
                            {
                                // Fixed-address mode pings the same device every round, and a zero
                                // count keeps Next from choosing a multi-ping.
                                m_searchCount = 0;
                                m_searchAddress = m_deviceAddress;
                            }

                            var request = new ReadDataPing.Request(m_searchAddress);
                            request.MaxRetries = 0;

                            m_responseQueue.Clear();
                            m_port.AddRequest(request, null, this, ModbusRequestPriority.Low);

                            m_requestTimer.Reset();
                            m_responseTimer.Reset();
                            m_state = StateMachine.SinglePingResponse;

                            // Adds, updates or removes the searching node to match the current
                            // mode.
                            this.UpdateSearchingNode(m_searchAddress);
                        }
                        break;
                    #endregion

                    #region SinglePingResponse
                    case StateMachine.SinglePingResponse:
                        if (m_responseTimer.Seconds > MaxResponseTime)
                        {
                            m_state = StateMachine.Wait;
                        }
                        else if (m_responseQueue.Count > 0)
                        {
                            ResponseQueue.Item item = m_responseQueue.Dequeue();
                            ReadDataPing.Response response = item.Response as ReadDataPing.Response;
                            if (response == null)
                            {
                                m_state = StateMachine.Wait;
                            }
                            else
                            {
                                m_responseAddress = response.Address;
                                m_state = StateMachine.MelveNixIDRequest;
                            }
                        }
                        break;
                    #endregion

                    #region CheckPingRequest
                    // Pings the device chosen by CheckAddressNeeded again, using the AddRequest
                    // overload without a priority and leaving MaxRetries unchanged, unlike the
                    // discovery pings.
                    case StateMachine.CheckPingRequest:
                        if ((m_port.OutstandingRequestCount(this) == 0)
                             && (m_requestTimer.Seconds > m_minRequestTime))
                        {
                            var request = new ReadDataPing.Request(m_checkAddress);

                            m_responseQueue.Clear();
                            m_port.AddRequest(request, null, this);

                            m_requestTimer.Reset();
                            m_responseTimer.Reset();
                            m_state = StateMachine.CheckPingResponse;
                        }
                        break;
                    #endregion

                    #region CheckPingResponse
                    // A timeout here moves to Wait without calling FlagDevice; failures are
                    // counted only through ProcessResponseError.
                    case StateMachine.CheckPingResponse:
                        if (m_responseTimer.Seconds > MaxResponseTime)
                        {
                            m_state = StateMachine.Wait;
                        }
                        else if (m_responseQueue.Count > 0)
                        {
                            ResponseQueue.Item item = m_responseQueue.Dequeue();
                            ReadDataPing.Response response = item.Response as ReadDataPing.Response;
                            if (response != null)
                            {
                                // A valid reply resets the failure count and the error icon, and
                                // marks the device as recently heard from for CheckAddressNeeded.
                                if (m_deviceList.ContainsKey(response.Address))
                                {
                                    DeviceInfo info = m_deviceList[response.Address];
                                    info.LastResponse = DateTime.Now;
                                    info.FailedRequests = 0;

                                    TreeNode node = this.FindDeviceNode(response.Address);
                                    if (node != null)
                                    {
                                        node.ImageIndex = IMAGE_DEVICE;
                                        node.SelectedImageIndex = IMAGE_DEVICE;
                                    }
                                }
                            }

                            // Any reply, whether it matches or not, ends the check.
                            m_state = StateMachine.Wait;
                        }
                        break;
                    #endregion

                    #region MelveNixIDRequest
                    case StateMachine.MelveNixIDRequest:
                        if ((m_port.OutstandingRequestCount(this) == 0)
                             && (m_requestTimer.Seconds > m_minRequestTime))
                        {
                            // Asks the address that answered the last ping for its company,
                            // product and version.
                            var request = new ReadDataMelveNixID.Request(m_responseAddress);

                            m_responseQueue.Clear();
                            m_port.AddRequest(request, null, this, ModbusRequestPriority.Low);

                            m_requestTimer.Reset();
                            m_responseTimer.Reset();
                            m_state = StateMachine.MelveNixIDResponse;
                        }
                        break;
                    #endregion

                    #region MelveNixIDResponse
                    case StateMachine.MelveNixIDResponse:
                        if (m_responseTimer.Seconds > MaxResponseTime)
                        {
                            m_state = StateMachine.Wait;
                        }
                        else if (m_responseQueue.Count > 0)
                        {
                            ResponseQueue.Item item = m_responseQueue.Dequeue();
                            ReadDataMelveNixID.Response response = item.Response as ReadDataMelveNixID.Response;
                            if (response == null)
                            {
                                // Without a valid identity the address is not added; search goes
                                // on with the next single ping rather than pausing in Wait.
                                m_state = StateMachine.SinglePingRequest;
                            }
                            else
                            {
                                var info = new DeviceInfo(
                                       m_responseAddress,
                                       response.Company,
                                       response.Product,
                                       response.Version);

                                this.UpdateDevice(m_responseAddress, info);

                                // Slow down requests once a device is connected.
                                m_minRequestTime = MinConnectedRequestTime;

                                m_state = StateMachine.SinglePingRequest;
                            }
                        }
                        break;
                    #endregion

                    #region Wait
                    case StateMachine.Wait:
                        // Replies that arrive during the pause are dropped, so they cannot be
                        // taken as answers to the next request.
                        m_responseQueue.Clear();

                        if (m_waitTimer.MilliSeconds >= WaitTimeMS)
                        {
                            m_state = StateMachine.Next;
                        }
                        break;
                    #endregion

                    #region Next
                    case StateMachine.Next:
                        // Devices that have gone quiet take priority over searching.
                        if (CheckAddressNeeded())
                        {
                            m_state = StateMachine.CheckPingRequest;
                        }
                        else
                        {
                            // Example: in search mode, eight single pings bring m_searchCount to
                            // 8, so the next round is a multi-ping and the count starts again at
                            // 0.
                            if (m_searchCount < MAX_SEARCH_COUNT)
                            {
                                m_state = StateMachine.SinglePingRequest;
                            }
                            else
                            {
                                m_searchCount = 0;
                                m_state = StateMachine.MultiPingRequest;
                            }
                        }
                        break;
                    #endregion

                    #region Default
                    default:
                        // An unknown state value falls back to a full reset.
                        this.Initialize();
                        break;
                    #endregion
                }

                // Reset the Wait timer if state has changed or if state is not Wait so
                // that it will wait the full time before resuming search. This prevents 
                // the watch dog timer from kicking in.
                if (oldState != StateMachine.Wait)
                {
                    m_waitTimer.Reset();
                }

                // Reset state timer if state has changed.
                if (m_state != oldState)
                {
                    m_stateTimer.Reset();
                }

                // If time in current state exceeds 10 seconds, then reset.
                if (m_stateTimer.Seconds > 10)
                {
                    // Watchdog: any state held for more than 10 seconds, such as a Request state
                    // held up by outstanding requests, is forced to Wait.
                    m_state = StateMachine.Wait;
                }
            }
            catch (Exception) { }
        }
        #endregion
    }
}
