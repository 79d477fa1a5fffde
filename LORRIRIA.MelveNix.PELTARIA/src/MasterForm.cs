/*
 * Hosts the master unit's monitoring tabs in a fixed-size dialog and keeps them supplied and
 * refreshed. The constructor builds the designer controls and gives each tab a back-reference to
 * this form. When the base form reports a new data channel or units list, the matching override
 * copies it into all six tabs. Setting a channel also starts or stops the 1000 ms timer. Each
 * tick, and the Shown event, call UpdateDisplay, which asks every tab to redraw in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LORRIRIA.MelveNix.PELTARIA
{
    /// <summary>
    /// Window for the lead unit. It passes the data channel and display units on to every tab and
    /// refreshes all of them together.
    /// </summary>
    class MasterForm : MelveNixForm
    {
        /// <summary>
        /// Owns the timer and image list so Dispose can release these non-control components
        /// together.
        /// </summary>
        private IContainer components = null;
        private Timer m_updateTimer;
        private TabControl m_tabControl;
        private TabPage m_masterTabPage;
        private TabPage m_stripChartTabPage;
        private ImageList m_tabImageList;
        private TabPage m_statusTabPage;
        private HelpProvider m_helpProvider;
        private MenuStrip m_menuStrip;
        private ToolStripMenuItem m_editMenuItem;
        private TabPage m_runtimeTabPage;
        private MasterForm_Runtime m_runtimeControl;
        private MasterForm_StripChart m_stripChartControl;
        private BoilerForm_Status m_statusControl;
        private TabPage m_systemTabPage;
        private MasterForm_System m_systemControl;
        private MasterForm_Monitor m_masterControl;
        private TabPage m_dataCaptureTabPage;
        private MasterForm_DataCapture m_dataCaptureControl;
        private DateTime m_lastUpdateTime;

        #region " Windows Form Designer generated code "

        protected override void Dispose(bool disposing)
        {
            // Child controls are released by base.Dispose; this branch only covers what the
            // container owns.
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer. Do not
        //modify it using the code editor. 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterForm));
            this.m_updateTimer = new System.Windows.Forms.Timer(this.components);
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_systemTabPage = new System.Windows.Forms.TabPage();
            this.m_systemControl = new LORRIRIA.MelveNix.PELTARIA.MasterForm_System();
            this.m_masterTabPage = new System.Windows.Forms.TabPage();
            this.m_masterControl = new LORRIRIA.MelveNix.PELTARIA.MasterForm_Monitor();
            this.m_statusTabPage = new System.Windows.Forms.TabPage();
            this.m_statusControl = new LORRIRIA.MelveNix.PELTARIA.BoilerForm_Status();
            this.m_stripChartTabPage = new System.Windows.Forms.TabPage();
            this.m_stripChartControl = new LORRIRIA.MelveNix.PELTARIA.MasterForm_StripChart();
            this.m_runtimeTabPage = new System.Windows.Forms.TabPage();
            this.m_runtimeControl = new LORRIRIA.MelveNix.PELTARIA.MasterForm_Runtime();
            this.m_dataCaptureTabPage = new System.Windows.Forms.TabPage();
            this.m_dataCaptureControl = new LORRIRIA.MelveNix.PELTARIA.MasterForm_DataCapture();
            this.m_tabImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_helpProvider = new System.Windows.Forms.HelpProvider();
            this.m_menuStrip = new System.Windows.Forms.MenuStrip();
            this.m_editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_tabControl.SuspendLayout();
            this.m_systemTabPage.SuspendLayout();
            this.m_masterTabPage.SuspendLayout();
            this.m_statusTabPage.SuspendLayout();
            this.m_stripChartTabPage.SuspendLayout();
            this.m_runtimeTabPage.SuspendLayout();
            this.m_dataCaptureTabPage.SuspendLayout();
            this.m_menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_updateTimer
            // 
            this.m_updateTimer.Interval = 1000;
            this.m_updateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.m_systemTabPage);
            this.m_tabControl.Controls.Add(this.m_masterTabPage);
            this.m_tabControl.Controls.Add(this.m_statusTabPage);
            this.m_tabControl.Controls.Add(this.m_stripChartTabPage);
            this.m_tabControl.Controls.Add(this.m_runtimeTabPage);
            this.m_tabControl.Controls.Add(this.m_dataCaptureTabPage);
            this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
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
            this.m_systemTabPage.ImageIndex = 0;
            this.m_systemTabPage.Location = new System.Drawing.Point(4, 23);
            this.m_systemTabPage.Name = "m_systemTabPage";
            this.m_systemTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_systemTabPage.Size = new System.Drawing.Size(678, 438);
            this.m_systemTabPage.TabIndex = 5;
            this.m_systemTabPage.Text = "System Monitor";
            // 
            // m_systemControl
            // 
            this.m_systemControl.DataChannel = null;
            this.m_systemControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_systemControl.Location = new System.Drawing.Point(3, 3);
            this.m_systemControl.MaximumSize = new System.Drawing.Size(672, 432);
            this.m_systemControl.MinimumSize = new System.Drawing.Size(672, 432);
            this.m_systemControl.Name = "m_systemMonitor";
            this.m_systemControl.Size = new System.Drawing.Size(672, 432);
            this.m_systemControl.TabIndex = 0;
            // 
            // m_masterTabPage
            // 
            this.m_masterTabPage.BackColor = System.Drawing.Color.White;
            this.m_masterTabPage.Controls.Add(this.m_masterControl);
            this.m_masterTabPage.ImageIndex = 1;
            this.m_masterTabPage.Location = new System.Drawing.Point(4, 23);
            this.m_masterTabPage.Name = "m_masterTabPage";
            this.m_masterTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_masterTabPage.Size = new System.Drawing.Size(678, 438);
            this.m_masterTabPage.TabIndex = 0;
            this.m_masterTabPage.Text = "Master Monitor";
            // 
            // m_masterControl
            // 
            this.m_masterControl.DataChannel = null;
            this.m_masterControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_masterControl.Location = new System.Drawing.Point(3, 3);
            this.m_masterControl.MaximumSize = new System.Drawing.Size(672, 432);
            this.m_masterControl.MinimumSize = new System.Drawing.Size(672, 432);
            this.m_masterControl.Name = "m_masterMonitor";
            this.m_masterControl.Size = new System.Drawing.Size(672, 432);
            this.m_masterControl.TabIndex = 0;
            // 
            // m_statusTabPage
            // 
            this.m_statusTabPage.BackColor = System.Drawing.Color.White;
            this.m_statusTabPage.Controls.Add(this.m_statusControl);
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
            this.m_statusControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_statusControl.Location = new System.Drawing.Point(0, 0);
            this.m_statusControl.MaximumSize = new System.Drawing.Size(672, 432);
            this.m_statusControl.MinimumSize = new System.Drawing.Size(672, 432);
            this.m_statusControl.Name = "m_statusMonitor";
            this.m_statusControl.Size = new System.Drawing.Size(672, 432);
            this.m_statusControl.TabIndex = 0;
            // 
            // m_stripChartTabPage
            // 
            this.m_stripChartTabPage.BackColor = System.Drawing.Color.White;
            this.m_stripChartTabPage.Controls.Add(this.m_stripChartControl);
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
            this.m_stripChartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_stripChartControl.Location = new System.Drawing.Point(3, 3);
            this.m_stripChartControl.MaximumSize = new System.Drawing.Size(672, 432);
            this.m_stripChartControl.MinimumSize = new System.Drawing.Size(672, 432);
            this.m_stripChartControl.Name = "m_stripChart";
            this.m_stripChartControl.SampleInterval = System.TimeSpan.Parse("00:00:01");
            this.m_stripChartControl.Size = new System.Drawing.Size(672, 432);
            this.m_stripChartControl.TabIndex = 0;
            this.m_stripChartControl.ViewPeriod = System.TimeSpan.Parse("00:01:00");
            // 
            // m_runtimeTabPage
            // 
            this.m_runtimeTabPage.BackColor = System.Drawing.Color.White;
            this.m_runtimeTabPage.Controls.Add(this.m_runtimeControl);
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
            this.m_runtimeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_runtimeControl.Location = new System.Drawing.Point(0, 0);
            this.m_runtimeControl.MaximumSize = new System.Drawing.Size(672, 432);
            this.m_runtimeControl.MinimumSize = new System.Drawing.Size(672, 432);
            this.m_runtimeControl.Name = "m_runtime";
            this.m_runtimeControl.Size = new System.Drawing.Size(672, 432);
            this.m_runtimeControl.TabIndex = 0;
            // 
            // m_dataCaptureTabPage
            // 
            this.m_dataCaptureTabPage.Controls.Add(this.m_dataCaptureControl);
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
            this.m_dataCaptureControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dataCaptureControl.Location = new System.Drawing.Point(3, 3);
            this.m_dataCaptureControl.MaximumSize = new System.Drawing.Size(674, 432);
            this.m_dataCaptureControl.MinimumSize = new System.Drawing.Size(674, 432);
            this.m_dataCaptureControl.Name = "m_dataCapture";
            this.m_dataCaptureControl.Size = new System.Drawing.Size(674, 432);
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
            this.m_editMenuItem.Size = new System.Drawing.Size(37, 20);
            this.m_editMenuItem.Text = "&Edit";
            // 
            // MasterForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(690, 469);
            this.Controls.Add(this.m_tabControl);
            this.Controls.Add(this.m_menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.m_menuStrip;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MasterForm";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Text = "Boiler (Master)";
            this.Load += new System.EventHandler(this.OnForm_Load);
            this.Shown += new System.EventHandler(this.OnForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnForm_Closed);
            this.m_tabControl.ResumeLayout(false);
            this.m_systemTabPage.ResumeLayout(false);
            this.m_masterTabPage.ResumeLayout(false);
            this.m_statusTabPage.ResumeLayout(false);
            this.m_stripChartTabPage.ResumeLayout(false);
            this.m_runtimeTabPage.ResumeLayout(false);
            this.m_dataCaptureTabPage.ResumeLayout(false);
            this.m_menuStrip.ResumeLayout(false);
            this.m_menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Passing Boilers.Master to the base fixes this window to the master unit for its whole
        /// life.
        /// </summary>
        public MasterForm(MelveNixLibrary library, MelveNixProductID productID, string firmwareVersion)
            : base (library, Boilers.Master, productID, firmwareVersion)
        {
            // Must run first, because every tab field below stays null until InitializeComponent
            // creates it.
            InitializeComponent();
            m_lastUpdateTime = DateTime.MinValue;

            // Each tab gets its back-reference to this form before any channel or units list
            // reaches it.
            m_systemControl.MelveNixForm = this;
            m_masterControl.MelveNixForm = this;
            m_statusControl.MelveNixForm = this;
            m_stripChartControl.MelveNixForm = this;
            m_runtimeControl.MelveNixForm = this;
            m_dataCaptureControl.MelveNixForm = this;
            // The title comes from the product ID's description rather than its enum name.
            UpdateMasterTitle(LORRIRIA.EnumTool.GetDescription(productID));
        }

        private void OnForm_Closed(object sender, FormClosedEventArgs e)
        {
        }

        private void OnForm_Load(object sender, EventArgs e)
        {
        }

        private void OnForm_Shown(object sender, EventArgs e)
        {
            // Draws at once instead of leaving the tabs empty until the first timer tick, which
            // comes 1000 ms later.
            UpdateDisplay();
        }

        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so the tabs are updated without locking.
        /// </summary>
        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            UpdateDisplay();
        }

        /// <summary>
        /// Notify that data channel changed.
        /// </summary>
        protected override void OnDataChannelChanged()
        {
            base.OnDataChannelChanged();

            // The designer left each tab's channel null. Here all six receive the same channel,
            // including null when it is cleared.
            m_systemControl.DataChannel = DataChannel;
            m_masterControl.DataChannel = DataChannel;
            m_statusControl.DataChannel = DataChannel;
            m_stripChartControl.DataChannel = DataChannel;
            m_runtimeControl.DataChannel = DataChannel;
            m_dataCaptureControl.DataChannel = DataChannel;

            // Ticks run only while a channel is attached, so clearing the channel stops the
            // once-per-second refresh without extra bookkeeping.
            m_updateTimer.Enabled = (DataChannel != null);
        }

        /// <summary>
        /// Notify that display units list changed.
        /// </summary>
        protected override void OnDisplayUnitsListChanged()
        {
            base.OnDisplayUnitsListChanged();

            // Every tab receives the same units list as the form, so a change of units reaches all
            // tabs together.
            m_systemControl.DisplayUnitsList = DisplayUnitsList;
            m_masterControl.DisplayUnitsList = DisplayUnitsList;
            m_statusControl.DisplayUnitsList = DisplayUnitsList;
            m_stripChartControl.DisplayUnitsList = DisplayUnitsList;
            m_runtimeControl.DisplayUnitsList = DisplayUnitsList;
            m_dataCaptureControl.DisplayUnitsList = DisplayUnitsList;
        }

        /// <summary>
        /// Updates the display with data received from channel.
        /// </summary>
        private void UpdateDisplay()
        {
            MelveNixDataChannel dataChannel = DataChannel;
            // UpdateDisplay is also called from Shown, which can happen before any channel is set;
            // with no channel there is nothing to draw, so every tab is skipped.
            if (dataChannel == null) return;

            // Tabs refresh one after another on the UI thread, so a slow tab delays those that
            // follow it.
            m_systemControl.UpdateDisplay();
            m_masterControl.UpdateDisplay();
            m_stripChartControl.UpdateDisplay();
            // The status tab uses the shared boiler status control, so it must be told which unit
            // to read; here that is always the master.
            m_statusControl.UpdateDisplay(Boilers.Master);
            m_runtimeControl.UpdateDisplay();
            m_dataCaptureControl.UpdateDisplay();
        }
    }
}
