/*
 * Checks a MelveNix port by opening it, pinging for any device and reading that device's ID,
 * showing each step as a row in the Tests list and each failure message in the Errors list. The
 * timer runs RunStateMachine one step per tick, so the rows appear one after another. Each step
 * moves on only on success; otherwise it jumps to ClosePort. The device address found by the ping
 * is kept in m_deviceAddress for the ID read. The port is closed at the end, or when the form
 * closes, only if it was closed before the test.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LORRIRIA.Modbus;
using LORRIRIA.MelveNix;

namespace MelveNixControlPro
{
    /// <summary>
    /// This dialog provides the user with an audit of the connection process.
    /// </summary>
    public class TestConnectSettingsDialog : Form
    {
        #region Designer Members

        private IContainer components;
        private Timer m_timer;
        private Label m_statusLabel;
        private Panel m_statusPanel;
        private Panel m_tabsPanel;
        private Panel m_buttonPanel;
        private TabPage m_errorsTabPage;
        private TabControl m_tabs;
        private TabPage m_testsTabPage;
        private Button m_closeButton;
        private ColumnHeader m_statusColHeader;
        private ColumnHeader m_testColHeader;
        private ListBox m_errorsListBox;
        private ImageList m_imageList;
        private ListView m_listview;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TestConnectSettingsDialog));
            this.m_imageList = new ImageList(this.components);
            this.m_statusPanel = new Panel();
            this.m_statusLabel = new Label();
            this.m_tabsPanel = new Panel();
            this.m_tabs = new TabControl();
            this.m_testsTabPage = new TabPage();
            this.m_listview = new ListView();
            this.m_testColHeader = new ColumnHeader();
            this.m_statusColHeader = new ColumnHeader();
            this.m_errorsTabPage = new TabPage();
            this.m_errorsListBox = new ListBox();
            this.m_buttonPanel = new Panel();
            this.m_closeButton = new Button();
            this.m_timer = new Timer(this.components);
            this.m_statusPanel.SuspendLayout();
            this.m_tabsPanel.SuspendLayout();
            this.m_tabs.SuspendLayout();
            this.m_testsTabPage.SuspendLayout();
            this.m_errorsTabPage.SuspendLayout();
            this.m_buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_imageList
            // 
            this.m_imageList.ImageStream = (ImageListStreamer)resources.GetObject("m_imageList.ImageStream");
            this.m_imageList.TransparentColor = Color.Transparent;
            this.m_imageList.Images.SetKeyName(0, "checkbox.ico");
            this.m_imageList.Images.SetKeyName(1, "checkbox_green.ico");
            this.m_imageList.Images.SetKeyName(2, "checkbox_red.ico");
            // 
            // m_statusPanel
            // 
            this.m_statusPanel.Controls.Add(this.m_statusLabel);
            this.m_statusPanel.Dock = DockStyle.Top;
            this.m_statusPanel.Location = new Point(5, 5);
            this.m_statusPanel.Name = "m_statusPanel";
            this.m_statusPanel.Padding = new Padding(0, 5, 0, 5);
            this.m_statusPanel.Size = new Size(376, 27);
            this.m_statusPanel.TabIndex = 5;
            // 
            // m_statusLabel
            // 
            this.m_statusLabel.Dock = DockStyle.Fill;
            this.m_statusLabel.FlatStyle = FlatStyle.System;
            this.m_statusLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.m_statusLabel.Location = new Point(0, 5);
            this.m_statusLabel.Name = "m_statusLabel";
            this.m_statusLabel.Size = new Size(376, 17);
            this.m_statusLabel.TabIndex = 5;
            this.m_statusLabel.Text = "Testing your connection settingsList...";
            // 
            // m_tabsPanel
            // 
            this.m_tabsPanel.Controls.Add(this.m_tabs);
            this.m_tabsPanel.Dock = DockStyle.Fill;
            this.m_tabsPanel.Location = new Point(5, 32);
            this.m_tabsPanel.Name = "m_tabsPanel";
            this.m_tabsPanel.Padding = new Padding(0, 5, 0, 5);
            this.m_tabsPanel.Size = new Size(376, 142);
            this.m_tabsPanel.TabIndex = 6;
            // 
            // m_tabs
            // 
            this.m_tabs.Controls.Add(this.m_testsTabPage);
            this.m_tabs.Controls.Add(this.m_errorsTabPage);
            this.m_tabs.Dock = DockStyle.Fill;
            this.m_tabs.Location = new Point(0, 5);
            this.m_tabs.Name = "m_tabs";
            this.m_tabs.SelectedIndex = 0;
            this.m_tabs.Size = new Size(376, 132);
            this.m_tabs.TabIndex = 0;
            // 
            // m_testsTabPage
            // 
            this.m_testsTabPage.Controls.Add(this.m_listview);
            this.m_testsTabPage.Location = new Point(4, 22);
            this.m_testsTabPage.Name = "m_testsTabPage";
            this.m_testsTabPage.Padding = new Padding(5);
            this.m_testsTabPage.Size = new Size(368, 106);
            this.m_testsTabPage.TabIndex = 0;
            this.m_testsTabPage.Text = "Tests";
            this.m_testsTabPage.UseVisualStyleBackColor = true;
            // 
            // m_listview
            // 
            this.m_listview.Columns.AddRange(new ColumnHeader[] {
                this.m_testColHeader,
                this.m_statusColHeader});
            this.m_listview.Dock = DockStyle.Fill;
            this.m_listview.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.m_listview.Location = new Point(5, 5);
            this.m_listview.MultiSelect = false;
            this.m_listview.Name = "m_listview";
            this.m_listview.Size = new Size(358, 96);
            this.m_listview.SmallImageList = this.m_imageList;
            this.m_listview.TabIndex = 6;
            this.m_listview.UseCompatibleStateImageBehavior = false;
            this.m_listview.View = View.Details;
            // 
            // m_testColHeader
            // 
            this.m_testColHeader.Text = "Test";
            this.m_testColHeader.Width = 151;
            // 
            // m_statusColHeader
            // 
            this.m_statusColHeader.Text = "Status";
            this.m_statusColHeader.Width = 159;
            // 
            // m_errorsTabPage
            // 
            this.m_errorsTabPage.Controls.Add(this.m_errorsListBox);
            this.m_errorsTabPage.Location = new Point(4, 22);
            this.m_errorsTabPage.Name = "m_errorsTabPage";
            this.m_errorsTabPage.Padding = new Padding(5);
            this.m_errorsTabPage.Size = new Size(368, 106);
            this.m_errorsTabPage.TabIndex = 1;
            this.m_errorsTabPage.Text = "Errors";
            this.m_errorsTabPage.UseVisualStyleBackColor = true;
            // 
            // m_errorsListBox
            // 
            this.m_errorsListBox.Dock = DockStyle.Fill;
            this.m_errorsListBox.IntegralHeight = false;
            this.m_errorsListBox.Location = new Point(5, 5);
            this.m_errorsListBox.Name = "m_errorsListBox";
            this.m_errorsListBox.Size = new Size(358, 96);
            this.m_errorsListBox.TabIndex = 0;
            // 
            // m_buttonPanel
            // 
            this.m_buttonPanel.Controls.Add(this.m_closeButton);
            this.m_buttonPanel.Dock = DockStyle.Bottom;
            this.m_buttonPanel.Location = new Point(5, 174);
            this.m_buttonPanel.Name = "m_buttonPanel";
            this.m_buttonPanel.Padding = new Padding(0, 5, 0, 5);
            this.m_buttonPanel.Size = new Size(376, 34);
            this.m_buttonPanel.TabIndex = 7;
            // 
            // m_closeButton
            // 
            this.m_closeButton.DialogResult = DialogResult.Cancel;
            this.m_closeButton.Dock = DockStyle.Right;
            this.m_closeButton.Location = new Point(311, 5);
            this.m_closeButton.Name = "m_closeButton";
            this.m_closeButton.Size = new Size(65, 24);
            this.m_closeButton.TabIndex = 5;
            this.m_closeButton.Text = "Close";
            this.m_closeButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            // 
            // m_timer
            // 
            this.m_timer.Tick += new EventHandler(this.OnTimer_Tick);
            // 
            // TestConnectSettingsDialog
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(386, 213);
            this.Controls.Add(this.m_tabsPanel);
            this.Controls.Add(this.m_buttonPanel);
            this.Controls.Add(this.m_statusPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestConnectSettingsDialog";
            this.Padding = new Padding(5);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Testing Network Settings";
            this.TopMost = true;
            this.Closing += new CancelEventHandler(this.OnForm_Closing);
            this.Load += new EventHandler(this.OnForm_Load);
            this.m_statusPanel.ResumeLayout(false);
            this.m_tabsPanel.ResumeLayout(false);
            this.m_tabs.ResumeLayout(false);
            this.m_testsTabPage.ResumeLayout(false);
            this.m_errorsTabPage.ResumeLayout(false);
            this.m_buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Public Constructors

        /// <summary>
        /// Constructs a connect dialog
        /// </summary>
        /// <param name="port">The port to be used for connecting</param>
        public TestConnectSettingsDialog(MelveNixPort port)
        {
            InitializeComponent();

            if (port == null)
            {
                throw new NullReferenceException("Invalid Port");
            }

            m_port = port;
        }

        #endregion

        #region Private Members

        private readonly MelveNixPort m_port;
        private StateMachine m_state;
        /// <summary>
        /// True when the port was open before the test, in which case the dialog never closes it.
        /// </summary>
        private bool m_portWasOpen;
        private byte m_deviceAddress;

        /// <summary>
        /// Values are indices into m_imageList, in the order its images are keyed.
        /// </summary>
        private enum Image : byte
        {
            InProgress = 0,
            Succeeded  = 1,
            Failed     = 2,
        }

        /// <summary>
        /// Normal order is OpenPort, Ping, ReadDeviceID, ClosePort, Stopped; a failed step skips
        /// straight to ClosePort.
        /// </summary>
        private enum StateMachine : byte
        {
            OpenPort = 0,
            Ping = 1,
            ReadDeviceID = 2,
            ClosePort = 3,
            Stopped = 4,
        }

        private void RunStateMachine()
        {
            try
            {
                if (m_state == StateMachine.OpenPort)
                {
                    // Clears rows from any earlier run, since OpenPort starts a new test.
                    m_listview.Items.Clear();

                    // Each step first adds its own row as in progress, then marks it succeeded or
                    // failed through the kept subItem.
                    ListViewItem  item   = m_listview.Items.Add("Opening Port", (int)Image.InProgress);
                    ListViewItem.ListViewSubItem subItem = item.SubItems.Add("In Progress");

                    item.ImageIndex = (int)Image.InProgress;

                    try
                    {
                        m_portWasOpen = m_port.IsOpen;

                        if (!m_portWasOpen)
                        {
                            m_port.Open();
                        }

                        item.ImageIndex = (int)Image.Succeeded;
                        subItem.Text = "Completed Successfully.";

                        m_state = StateMachine.Ping;
                    }

                    catch (Exception err)
                    {
                        item.ImageIndex = (int)Image.Failed;
                        subItem.Text = "Failed.";

                        m_errorsListBox.Items.Add(err.Message);

                        // When the port cannot be opened, the ping and ID steps are skipped.
                        m_state = StateMachine.ClosePort;
                    }
                }

                else if (m_state == StateMachine.Ping)
                {
                    ListViewItem item        = m_listview.Items.Add("Detecting Device", (int)Image.InProgress);
                    ListViewItem.ListViewSubItem  subItem = item.SubItems.Add("In Progress");
                    
                    item.ImageIndex = (int)Image.InProgress;

                    try
                    {
                        // PingAny returns a device's reply directly; its address is saved for the
                        // ReadDeviceID step.
                        LORRIRIA.MelveNix.Packets.ReadDataPing.Response response = m_port.PingAny();

                        if (response.IsValid)
                        {
                            m_deviceAddress = response.Address;

                            item.ImageIndex = (int)Image.Succeeded;
                            subItem.Text = String.Format("MelveNix Device Detected at address {0}.", m_deviceAddress);

                            m_state = StateMachine.ReadDeviceID;
                        }

                        else
                        {
                            // An invalid reply is turned into an exception so it takes the same
                            // failure path as a thrown error, and that exception's default message
                            // goes to the Errors list.
                            throw new Exception();
                        }
                    }

                    catch (Exception err)
                    {
                        item.ImageIndex = (int)Image.Failed;
                        subItem.Text = "Failed.";
                        
                        m_errorsListBox.Items.Add(err.Message);

                        m_state = StateMachine.ClosePort;
                    }
                }

                else if (m_state == StateMachine.ReadDeviceID)
                {
                    ListViewItem item        = m_listview.Items.Add("Reading Device ID", (int)Image.InProgress);
                    ListViewItem.ListViewSubItem  subItem = item.SubItems.Add("In Progress");

                    item.ImageIndex = (int)Image.InProgress;

                    try
                    {
                        LORRIRIA.MelveNix.Packets.ReadDataMelveNixID.Response response = m_port.ReadMelveNixID(m_deviceAddress);

                        if (response.IsValid)
                        {
                            item.ImageIndex = (int)Image.Succeeded;
                            subItem.Text = String.Format("{0} - {1}", response.Company, response.Product);

                            // The status label changes only when all three steps have succeeded.
                            m_statusLabel.Text = "Your connection settingsList have been confirmed.";

                            // Success also goes to ClosePort, because the ID read is the last
                            // test.
                            m_state = StateMachine.ClosePort;
                        }

                        else
                        {
                            throw new Exception();
                        }
                    }

                    catch (Exception err)
                    {
                        item.ImageIndex = (int)Image.Failed;
                        subItem.Text = "Failed.";

                        m_errorsListBox.Items.Add(err.Message);

                        m_state = StateMachine.ClosePort;
                    }
                }

                else if (m_state == StateMachine.ClosePort)
                {
                    if (!m_portWasOpen)
                    {
                        m_port.Close();
                    }

                    m_state = StateMachine.Stopped;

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
                // Errors not caught inside a step land here; line breaks in the message are
                // converted to Environment.NewLine before listing, and the test ends through
                // ClosePort.
                m_errorsListBox.Items.Add(exception.Message.Replace("\n", Environment.NewLine));
                m_state = StateMachine.ClosePort;
            }
        }

        #endregion

        #region Event Handlers

        private void OnCloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void OnForm_Closing(object sender, CancelEventArgs e)
        {
            // The timer is stopped first so that no step runs while the form closes; then the port
            // is closed only if this dialog opened it.
            m_timer.Enabled = false;

            if (!m_portWasOpen)
            {
                m_port.Close();
            }
        }

        private void OnForm_Load(object sender, EventArgs e)
        {
            // Each load starts again from OpenPort, so every showing of the form begins a fresh
            // test.
            m_state = StateMachine.OpenPort;
            m_timer.Enabled = true;
        }     

        private void OnTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is off while a step runs, including the ping and ID reads that wait
                // for their replies, and the finally block re-enables it unless the state is
                // Stopped.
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
