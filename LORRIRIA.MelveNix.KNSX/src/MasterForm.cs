/*
 * Shows the master boiler's data on six tabs and keeps them fed from one Modbus data channel. When
 * the base form reports a new channel, OnDataChannelChanged gives it to every tab control and
 * starts a one-second timer. OnShown and each timer tick then call UpdateDisplay, which picks the
 * window title from a status bit and then refreshes all six tabs. A new display units list is
 * passed to the tabs the same way. The Modbus response callbacks do nothing, so the tabs read only
 * from the shared channel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using LORRIRIA.Modbus;
using LORRIRIA.Modbus.Packets;

namespace LORRIRIA.MelveNix.KNSX
{
    /// <summary>
    /// The main form for the application.
    /// </summary>
    class MasterForm : MelveNixForm, IModbusResponseHandler
    {
        /// <summary>
        /// Construct a MasterForm object.
        /// </summary>
        public MasterForm(MelveNixLibrary library, MelveNixProductID productID, string firmwareVersion)
            : base(library, Boilers.Master, productID, firmwareVersion)
        {
            // InitializeComponent creates the tab controls, so it must run before the MelveNixForm
            // assignments below; those fields are still null until then.
            InitializeComponent();

            m_lastUpdateTime = DateTime.MinValue;

            // The tab controls need a reference back to this form, so it is passed after
            // InitializeComponent has created them. The designer sets it to null.
            m_systemControl.MelveNixForm = this;
            m_monitorControl.MelveNixForm = this;
            m_statusControl.MelveNixForm = this;
            m_stripChartControl.MelveNixForm = this;
            m_runtimeControl.MelveNixForm = this;
            m_dataCaptureControl.MelveNixForm = this;

            UpdateTitle(GetProductName("KN Series Boiler"));
            // This runs after UpdateTitle, so the suffix is added to the product title that was
            // just set. A later UpdateDisplay resets the title through UpdateTitle or
            // UpdateMasterTitle.
            if(productID == MelveNixProductID.KNSX_V3) Text = string.Format("{0} V3", Text);

            // The context menu is attached to the System tab only, so it does not open on the
            // other tabs.
            m_systemControl.ContextMenuStrip = m_contextMenuStrip;
            // The strip and its single Test item are enabled here, so the Test entry appears
            // usable whenever the System tab's menu is opened.
            m_contextMenuStrip.Enabled = true;
            m_testTSMenuItem.Enabled = true;
        }

        /// <summary>
        /// These handlers are empty, so responses, errors, timeouts and cancellations are all
        /// ignored by this form.
        /// </summary>
        void IModbusResponseHandler.OnModbusRequestCancelled(RequestPacket request, object requestData)
        {
        }

        void IModbusResponseHandler.OnModbusResponse(RequestPacket request, object requestData, ResponsePacket response)
        {
        }

        void IModbusResponseHandler.OnModbusResponseError(RequestPacket request, object requestData, ModbusError error)
        {
        }

        void IModbusResponseHandler.OnModbusResponseTimeout(RequestPacket request, object requestData)
        {
        }

        /// <summary>
        /// Process a data channel changed event.
        /// </summary>
        protected override void OnDataChannelChanged()
        {
            // The base handler runs first. DataChannel is then the form's current channel, which
            // is null when the channel has been cleared, so each tab is cleared as well.
            base.OnDataChannelChanged();

            // Each tab control gets the same channel as the form. Any new tab must be added here
            // and in the display-units and refresh lists, or it will never receive data.
            m_systemControl.DataChannel = DataChannel;
            m_monitorControl.DataChannel = DataChannel;
            m_stripChartControl.DataChannel = DataChannel;
            m_statusControl.DataChannel = DataChannel;
            m_runtimeControl.DataChannel = DataChannel;
            m_dataCaptureControl.DataChannel = DataChannel;

            // The one-second timer runs only while a data channel exists. UpdateDisplay also
            // returns early on a null channel, so a tick that lands while the channel is being
            // cleared does nothing.
            m_updateTimer.Enabled = (DataChannel != null);
        }

        /// <summary>
        /// Process a display units changed event.
        /// </summary>
        /// <param name="category">The category that has been changed.</param>
        /// <param name="units">The new value for the specified category.</param>
        protected override void OnDisplayUnitsChanged(UnitsCategory category, Units units)
        {
            // Only the base handler runs here. The tabs are not told about single-category
            // changes, only about whole-list changes in OnDisplayUnitsListChanged.
            base.OnDisplayUnitsChanged(category, units);
        }
 
        /// <summary>
        /// Process a display units list changed event.
        /// </summary>
        protected override void OnDisplayUnitsListChanged()
        {
            base.OnDisplayUnitsListChanged();

            // Each tab gets the same list object as the form, in the same order used for the data
            // channel.
            m_systemControl.DisplayUnitsList = DisplayUnitsList;
            m_monitorControl.DisplayUnitsList = DisplayUnitsList;
            m_stripChartControl.DisplayUnitsList = DisplayUnitsList;
            m_statusControl.DisplayUnitsList = DisplayUnitsList;
            m_runtimeControl.DisplayUnitsList = DisplayUnitsList;
            m_dataCaptureControl.DisplayUnitsList = DisplayUnitsList;
        }

        /// <summary>
        /// Process a program settings changed event.
        /// </summary>
        protected override void OnProgramSettingsChanged()
        {
            // Program settings need nothing beyond the base handling on this form.
            base.OnProgramSettingsChanged();
        }

        /// <summary>
        /// Update the application display.
        /// </summary>
        private void UpdateDisplay()
        {
            // The channel is read once into a local, so the null check and every read below use
            // the same channel even if the property changes during the update.
            MelveNixDataChannel dataChannel = DataChannel;
            if (dataChannel == null) return;

            // Bit 14 of the master's first status word selects the title: set means the
            // master-mode title, clear means the normal title. This runs on every refresh, so the
            // title follows the unit when it gains or loses the master role.
            Bits boilerStatus1 = new Bits(dataChannel[MelveNixDataPointInfoList.BoilerNStatus1(Boilers.Master)].AsUInt16);
            if (boilerStatus1[14])
            {
                UpdateMasterTitle(GetProductName("KN Series Boiler"));
            }
            else
            {
                UpdateTitle(GetProductName("KN Series Boiler"));
            }

            // All six tabs are refreshed on every call, in this order, including tabs that are not
            // selected, because the selected tab is never checked.
            m_systemControl.UpdateDisplay();
            m_monitorControl.UpdateDisplay();
            m_stripChartControl.UpdateDisplay();
            // The status control is shared with the boiler form, so it is told which boiler to
            // show. The other tabs take no boiler argument.
            m_statusControl.UpdateDisplay(Boilers.Master);
            m_runtimeControl.UpdateDisplay();
            m_dataCaptureControl.UpdateDisplay();
        }

        protected override void OnShown(EventArgs e)
        {
            // base.OnShown runs first, so handlers of the Shown event run before the tabs are
            // filled for the first time.
            base.OnShown(e);

            // This fills the tabs once as soon as the form is shown, so they do not stay blank
            // until the first timer tick a second later.
            UpdateDisplay();
        }

        /// <summary>
        /// This is wired to the Test item's Click event in InitializeComponent, and it is the only
        /// action on the System tab's context menu.
        /// </summary>
        private void OnTestTSMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Process a tick event from the update timer.
        /// </summary>
        private void OnUpdateTimer_Tick(object sender, EventArgs e)
        {
            // The timer's Interval is 1000 ms, set in InitializeComponent. The tabs therefore
            // refresh once a second, but only while OnDataChannelChanged keeps the timer enabled.
            UpdateDisplay();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true. On the finalizer path
            // this method does not touch other objects.
            if (disposing)
            {
                // The components container owns the update timer, the image list and the context
                // menu strip, so disposing it releases all of them.
                if (components != null) components.Dispose();
            }
            // base.Dispose runs in both cases and disposes the form's child controls, which
            // include the tab control, its pages and the controls on them.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterForm));
            this.m_updateTimer = new System.Windows.Forms.Timer(this.components);
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_systemTabPage = new System.Windows.Forms.TabPage();
            this.m_systemControl = new MasterForm_System();
            this.m_monitorTabPage = new System.Windows.Forms.TabPage();
            this.m_monitorControl = new MasterForm_Monitor();
            this.m_statusTabPage = new System.Windows.Forms.TabPage();
            this.m_statusControl = new LORRIRIA.MelveNix.KNSX.BoilerForm_Status();
            this.m_stripChartTabPage = new System.Windows.Forms.TabPage();
            this.m_stripChartControl = new MasterForm_StripChart();
            this.m_runtimeTabPage = new System.Windows.Forms.TabPage();
            this.m_runtimeControl = new MasterForm_Runtime();
            this.m_dataCaptureTabPage = new System.Windows.Forms.TabPage();
            this.m_dataCaptureControl = new MasterForm_DataCapture();
            this.m_tabImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_helpProvider = new System.Windows.Forms.HelpProvider();
            this.m_menuStrip = new System.Windows.Forms.MenuStrip();
            this.m_editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_testTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tabControl.SuspendLayout();
            this.m_systemTabPage.SuspendLayout();
            this.m_monitorTabPage.SuspendLayout();
            this.m_statusTabPage.SuspendLayout();
            this.m_stripChartTabPage.SuspendLayout();
            this.m_runtimeTabPage.SuspendLayout();
            this.m_dataCaptureTabPage.SuspendLayout();
            this.m_menuStrip.SuspendLayout();
            this.m_contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_updateTimer
            // 
            this.m_updateTimer.Interval = 1000;
            this.m_updateTimer.Tick += new System.EventHandler(this.OnUpdateTimer_Tick);
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.m_systemTabPage);
            this.m_tabControl.Controls.Add(this.m_monitorTabPage);
            this.m_tabControl.Controls.Add(this.m_statusTabPage);
            this.m_tabControl.Controls.Add(this.m_stripChartTabPage);
            this.m_tabControl.Controls.Add(this.m_runtimeTabPage);
            this.m_tabControl.Controls.Add(this.m_dataCaptureTabPage);
            this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_tabControl.ImageList = this.m_tabImageList;
            this.m_tabControl.Location = new System.Drawing.Point(2, 2);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size(686, 465);
            this.m_tabControl.TabIndex = 0;
            // 
            // m_systemTabPage
            // 
            this.m_systemTabPage.BackColor = System.Drawing.Color.White;
            this.m_systemTabPage.Controls.Add(this.m_systemControl);
            this.m_systemTabPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_systemTabPage.ImageIndex = 0;
            this.m_systemTabPage.Location = new System.Drawing.Point(4, 23);
            this.m_systemTabPage.Name = "m_systemTabPage";
            this.m_systemTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_systemTabPage.Size = new System.Drawing.Size(678, 438);
            this.m_systemTabPage.TabIndex = 5;
            this.m_systemTabPage.Text = "System";
            // 
            // m_systemControl
            // 
            this.m_systemControl.DataChannel = null;
            this.m_systemControl.DisplayUnitsList = null;
            this.m_systemControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_systemControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_systemControl.MelveNixForm = null;
            this.m_systemControl.Location = new System.Drawing.Point(3, 3);
            this.m_systemControl.MaximumSize = new System.Drawing.Size(672, 432);
            this.m_systemControl.MinimumSize = new System.Drawing.Size(674, 436);
            this.m_systemControl.Name = "m_systemControl";
            this.m_systemControl.Size = new System.Drawing.Size(674, 436);
            this.m_systemControl.TabIndex = 0;
            // 
            // m_monitorTabPage
            // 
            this.m_monitorTabPage.BackColor = System.Drawing.Color.White;
            this.m_monitorTabPage.Controls.Add(this.m_monitorControl);
            this.m_monitorTabPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_monitorTabPage.ImageIndex = 1;
            this.m_monitorTabPage.Location = new System.Drawing.Point(4, 23);
            this.m_monitorTabPage.Name = "m_monitorTabPage";
            this.m_monitorTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_monitorTabPage.Size = new System.Drawing.Size(678, 438);
            this.m_monitorTabPage.TabIndex = 0;
            this.m_monitorTabPage.Text = "Monitor";
            // 
            // m_monitorControl
            // 
            this.m_monitorControl.DataChannel = null;
            this.m_monitorControl.DisplayUnitsList = null;
            this.m_monitorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_monitorControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_monitorControl.MelveNixForm = null;
            this.m_monitorControl.Location = new System.Drawing.Point(3, 3);
            this.m_monitorControl.MaximumSize = new System.Drawing.Size(672, 432);
            this.m_monitorControl.MinimumSize = new System.Drawing.Size(674, 436);
            this.m_monitorControl.Name = "m_monitorControl";
            this.m_monitorControl.Size = new System.Drawing.Size(674, 436);
            this.m_monitorControl.TabIndex = 0;
            // 
            // m_statusTabPage
            // 
            this.m_statusTabPage.BackColor = System.Drawing.Color.White;
            this.m_statusTabPage.Controls.Add(this.m_statusControl);
            this.m_statusTabPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_statusTabPage.ImageIndex = 3;
            this.m_statusTabPage.Location = new System.Drawing.Point(4, 23);
            this.m_statusTabPage.Name = "m_statusTabPage";
            this.m_statusTabPage.Size = new System.Drawing.Size(678, 438);
            this.m_statusTabPage.TabIndex = 3;
            this.m_statusTabPage.Text = "Status";
            // 
            // m_statusControl
            // 
            this.m_statusControl.BackColor = System.Drawing.Color.Transparent;
            this.m_statusControl.DataChannel = null;
            this.m_statusControl.DisplayUnitsList = null;
            this.m_statusControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_statusControl.MelveNixForm = null;
            this.m_statusControl.Location = new System.Drawing.Point(0, 0);
            this.m_statusControl.MaximumSize = new System.Drawing.Size(672, 432);
            this.m_statusControl.MinimumSize = new System.Drawing.Size(674, 436);
            this.m_statusControl.Name = "m_statusControl";
            this.m_statusControl.Size = new System.Drawing.Size(674, 436);
            this.m_statusControl.TabIndex = 0;
            // 
            // m_stripChartTabPage
            // 
            this.m_stripChartTabPage.BackColor = System.Drawing.Color.White;
            this.m_stripChartTabPage.Controls.Add(this.m_stripChartControl);
            this.m_stripChartTabPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_stripChartTabPage.ImageIndex = 2;
            this.m_stripChartTabPage.Location = new System.Drawing.Point(4, 23);
            this.m_stripChartTabPage.Name = "m_stripChartTabPage";
            this.m_stripChartTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_stripChartTabPage.Size = new System.Drawing.Size(678, 438);
            this.m_stripChartTabPage.TabIndex = 1;
            this.m_stripChartTabPage.Text = "Strip Chart";
            // 
            // m_stripChartControl
            // 
            this.m_stripChartControl.DataChannel = null;
            this.m_stripChartControl.DisplayUnitsList = null;
            this.m_stripChartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_stripChartControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_stripChartControl.MelveNixForm = null;
            this.m_stripChartControl.Location = new System.Drawing.Point(3, 3);
            this.m_stripChartControl.MaximumSize = new System.Drawing.Size(672, 432);
            this.m_stripChartControl.MinimumSize = new System.Drawing.Size(674, 436);
            this.m_stripChartControl.Name = "m_stripChartControl";
            this.m_stripChartControl.SampleInterval = System.TimeSpan.Parse("00:00:01");
            this.m_stripChartControl.Size = new System.Drawing.Size(674, 436);
            this.m_stripChartControl.TabIndex = 0;
            this.m_stripChartControl.ViewPeriod = System.TimeSpan.Parse("00:01:00");
            // 
            // m_runtimeTabPage
            // 
            this.m_runtimeTabPage.BackColor = System.Drawing.Color.White;
            this.m_runtimeTabPage.Controls.Add(this.m_runtimeControl);
            this.m_runtimeTabPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_runtimeTabPage.ImageIndex = 4;
            this.m_runtimeTabPage.Location = new System.Drawing.Point(4, 23);
            this.m_runtimeTabPage.Name = "m_runtimeTabPage";
            this.m_runtimeTabPage.Size = new System.Drawing.Size(678, 438);
            this.m_runtimeTabPage.TabIndex = 4;
            this.m_runtimeTabPage.Text = "Runtime/Cycles";
            // 
            // m_runtimeControl
            // 
            this.m_runtimeControl.DataChannel = null;
            this.m_runtimeControl.DisplayUnitsList = null;
            this.m_runtimeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_runtimeControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_runtimeControl.MelveNixForm = null;
            this.m_runtimeControl.Location = new System.Drawing.Point(0, 0);
            this.m_runtimeControl.MaximumSize = new System.Drawing.Size(672, 432);
            this.m_runtimeControl.MinimumSize = new System.Drawing.Size(674, 436);
            this.m_runtimeControl.Name = "m_runtimeControl";
            this.m_runtimeControl.Size = new System.Drawing.Size(674, 436);
            this.m_runtimeControl.TabIndex = 0;
            // 
            // m_dataCaptureTabPage
            // 
            this.m_dataCaptureTabPage.Controls.Add(this.m_dataCaptureControl);
            this.m_dataCaptureTabPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_dataCaptureTabPage.ImageIndex = 5;
            this.m_dataCaptureTabPage.Location = new System.Drawing.Point(4, 23);
            this.m_dataCaptureTabPage.Name = "m_dataCaptureTabPage";
            this.m_dataCaptureTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_dataCaptureTabPage.Size = new System.Drawing.Size(678, 438);
            this.m_dataCaptureTabPage.TabIndex = 6;
            this.m_dataCaptureTabPage.Text = "Data Capture";
            this.m_dataCaptureTabPage.UseVisualStyleBackColor = true;
            // 
            // m_dataCaptureControl
            // 
            this.m_dataCaptureControl.DataChannel = null;
            this.m_dataCaptureControl.DisplayUnitsList = null;
            this.m_dataCaptureControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dataCaptureControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.m_dataCaptureControl.MelveNixForm = null;
            this.m_dataCaptureControl.Location = new System.Drawing.Point(3, 3);
            this.m_dataCaptureControl.MaximumSize = new System.Drawing.Size(674, 432);
            this.m_dataCaptureControl.MinimumSize = new System.Drawing.Size(674, 436);
            this.m_dataCaptureControl.Name = "m_dataCaptureControl";
            this.m_dataCaptureControl.Size = new System.Drawing.Size(674, 436);
            this.m_dataCaptureControl.TabIndex = 0;
            // 
            // m_tabImageList
            // 
            this.m_tabImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_tabImageList.ImageStream")));
            this.m_tabImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_tabImageList.Images.SetKeyName(0, "melvenix_monitor");
            this.m_tabImageList.Images.SetKeyName(1, "monitor");
            this.m_tabImageList.Images.SetKeyName(2, "graph.gif");
            this.m_tabImageList.Images.SetKeyName(3, "information.gif");
            this.m_tabImageList.Images.SetKeyName(4, "clock.gif");
            this.m_tabImageList.Images.SetKeyName(5, "floppy.gif");
            // 
            // m_menuStrip
            // 
            this.m_menuStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.m_menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_editMenuItem});
            this.m_menuStrip.Location = new System.Drawing.Point(2, 2);
            this.m_menuStrip.Name = "m_menuStrip";
            this.m_menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.m_menuStrip.Size = new System.Drawing.Size(686, 24);
            this.m_menuStrip.TabIndex = 1;
            this.m_menuStrip.Text = "menuStrip1";
            this.m_menuStrip.Visible = false;
            // 
            // m_editMenuItem
            // 
            this.m_editMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.m_editMenuItem.Name = "m_editMenuItem";
            this.m_editMenuItem.Size = new System.Drawing.Size(39, 20);
            this.m_editMenuItem.Text = "&Edit";
            // 
            // m_contextMenuStrip
            // 
            this.m_contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_testTSMenuItem});
            this.m_contextMenuStrip.Name = "m_contextMenuStrip";
            this.m_contextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.m_contextMenuStrip.Size = new System.Drawing.Size(97, 26);
            // 
            // m_testTSMenuItem
            // 
            this.m_testTSMenuItem.Name = "m_testTSMenuItem";
            this.m_testTSMenuItem.Size = new System.Drawing.Size(96, 22);
            this.m_testTSMenuItem.Text = "Test";
            this.m_testTSMenuItem.Click += new System.EventHandler(this.OnTestTSMenuItem_Click);
            // 
            // MasterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(690, 469);
            this.Controls.Add(this.m_tabControl);
            this.Controls.Add(this.m_menuStrip);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.m_menuStrip;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MasterForm";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Text = "Boiler (Master)";
            this.m_tabControl.ResumeLayout(false);
            this.m_systemTabPage.ResumeLayout(false);
            this.m_monitorTabPage.ResumeLayout(false);
            this.m_statusTabPage.ResumeLayout(false);
            this.m_stripChartTabPage.ResumeLayout(false);
            this.m_runtimeTabPage.ResumeLayout(false);
            this.m_dataCaptureTabPage.ResumeLayout(false);
            this.m_menuStrip.ResumeLayout(false);
            this.m_menuStrip.PerformLayout();
            this.m_contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.DateTime m_lastUpdateTime;
        /// <summary>
        /// The timer is owned by the components container. Only OnDataChannelChanged turns it on or
        /// off.
        /// </summary>
        private System.Windows.Forms.Timer m_updateTimer;
        private System.Windows.Forms.TabControl m_tabControl;
        private System.Windows.Forms.TabPage m_monitorTabPage;
        private System.Windows.Forms.TabPage m_stripChartTabPage;
        private System.Windows.Forms.ImageList m_tabImageList;
        private System.Windows.Forms.TabPage m_statusTabPage;
        private System.Windows.Forms.HelpProvider m_helpProvider;
        private System.Windows.Forms.MenuStrip m_menuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_editMenuItem;
        private System.Windows.Forms.TabPage m_runtimeTabPage;
        private MasterForm_Runtime m_runtimeControl;
        private MasterForm_StripChart m_stripChartControl;
        /// <summary>
        /// The status tab uses the boiler form's status control rather than a master-specific one,
        /// which is why its UpdateDisplay takes a boiler number.
        /// </summary>
        private BoilerForm_Status m_statusControl;
        private System.Windows.Forms.TabPage m_systemTabPage;
        private MasterForm_System m_systemControl;
        private MasterForm_Monitor m_monitorControl;
        private System.Windows.Forms.TabPage m_dataCaptureTabPage;
        private MasterForm_DataCapture m_dataCaptureControl;
        private ResponseQueue m_responseQueue = new ResponseQueue(10);
        private System.Windows.Forms.ContextMenuStrip m_contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_testTSMenuItem;
        /// <summary>
        /// This stays null until InitializeComponent creates it, which is why Dispose checks it for
        /// null before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
