/*
 * Scans a MelveNix port for devices by sending an ID read request to each address from 1 to 247 in
 * turn and showing each result as a list row, from which the user can pick one address. A 200 ms
 * timer drives RunStateMachine one step per tick. After a request is sent, the machine waits until
 * one of the Modbus callbacks puts a response into m_responses, or null for an error or timeout,
 * so only one probe is outstanding at a time. The port is opened only if it was closed, and it is
 * closed again, at the end or when the form closes, only in that case. Rows are ordered so that
 * the row for an address sits at index address - 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LORRIRIA.Modbus;
using LORRIRIA.Modbus.Packets;
using LORRIRIA.MelveNix;
using LORRIRIA.MelveNix.Packets;

namespace MelveNixControlPro
{
    /// <summary>
    /// This dialog probes the network looking for MelveNix devices.
    /// </summary>
    public class AddressSearchDialog : Form, IModbusResponseHandler
    {
        #region Private Constants

        /// <summary>
        /// Image indices into m_images: every address row starts unchecked, checked marks an
        /// address that returned a valid ID, and error marks rows added for exceptions.
        /// </summary>
        private const int     IMAGE_UNCHECKED = 0;
        private const int     IMAGE_CHECKED   = 1;
        private const int     IMAGE_ERROR     = 2;

        #endregion

        #region Designer Members

        private IContainer components;
        private Timer m_timer;
        private Panel m_buttonPanel;
        private ImageList m_images;
        private ListView m_listview;
        private ColumnHeader m_addressColHeader;
        private ColumnHeader m_productColHeader;
        private Panel m_listViewPanel;
        private Button m_okButton;
        private Button m_cancelButton;
        private Panel m_cancelButtonPanel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddressSearchDialog));
            this.m_buttonPanel = new Panel();
            this.m_okButton = new Button();
            this.m_cancelButtonPanel = new Panel();
            this.m_cancelButton = new Button();
            this.m_listViewPanel = new Panel();
            this.m_listview = new ListView();
            this.m_addressColHeader = new ColumnHeader();
            this.m_productColHeader = new ColumnHeader();
            this.m_images = new ImageList(this.components);
            this.m_timer = new Timer(this.components);
            this.m_buttonPanel.SuspendLayout();
            this.m_listViewPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_buttonPanel
            // 
            this.m_buttonPanel.Controls.Add(this.m_okButton);
            this.m_buttonPanel.Controls.Add(this.m_cancelButtonPanel);
            this.m_buttonPanel.Controls.Add(this.m_cancelButton);
            this.m_buttonPanel.Dock = DockStyle.Bottom;
            this.m_buttonPanel.Location = new Point(0, 338);
            this.m_buttonPanel.Name = "m_buttonPanel";
            this.m_buttonPanel.Padding = new Padding(5);
            this.m_buttonPanel.Size = new Size(314, 36);
            this.m_buttonPanel.TabIndex = 1;
            // 
            // m_okButton
            // 
            this.m_okButton.DialogResult = DialogResult.OK;
            this.m_okButton.Dock = DockStyle.Right;
            this.m_okButton.Enabled = false;
            this.m_okButton.Image = MelveNixControlPro.Properties.Resources.ok;
            this.m_okButton.Location = new Point(147, 5);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new Size(75, 26);
            this.m_okButton.TabIndex = 1;
            this.m_okButton.Text = "OK";
            this.m_okButton.TextAlign = ContentAlignment.MiddleRight;
            this.m_okButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.m_okButton.Click += new EventHandler(this.OnOkButton_Click);
            // 
            // m_cancelButtonPanel
            // 
            this.m_cancelButtonPanel.Dock = DockStyle.Right;
            this.m_cancelButtonPanel.Location = new Point(222, 5);
            this.m_cancelButtonPanel.Name = "m_cancelButtonPanel";
            this.m_cancelButtonPanel.Size = new Size(7, 26);
            this.m_cancelButtonPanel.TabIndex = 3;
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.DialogResult = DialogResult.Cancel;
            this.m_cancelButton.Dock = DockStyle.Right;
            this.m_cancelButton.Image = MelveNixControlPro.Properties.Resources.cancel;
            this.m_cancelButton.Location = new Point(229, 5);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new Size(80, 26);
            this.m_cancelButton.TabIndex = 2;
            this.m_cancelButton.Text = "Cancel";
            this.m_cancelButton.TextAlign = ContentAlignment.MiddleRight;
            this.m_cancelButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            // 
            // m_listViewPanel
            // 
            this.m_listViewPanel.Controls.Add(this.m_listview);
            this.m_listViewPanel.Dock = DockStyle.Fill;
            this.m_listViewPanel.Location = new Point(0, 0);
            this.m_listViewPanel.Name = "m_listViewPanel";
            this.m_listViewPanel.Padding = new Padding(5);
            this.m_listViewPanel.Size = new Size(314, 338);
            this.m_listViewPanel.TabIndex = 0;
            // 
            // m_listview
            // 
            this.m_listview.Columns.AddRange(new ColumnHeader[] {
                this.m_addressColHeader,
                this.m_productColHeader});
            this.m_listview.Dock = DockStyle.Fill;
            this.m_listview.FullRowSelect = true;
            this.m_listview.Location = new Point(5, 5);
            this.m_listview.MultiSelect = false;
            this.m_listview.Name = "m_listview";
            this.m_listview.Size = new Size(304, 328);
            this.m_listview.SmallImageList = this.m_images;
            this.m_listview.TabIndex = 0;
            this.m_listview.UseCompatibleStateImageBehavior = false;
            this.m_listview.View = View.Details;
            this.m_listview.SelectedIndexChanged += new EventHandler(this.OnListView_SelectedIndexChanged);
            this.m_listview.DoubleClick += new EventHandler(this.OnListView_DoubleClick);
            // 
            // m_addressColHeader
            // 
            this.m_addressColHeader.Text = "Address";
            this.m_addressColHeader.Width = 92;
            // 
            // m_productColHeader
            // 
            this.m_productColHeader.Text = "Product Name";
            this.m_productColHeader.Width = 196;
            // 
            // m_images
            // 
            this.m_images.ImageStream = (ImageListStreamer)resources.GetObject("m_images.ImageStream");
            this.m_images.TransparentColor = Color.Transparent;
            this.m_images.Images.SetKeyName(0, "");
            this.m_images.Images.SetKeyName(1, "");
            this.m_images.Images.SetKeyName(2, "");
            // 
            // m_timer
            // 
            this.m_timer.Interval = 200;
            this.m_timer.Tick += new EventHandler(this.OnTimer_Tick);
            // 
            // AddressSearchDialog
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(314, 374);
            this.ControlBox = false;
            this.Controls.Add(this.m_listViewPanel);
            this.Controls.Add(this.m_buttonPanel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddressSearchDialog";
            this.ShowInTaskbar = false;
            this.Text = "Searching MelveNix Network...";
            this.TopMost = true;
            this.Closing += new CancelEventHandler(this.OnForm_Closing);
            this.Load += new EventHandler(this.OnForm_Load);
            this.m_buttonPanel.ResumeLayout(false);
            this.m_listViewPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Public Constructors

        /// <summary>
        /// Constructs a search dialog
        /// </summary>
        /// <param name="port">The port to search on</param>
        public AddressSearchDialog(MelveNixPort port)
        {
            InitializeComponent();

            if (port == null)
            {
                throw new ArgumentNullException();
            }

            // The port is kept as a ModbusQueuedPort, whose AddRequest queues each probe and
            // reports back through this class's IModbusResponseHandler methods.
            m_port = port;
            m_responses = new ResponseQueue(5);
        }

        #endregion

        #region IModbusResponseHandler Members

        /// <summary>
        /// Callback for request cancelled
        /// </summary>
        /// <param name="request">The request packet</param>
        /// <param name="requestData">The application layer request data</param>
        public void OnModbusRequestCancelled(RequestPacket request, object requestData)
        {

        }

        /// <summary>
        /// Callback for responses
        /// </summary>
        /// <param name="request">The request packet</param>
        /// <param name="requestData">The application layer request data</param>
        /// <param name="response">The response packet</param>
        public void OnModbusResponse(RequestPacket request, object requestData, ResponsePacket response)
        {
            // The entry is only queued here; the MelveNixIDResponse state consumes it on a later
            // timer tick.
            m_responses.Enqueue(request, requestData, response);
        }

        /// <summary>
        /// Callback for responses that generate errors.
        /// </summary>
        /// <param name="request">The request packet</param>
        /// <param name="requestData">The application layer request data</param>
        /// <param name="error">The error that occurred</param>
        public void OnModbusResponseError(RequestPacket request, object requestData, ModbusError error)
        {
            // A null response still queues an entry for this address, so the MelveNixIDResponse
            // state moves on instead of waiting.
            m_responses.Enqueue(request, requestData, null);
        }

        /// <summary>
        /// Callback for when a response fails to arrive.
        /// </summary>
        /// <param name="request">The request packet</param>
        /// <param name="requestData">The application layer request data</param>
        public void OnModbusResponseTimeout(RequestPacket request, object requestData)
        {
            // A timeout also queues a null response, which the MelveNixIDResponse state shows as
            // "No Response".
            m_responses.Enqueue(request, requestData, null);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The selected device address
        /// </summary>
        public byte SelectedAddress { get { return m_selectedAddress; } }

        #endregion

        #region Private Members

        private ModbusQueuedPort m_port;
        private ResponseQueue m_responses;
        private StateMachine m_state;
        /// <summary>
        /// True when the port was already open before the scan, in which case neither ClosePort nor
        /// OnForm_Closing closes it.
        /// </summary>
        private bool m_portWasOpen;
        /// <summary>
        /// Next address to probe, running from 1 to 248; 248 means every address has been sent and
        /// the scan moves to ClosePort.
        /// </summary>
        private byte m_pollAddress;
        /// <summary>
        /// Set by the OK handler from the selected row index plus one, and stays 0 until then.
        /// </summary>
        private byte m_selectedAddress;

        /// <summary>
        /// States run in order OpenPort, then MelveNixIDRequest and MelveNixIDResponse alternating
        /// once per address, then ClosePort and Stopped; any exception jumps to ClosePort.
        /// </summary>
        private enum StateMachine : byte
        {
            OpenPort           = 0,
            MelveNixIDRequest   = 1,
            MelveNixIDResponse  = 2,
            ClosePort          = 3,
            Stopped            = 4,
        }

        private ListViewItem FindItem(byte address)
        {
            // Rows are added in address order starting at 1, so address 1 is row 0 and address 247
            // is row 246; error rows appended later come after these and do not shift them.
            int index = address - 1;
            return m_listview.Items[index];
        }

        private void PopulateListView()
        {
            m_listview.Items.Clear();

            // One row per address from 1 to 247; the byte counter stops at 248, so it never wraps.
            // Each row is labelled in decimal and hex (for example, 26 gives "26 (0x1A)") and gets
            // an empty product column for later text.
            for (byte address = 1; address <= 247; address++)
            {
                ListViewItem item = m_listview.Items.Add(String.Format("{0} (0x{0:X2})", address), IMAGE_UNCHECKED);
                item.SubItems.Add("");
            }
        }

        private void RunStateMachine()
        {
            if (m_port == null)
            {
                return;
            }

            try
            {
                if (m_state == StateMachine.OpenPort)
                {
                    // Remember whether the port was already open so that the scan leaves it in
                    // that state.
                    m_portWasOpen = m_port.IsOpen;

                    if (!m_portWasOpen)
                    {
                        m_port.Open();
                    }

                    m_pollAddress = 1;

                    m_state = StateMachine.MelveNixIDRequest;
                }

                else if (m_state == StateMachine.MelveNixIDRequest)
                {
                    if (m_pollAddress <= 247)
                    {
                        ListViewItem item = FindItem(m_pollAddress);
                        item.SubItems[1].Text = "Testing...";

                        ReadDataMelveNixID.Request request = new ReadDataMelveNixID.Request(m_pollAddress);
                        // The request is sent with low priority and this dialog as handler; its
                        // result comes back through OnModbusResponse, OnModbusResponseError or
                        // OnModbusResponseTimeout.
                        m_port.AddRequest(request, null, this, ModbusRequestPriority.Low);
                        // Advanced right after sending; after address 247 it becomes 248, and the
                        // next request step goes to ClosePort.
                        m_pollAddress++;

                        m_state = StateMachine.MelveNixIDResponse;
                    }

                    else
                    {
                        m_state = StateMachine.ClosePort;
                    }
                }

                else if (m_state == StateMachine.MelveNixIDResponse)
                {
                    // With an empty queue the state is left unchanged, so each tick checks again
                    // until the callback for the pending probe arrives.
                    if (m_responses.Count > 0)
                    {
                        ResponseQueue.Item responseData = m_responses.Dequeue();

                        // The as cast gives null both for a queued null (error or timeout) and for
                        // any other packet type, and both are shown as no response.
                        ReadDataMelveNixID.Response  response  = responseData.Response as ReadDataMelveNixID.Response;
                        // The row is found from the request's own slave address, not from
                        // m_pollAddress, which has already moved on to the next address.
                        byte                        address   = responseData.Request.SlaveAddress;
                        ListViewItem                item      = FindItem(address);
                        ListViewItem.ListViewSubItem subItem  = item.SubItems[1];

                        if ((response != null) && (response.IsValid))
                        {
                            item.ImageIndex = IMAGE_CHECKED;
                            subItem.Text = String.Format("{0} - {1}", response.Company, response.Product);
                        }

                        else
                        {
                            subItem.Text = "No Response";
                        }

                        m_state = StateMachine.MelveNixIDRequest;
                    }
                }

                else if (m_state == StateMachine.ClosePort)
                {
                    if (!m_portWasOpen)
                    {
                        m_port.Close();
                    }

                    m_state = StateMachine.Stopped;

                    // Stops the timer; OnTimer_Tick also keeps it off once the state is Stopped.
                    m_timer.Enabled = false;
                }

                else if (m_state == StateMachine.Stopped)
                {

                }

                else
                {
                    System.Diagnostics.Debug.Assert(false);
                }
            }

            catch (Exception exception)
            {
                // The exception text becomes an extra row after the address rows, and the scan
                // ends through ClosePort on the next tick.
                m_listview.Items.Add(exception.Message, IMAGE_ERROR);
                m_state = StateMachine.ClosePort;
            }
        }

        #endregion

        #region Event Handlers

        private void OnCancelButton_Click(object sender, EventArgs e)
        {
            DialogResult  = DialogResult.Cancel;
            m_selectedAddress = 0;
            Close();
        }

        private void OnForm_Load(object sender, EventArgs e)
        {
            PopulateListView();
            m_timer.Enabled = true;
        }
        private void OnForm_Closing(object sender, CancelEventArgs e)
        {
            // Closes the port only if this dialog opened it, and stops the timer so that no
            // further step runs after closing.
            if (!m_portWasOpen)
            {
                m_port.Close();
            }

            m_timer.Enabled = false;
        }

        private void OnListView_DoubleClick(object sender, EventArgs e)
        {
            // A double-click accepts the clicked row the same way as the OK button.
            OnOkButton_Click(sender, e);
        }   

        private void OnListView_SelectedIndexChanged(object sender, EventArgs e)
        {
             // OK can be used only while exactly one row is selected.
             m_okButton.Enabled = (m_listview.SelectedItems.Count == 1);
        }

        private void OnOkButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // The row index maps back to the address by adding one; for example, row 25 gives
            // address 26.
            m_selectedAddress = (byte)(m_listview.SelectedIndices[0] + 1);
            Close();
        }

        private void OnTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is off while a step runs, and the finally block turns it back on for
                // the next step unless the machine has reached Stopped.
                m_timer.Enabled = false;

                RunStateMachine();
            }

            finally
            {
                m_timer.Enabled = m_state != StateMachine.Stopped;
            }
        }

        #endregion
    }
}
