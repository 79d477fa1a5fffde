namespace LORRIRIA.MelveNix.PELTARIA
{
    partial class MemberForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MemberForm));
            this.components = new System.ComponentModel.Container();
            this.m_updateTimer = new System.Windows.Forms.Timer(this.components);
            this.m_tabImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_monitorTabPage = new System.Windows.Forms.TabPage();
            this.m_monitor = new LORRIRIA.MelveNix.PELTARIA.MemberForm_Monitor();
            this.m_statusTabPage = new System.Windows.Forms.TabPage();
            this.m_status = new LORRIRIA.MelveNix.PELTARIA.BoilerForm_Status();
            this.m_stripChartTabPage = new System.Windows.Forms.TabPage();
            this.m_stripChart = new LORRIRIA.MelveNix.PELTARIA.MemberForm_StripChart();
            this.m_tabControl.SuspendLayout();
            this.m_monitorTabPage.SuspendLayout();
            this.m_statusTabPage.SuspendLayout();
            this.m_stripChartTabPage.SuspendLayout();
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
            // m_monitorTabPage
            //
            this.m_monitorTabPage.BackColor = System.Drawing.Color.White;
            this.m_monitorTabPage.Controls.Add(this.m_monitor);
            this.m_monitorTabPage.ImageIndex = 0;
            this.m_monitorTabPage.Location = new System.Drawing.Point(4, 23);
            this.m_monitorTabPage.Name = "m_monitorTabPage";
            this.m_monitorTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_monitorTabPage.Size = new System.Drawing.Size(684, 444);
            this.m_monitorTabPage.TabIndex = 0;
            this.m_monitorTabPage.Text = "Monitor";
            this.m_monitorTabPage.UseVisualStyleBackColor = true;
            //
            // m_monitor
            //
            this.m_monitor.DataChannel = null;
            this.m_monitor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_monitor.Location = new System.Drawing.Point(3, 3);
            this.m_monitor.MaximumSize = new System.Drawing.Size(672, 432);
            this.m_monitor.MinimumSize = new System.Drawing.Size(672, 432);
            this.m_monitor.Name = "m_monitor";
            this.m_monitor.Size = new System.Drawing.Size(672, 432);
            this.m_monitor.TabIndex = 0;
            //
            // m_statusTabPage
            //
            this.m_statusTabPage.BackColor = System.Drawing.Color.White;
            this.m_statusTabPage.Controls.Add(this.m_status);
            this.m_statusTabPage.ImageIndex = 2;
            this.m_statusTabPage.Location = new System.Drawing.Point(4, 23);
            this.m_statusTabPage.Name = "m_statusTabPage";
            this.m_statusTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_statusTabPage.Size = new System.Drawing.Size(684, 444);
            this.m_statusTabPage.TabIndex = 2;
            this.m_statusTabPage.Text = "Status";
            this.m_statusTabPage.UseVisualStyleBackColor = true;
            //
            // m_status
            //
            this.m_status.BackColor = System.Drawing.Color.Transparent;
            this.m_status.DataChannel = null;
            this.m_status.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_status.Location = new System.Drawing.Point(3, 3);
            this.m_status.MaximumSize = new System.Drawing.Size(672, 432);
            this.m_status.MinimumSize = new System.Drawing.Size(672, 432);
            this.m_status.Name = "m_status";
            this.m_status.Size = new System.Drawing.Size(672, 432);
            this.m_status.TabIndex = 0;
            //
            // m_stripChartTabPage
            //
            this.m_stripChartTabPage.BackColor = System.Drawing.Color.White;
            this.m_stripChartTabPage.Controls.Add(this.m_stripChart);
            this.m_stripChartTabPage.ImageIndex = 1;
            this.m_stripChartTabPage.Location = new System.Drawing.Point(4, 23);
            this.m_stripChartTabPage.Name = "m_stripChartTabPage";
            this.m_stripChartTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_stripChartTabPage.Size = new System.Drawing.Size(684, 444);
            this.m_stripChartTabPage.TabIndex = 1;
            this.m_stripChartTabPage.Text = "Strip Chart";
            this.m_stripChartTabPage.UseVisualStyleBackColor = true;
            //
            // m_stripChart
            //
            this.m_stripChart.DataChannel = null;
            this.m_stripChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_stripChart.Location = new System.Drawing.Point(3, 3);
            this.m_stripChart.MaximumSize = new System.Drawing.Size(672, 432);
            this.m_stripChart.MinimumSize = new System.Drawing.Size(672, 432);
            this.m_stripChart.Name = "m_stripChart";
            this.m_stripChart.SampleInterval = System.TimeSpan.Parse("00:00:01");
            this.m_stripChart.Size = new System.Drawing.Size(672, 432);
            this.m_stripChart.TabIndex = 0;
            this.m_stripChart.ViewPeriod = System.TimeSpan.Parse("00:01:00");
            //
            // MemberForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 471);
            this.Controls.Add(this.m_tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MemberForm";
            this.Text = "Boiler (Member)";
            this.Load += new System.EventHandler(this.OnForm_Load);
            this.m_tabControl.ResumeLayout(false);
            this.m_monitorTabPage.ResumeLayout(false);
            this.m_statusTabPage.ResumeLayout(false);
            this.m_stripChartTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer m_updateTimer;
        private System.Windows.Forms.ImageList m_tabImageList;
        private System.Windows.Forms.TabPage m_statusTabPage;
        private System.Windows.Forms.TabPage m_stripChartTabPage;
        private System.Windows.Forms.TabPage m_monitorTabPage;
        private System.Windows.Forms.TabControl m_tabControl;
        private MemberForm_StripChart m_stripChart;
        private BoilerForm_Status m_status;
        private MemberForm_Monitor m_monitor;
    }
}
