/*
 * Shows one boiler member's readings on three tabs, Monitor, Status and Strip Chart, each hosted
 * by its own user control. When the base form reports a new data channel, OnDataChannelChanged
 * passes it to all three controls and starts or stops a one-second timer. Each tick calls
 * UpdateDisplay, which refreshes the tabs only when the channel has changed since the last
 * refresh. Display unit changes are forwarded to the tabs in the same way. The constructor checks
 * the member ID, sets the title and gives each tab a reference back to this form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LORRIRIA;
using LORRIRIA.Modbus;
using LORRIRIA.MelveNix;

namespace LORRIRIA.MelveNix.KNSX
{
    class MemberForm : MelveNixForm
    {
        #region Private Fields

        /// <summary>
        /// Built disabled with a 1000 ms interval in InitializeComponent; only OnDataChannelChanged
        /// turns it on.
        /// </summary>
        private System.Windows.Forms.Timer m_updateTimer;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList m_tabImageList;
        private System.Windows.Forms.TabPage m_statusTabPage;
        private System.Windows.Forms.TabPage m_stripChartTabPage;
        private System.Windows.Forms.TabPage m_monitorTabPage;
        private System.Windows.Forms.TabControl m_tabControl;
        private MemberForm_StripChart m_stripChartControl;
        private BoilerForm_Status m_statusControl;
        private MemberForm_Monitor m_monitorControl;

        #endregion

        #region Private Variables

        /// <summary>
        /// Starting at MinValue means the first tick with a channel refreshes the tabs, unless the
        /// channel's LastModified is itself MinValue.
        /// </summary>
        private DateTime m_lastUpdateTime = DateTime.MinValue;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Constructor.
        /// </summary>
        public MemberForm(MelveNixLibrary library, byte memberID, MelveNixProductID productID, string firmwareVersion)
			: base(library, memberID, productID, firmwareVersion)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Member IDs run from the lowest boiler member up to 15; the check follows base
			// construction and InitializeComponent, so they already ran when it throws.
			if (memberID < Boilers.MinMember || memberID > Boilers.MaxMember)
			{
				throw new ArgumentOutOfRangeException("MemberID");
			}

			// Update the title of the form.

            UpdateMemberTitle(MemberID, GetProductName("KN Series Boiler"));

            // Knx3 products share this form and are only told apart by the " V3" added to the
            // title.
            if (productID == MelveNixProductID.KNSX_V3)
                this.Text += " V3";

			// Assign MelveNix form references.

			m_monitorControl.MelveNixForm = this;
			// Each tab control gets a back reference to this form before any data channel is
			// assigned.
			m_statusControl.MelveNixForm = this;
			m_stripChartControl.MelveNixForm = this;
		}

        #endregion

        #region Private Functions

        private void OnForm_Load(object sender, System.EventArgs e)
        {
        }

        private void OnUpdateTimer_Tick(object sender, System.EventArgs e)
        {
            // A Windows Forms timer raises Tick on the UI thread, so the tab controls can be
            // updated here directly.
            UpdateDisplay();
        }

        private void UpdateDisplay()
        {
            // Update the user interface with the latest data.

            MelveNixDataChannel dataChannel = DataChannel;
            // The channel is read once into a local, so the null check and the LastModified check
            // both use the same instance even if DataChannel is replaced meanwhile.
            if (dataChannel == null)
                return;

            // The timer fires every second, but tabs are refreshed only when the channel has
            // changed since the last refresh, so an idle link causes no redraws.
            if (dataChannel.LastModified <= m_lastUpdateTime)
                return;

            // The local clock is recorded rather than LastModified, so a change stamped at or
            // before this moment is not shown again.
            m_lastUpdateTime = DateTime.Now;

            // All three tabs get the same MemberID, so each shows the same member; a tab left out
            // here stops refreshing.
            m_monitorControl.UpdateDisplay(MemberID);
            m_statusControl.UpdateDisplay(MemberID);
            m_stripChartControl.UpdateDisplay(MemberID);
        }

        #endregion

        #region Protected Functions

        protected override void OnDataChannelChanged()
        {
            // The base handler runs before the tabs are given the channel.
            base.OnDataChannelChanged();

            // Assign a new data channel to each user control.

            m_monitorControl.DataChannel = DataChannel;
            // The status and strip chart tabs get the same channel object as the monitor tab, so
            // all three read from one source.
            m_statusControl.DataChannel = DataChannel;
            m_stripChartControl.DataChannel = DataChannel;

            // The timer runs only while a channel exists; setting the channel to null stops the
            // refreshes.
            m_updateTimer.Enabled = (DataChannel != null);
        }

        protected override void OnDisplayUnitsChanged(UnitsCategory category, Units units)
        {
            // The base handler runs before the list is copied to the tabs, so the tabs get the
            // list after the base has handled the change.
            base.OnDisplayUnitsChanged(category, units);

            // Assign new display units to controls on each tab page.

            m_monitorControl.DisplayUnitsList = DisplayUnitsList;
            // All three tabs are given the whole list, whichever category changed, so they stay in
            // the same units.
            m_statusControl.DisplayUnitsList = DisplayUnitsList;
            m_stripChartControl.DisplayUnitsList = DisplayUnitsList;
        }

        protected override void OnDisplayUnitsListChanged()
        {
            base.OnDisplayUnitsListChanged();
        }

        #endregion

        #region Public Properties

		public byte MemberID
		{
			// The member ID is kept in the base FormID, and the constructor range check keeps it
			// within a byte.
			get { return (byte)base.FormID; }
		}

        #endregion

        #region Form Generated Code

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // The timer and the image list were created inside components, so disposing it also
            // disposes the timer and ends its ticks.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MemberForm));
            this.m_updateTimer = new System.Windows.Forms.Timer(this.components);
            this.m_tabImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_statusTabPage = new System.Windows.Forms.TabPage();
            this.m_statusControl = new BoilerForm_Status();
            this.m_stripChartTabPage = new System.Windows.Forms.TabPage();
            this.m_stripChartControl = new MemberForm_StripChart();
            this.m_monitorTabPage = new System.Windows.Forms.TabPage();
            this.m_monitorControl = new MemberForm_Monitor();
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_statusTabPage.SuspendLayout();
            this.m_stripChartTabPage.SuspendLayout();
            this.m_monitorTabPage.SuspendLayout();
            this.m_tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_updateTimer
            // 
            this.m_updateTimer.Interval = 1000;
            this.m_updateTimer.Tick += new System.EventHandler(this.OnUpdateTimer_Tick);
            // 
            // m_tabImageList
            // 
            this.m_tabImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_tabImageList.ImageStream")));
            this.m_tabImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.m_tabImageList.Images.SetKeyName(0, "glasses.gif");
            this.m_tabImageList.Images.SetKeyName(1, "graph.gif");
            this.m_tabImageList.Images.SetKeyName(2, "information.gif");
            this.m_tabImageList.Images.SetKeyName(3, "clock.gif");
            this.m_tabImageList.Images.SetKeyName(4, "floppy.gif");
            // 
            // m_statusTabPage
            // 
            this.m_statusTabPage.BackColor = System.Drawing.Color.White;
            this.m_statusTabPage.Controls.Add(this.m_statusControl);
            this.m_statusTabPage.ImageIndex = 2;
            this.m_statusTabPage.Location = new System.Drawing.Point(4, 23);
            this.m_statusTabPage.Name = "m_statusTabPage";
            this.m_statusTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_statusTabPage.Size = new System.Drawing.Size(684, 444);
            this.m_statusTabPage.TabIndex = 2;
            this.m_statusTabPage.Text = "Status";
            this.m_statusTabPage.UseVisualStyleBackColor = true;
            // 
            // m_statusControl
            // 
            this.m_statusControl.BackColor = System.Drawing.Color.Transparent;
            this.m_statusControl.DataChannel = null;
            this.m_statusControl.DisplayUnitsList = null;
            this.m_statusControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_statusControl.MelveNixForm = null;
            this.m_statusControl.Location = new System.Drawing.Point(3, 3);
            this.m_statusControl.MaximumSize = new System.Drawing.Size(672, 432);
            this.m_statusControl.MinimumSize = new System.Drawing.Size(672, 432);
            this.m_statusControl.Name = "m_statusControl";
            this.m_statusControl.Size = new System.Drawing.Size(672, 432);
            this.m_statusControl.TabIndex = 0;
            // 
            // m_stripChartTabPage
            // 
            this.m_stripChartTabPage.BackColor = System.Drawing.Color.White;
            this.m_stripChartTabPage.Controls.Add(this.m_stripChartControl);
            this.m_stripChartTabPage.ImageIndex = 1;
            this.m_stripChartTabPage.Location = new System.Drawing.Point(4, 23);
            this.m_stripChartTabPage.Name = "m_stripChartTabPage";
            this.m_stripChartTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_stripChartTabPage.Size = new System.Drawing.Size(684, 444);
            this.m_stripChartTabPage.TabIndex = 1;
            this.m_stripChartTabPage.Text = "Strip Chart";
            this.m_stripChartTabPage.UseVisualStyleBackColor = true;
            // 
            // m_stripChartControl
            // 
            this.m_stripChartControl.DataChannel = null;
            this.m_stripChartControl.DisplayUnitsList = null;
            this.m_stripChartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_stripChartControl.MelveNixForm = null;
            this.m_stripChartControl.Location = new System.Drawing.Point(3, 3);
            this.m_stripChartControl.MaximumSize = new System.Drawing.Size(672, 432);
            this.m_stripChartControl.MinimumSize = new System.Drawing.Size(672, 432);
            this.m_stripChartControl.Name = "m_stripChartControl";
            this.m_stripChartControl.SampleInterval = System.TimeSpan.Parse("00:00:01");
            this.m_stripChartControl.Size = new System.Drawing.Size(672, 432);
            this.m_stripChartControl.TabIndex = 0;
            this.m_stripChartControl.ViewPeriod = System.TimeSpan.Parse("00:01:00");
            // 
            // m_monitorTabPage
            // 
            this.m_monitorTabPage.BackColor = System.Drawing.Color.White;
            this.m_monitorTabPage.Controls.Add(this.m_monitorControl);
            this.m_monitorTabPage.ImageIndex = 0;
            this.m_monitorTabPage.Location = new System.Drawing.Point(4, 23);
            this.m_monitorTabPage.Name = "m_monitorTabPage";
            this.m_monitorTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_monitorTabPage.Size = new System.Drawing.Size(684, 444);
            this.m_monitorTabPage.TabIndex = 0;
            this.m_monitorTabPage.Text = "Monitor";
            this.m_monitorTabPage.UseVisualStyleBackColor = true;
            // 
            // m_monitorControl
            // 
            this.m_monitorControl.DataChannel = null;
            this.m_monitorControl.DisplayUnitsList = null;
            this.m_monitorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_monitorControl.MelveNixForm = null;
            this.m_monitorControl.Location = new System.Drawing.Point(3, 3);
            this.m_monitorControl.MaximumSize = new System.Drawing.Size(672, 432);
            this.m_monitorControl.MinimumSize = new System.Drawing.Size(672, 432);
            this.m_monitorControl.Name = "m_monitorControl";
            this.m_monitorControl.Size = new System.Drawing.Size(672, 432);
            this.m_monitorControl.TabIndex = 0;
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.m_monitorTabPage);
            this.m_tabControl.Controls.Add(this.m_statusTabPage);
            this.m_tabControl.Controls.Add(this.m_stripChartTabPage);
            this.m_tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabControl.ImageList = this.m_tabImageList;
            this.m_tabControl.Location = new System.Drawing.Point(0, 0);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size(692, 471);
            this.m_tabControl.TabIndex = 0;
            // 
            // MemberForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(692, 471);
            this.Controls.Add(this.m_tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MemberForm";
            this.Text = "Boiler (Member)";
            this.Load += new System.EventHandler(this.OnForm_Load);
            this.m_statusTabPage.ResumeLayout(false);
            this.m_stripChartTabPage.ResumeLayout(false);
            this.m_monitorTabPage.ResumeLayout(false);
            this.m_tabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #endregion
    }
}
