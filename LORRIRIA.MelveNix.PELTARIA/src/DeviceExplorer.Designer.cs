namespace LORRIRIA.MelveNix.PELTARIA
{
  partial class DeviceExplorer
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceExplorer));
      this.m_panel = new System.Windows.Forms.Panel();
      this.m_panel2 = new System.Windows.Forms.Panel();
      this.m_loadingLabel = new System.Windows.Forms.Label();
      this.m_contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.m_contextMonitorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.m_contextControlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.m_contextSettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.m_contextUploadLogMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.m_imageList = new System.Windows.Forms.ImageList(this.components);
      this.m_updateTimer = new System.Windows.Forms.Timer(this.components);
      this.m_menuStrip = new System.Windows.Forms.MenuStrip();
      this.m_deviceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.m_boilerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.m_masterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.m_memberMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.m_break1MenuItem = new System.Windows.Forms.ToolStripSeparator();
      this.m_controlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.m_settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.m_uploadLogMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.m_break2MenuItem = new System.Windows.Forms.ToolStripSeparator();
      this.m_optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.m_panel.SuspendLayout();
      this.m_panel2.SuspendLayout();
      this.m_contextMenuStrip.SuspendLayout();
      this.m_menuStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_panel
      // 
      this.m_panel.BackColor = System.Drawing.SystemColors.Control;
      this.m_panel.Controls.Add(this.m_panel2);
      this.m_panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_panel.ForeColor = System.Drawing.SystemColors.ControlText;
      this.m_panel.Location = new System.Drawing.Point(0, 0);
      this.m_panel.Name = "m_panel";
      this.m_panel.Padding = new System.Windows.Forms.Padding(1);
      this.m_panel.Size = new System.Drawing.Size(204, 344);
      this.m_panel.TabIndex = 4;
      // 
      // m_panel2
      // 
      this.m_panel2.AutoScroll = true;
      this.m_panel2.BackColor = System.Drawing.SystemColors.Window;
      this.m_panel2.Controls.Add(this.m_loadingLabel);
      this.m_panel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_panel2.Location = new System.Drawing.Point(1, 1);
      this.m_panel2.Name = "m_panel2";
      this.m_panel2.Size = new System.Drawing.Size(202, 342);
      this.m_panel2.TabIndex = 1;
      // 
      // m_loadingLabel
      // 
      this.m_loadingLabel.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_loadingLabel.Location = new System.Drawing.Point(0, 0);
      this.m_loadingLabel.Name = "m_loadingLabel";
      this.m_loadingLabel.Size = new System.Drawing.Size(202, 19);
      this.m_loadingLabel.TabIndex = 3;
      this.m_loadingLabel.Text = "Loading...";
      this.m_loadingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_contextMenuStrip
      // 
      this.m_contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_contextMonitorMenuItem,
            this.m_contextControlMenuItem,
            this.m_contextSettingsMenuItem,
            this.m_contextUploadLogMenuItem});
      this.m_contextMenuStrip.Name = "m_contextMenuStrip";
      this.m_contextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.m_contextMenuStrip.Size = new System.Drawing.Size(151, 92);
      this.m_contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuStrip_Opening);
      // 
      // m_contextMonitorMenuItem
      // 
      this.m_contextMonitorMenuItem.Image = global::LORRIRIA.MelveNix.PELTARIA.Properties.Resources.monitor;
      this.m_contextMonitorMenuItem.Name = "m_contextMonitorMenuItem";
      this.m_contextMonitorMenuItem.Size = new System.Drawing.Size(150, 22);
      this.m_contextMonitorMenuItem.Tag = "Monitor";
      this.m_contextMonitorMenuItem.Text = "&Monitor";
      this.m_contextMonitorMenuItem.Click += new System.EventHandler(this.OnMenuItem_Click);
      // 
      // m_contextControlMenuItem
      // 
      this.m_contextControlMenuItem.Image = global::LORRIRIA.MelveNix.PELTARIA.Properties.Resources.wrench;
      this.m_contextControlMenuItem.Name = "m_contextControlMenuItem";
      this.m_contextControlMenuItem.Size = new System.Drawing.Size(150, 22);
      this.m_contextControlMenuItem.Tag = "Control";
      this.m_contextControlMenuItem.Text = "&Control";
      this.m_contextControlMenuItem.Click += new System.EventHandler(this.OnMenuItem_Click);
      // 
      // m_contextSettingsMenuItem
      // 
      this.m_contextSettingsMenuItem.Image = global::LORRIRIA.MelveNix.PELTARIA.Properties.Resources.settings;
      this.m_contextSettingsMenuItem.Name = "m_contextSettingsMenuItem";
      this.m_contextSettingsMenuItem.Size = new System.Drawing.Size(150, 22);
      this.m_contextSettingsMenuItem.Tag = "Settings";
      this.m_contextSettingsMenuItem.Text = "&Settings...";
      this.m_contextSettingsMenuItem.Visible = false;
      this.m_contextSettingsMenuItem.Click += new System.EventHandler(this.OnMenuItem_Click);
      // 
      // m_contextUploadLogMenuItem
      // 
      this.m_contextUploadLogMenuItem.Image = global::LORRIRIA.MelveNix.PELTARIA.Properties.Resources.log_upload;
      this.m_contextUploadLogMenuItem.Name = "m_contextUploadLogMenuItem";
      this.m_contextUploadLogMenuItem.Size = new System.Drawing.Size(150, 22);
      this.m_contextUploadLogMenuItem.Tag = "UploadLog";
      this.m_contextUploadLogMenuItem.Text = "&Upload Log...";
      this.m_contextUploadLogMenuItem.Click += new System.EventHandler(this.OnMenuItem_Click);
      // 
      // m_imageList
      // 
      this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
      this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
      this.m_imageList.Images.SetKeyName(0, "disabled.gif");
      this.m_imageList.Images.SetKeyName(1, "normal.gif");
      this.m_imageList.Images.SetKeyName(2, "firing.gif");
      this.m_imageList.Images.SetKeyName(3, "firing_melvenix.gif");
      this.m_imageList.Images.SetKeyName(4, "firing_override.gif");
      this.m_imageList.Images.SetKeyName(5, "firing_stagectrl.gif");
      this.m_imageList.Images.SetKeyName(6, "warning.gif");
      this.m_imageList.Images.SetKeyName(7, "error.gif");
      this.m_imageList.Images.SetKeyName(8, "network_error.gif");
      // 
      // m_updateTimer
      // 
      this.m_updateTimer.Tick += new System.EventHandler(this.OnUpdateTimer_Tick);
      // 
      // m_menuStrip
      // 
      this.m_menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_deviceMenuItem});
      this.m_menuStrip.Location = new System.Drawing.Point(0, 0);
      this.m_menuStrip.Name = "m_menuStrip";
      this.m_menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.m_menuStrip.Size = new System.Drawing.Size(204, 24);
      this.m_menuStrip.TabIndex = 5;
      this.m_menuStrip.Visible = false;
      // 
      // m_deviceMenuItem
      // 
      this.m_deviceMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_boilerMenuItem,
            this.m_masterMenuItem,
            this.m_memberMenuItem,
            this.m_break1MenuItem,
            this.m_controlMenuItem,
            this.m_settingsMenuItem,
            this.m_uploadLogMenuItem,
            this.m_break2MenuItem,
            this.m_optionsMenuItem});
      this.m_deviceMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
      this.m_deviceMenuItem.MergeIndex = 100;
      this.m_deviceMenuItem.Name = "m_deviceMenuItem";
      this.m_deviceMenuItem.Size = new System.Drawing.Size(51, 20);
      this.m_deviceMenuItem.Tag = "Device";
      this.m_deviceMenuItem.Text = "Device";
      this.m_deviceMenuItem.DropDownOpening += new System.EventHandler(this.OnMenuItem_DropDownOpening);
      // 
      // m_boilerMenuItem
      // 
      this.m_boilerMenuItem.Image = global::LORRIRIA.MelveNix.PELTARIA.Properties.Resources.monitor;
      this.m_boilerMenuItem.Name = "m_boilerMenuItem";
      this.m_boilerMenuItem.Size = new System.Drawing.Size(150, 22);
      this.m_boilerMenuItem.Tag = "Boiler";
      this.m_boilerMenuItem.Text = "Boiler";
      this.m_boilerMenuItem.Click += new System.EventHandler(this.OnMenuItem_Click);
      // 
      // m_masterMenuItem
      // 
      this.m_masterMenuItem.Image = global::LORRIRIA.MelveNix.PELTARIA.Properties.Resources.monitor;
      this.m_masterMenuItem.Name = "m_masterMenuItem";
      this.m_masterMenuItem.Size = new System.Drawing.Size(150, 22);
      this.m_masterMenuItem.Tag = "Master";
      this.m_masterMenuItem.Text = "Master";
      this.m_masterMenuItem.Click += new System.EventHandler(this.OnMenuItem_Click);
      // 
      // m_memberMenuItem
      // 
      this.m_memberMenuItem.Image = global::LORRIRIA.MelveNix.PELTARIA.Properties.Resources.monitor;
      this.m_memberMenuItem.Name = "m_memberMenuItem";
      this.m_memberMenuItem.Size = new System.Drawing.Size(150, 22);
      this.m_memberMenuItem.Tag = "Member";
      this.m_memberMenuItem.Text = "Member";
      // 
      // m_break1MenuItem
      // 
      this.m_break1MenuItem.Name = "m_break1MenuItem";
      this.m_break1MenuItem.Size = new System.Drawing.Size(147, 6);
      // 
      // m_controlMenuItem
      // 
      this.m_controlMenuItem.Image = global::LORRIRIA.MelveNix.PELTARIA.Properties.Resources.wrench;
      this.m_controlMenuItem.Name = "m_controlMenuItem";
      this.m_controlMenuItem.Size = new System.Drawing.Size(150, 22);
      this.m_controlMenuItem.Tag = "Control";
      this.m_controlMenuItem.Text = "&Control";
      this.m_controlMenuItem.Click += new System.EventHandler(this.OnMenuItem_Click);
      // 
      // m_settingsMenuItem
      // 
      this.m_settingsMenuItem.Image = global::LORRIRIA.MelveNix.PELTARIA.Properties.Resources.settings;
      this.m_settingsMenuItem.Name = "m_settingsMenuItem";
      this.m_settingsMenuItem.Size = new System.Drawing.Size(150, 22);
      this.m_settingsMenuItem.Tag = "Settings";
      this.m_settingsMenuItem.Text = "&Settings...";
      this.m_settingsMenuItem.Visible = false;
      this.m_settingsMenuItem.Click += new System.EventHandler(this.OnMenuItem_Click);
      // 
      // m_uploadLogMenuItem
      // 
      this.m_uploadLogMenuItem.Image = global::LORRIRIA.MelveNix.PELTARIA.Properties.Resources.log_upload;
      this.m_uploadLogMenuItem.Name = "m_uploadLogMenuItem";
      this.m_uploadLogMenuItem.Size = new System.Drawing.Size(150, 22);
      this.m_uploadLogMenuItem.Tag = "UploadLog";
      this.m_uploadLogMenuItem.Text = "&Upload Log...";
      this.m_uploadLogMenuItem.Click += new System.EventHandler(this.OnMenuItem_Click);
      // 
      // m_break2MenuItem
      // 
      this.m_break2MenuItem.Name = "m_break2MenuItem";
      this.m_break2MenuItem.Size = new System.Drawing.Size(147, 6);
      // 
      // m_optionsMenuItem
      // 
      this.m_optionsMenuItem.Image = global::LORRIRIA.MelveNix.PELTARIA.Properties.Resources.options;
      this.m_optionsMenuItem.Name = "m_optionsMenuItem";
      this.m_optionsMenuItem.Size = new System.Drawing.Size(150, 22);
      this.m_optionsMenuItem.Tag = "Options";
      this.m_optionsMenuItem.Text = "Options...";
      this.m_optionsMenuItem.Click += new System.EventHandler(this.OnMenuItem_Click);
      // 
      // DeviceExplorer
      // 
      this.Controls.Add(this.m_panel);
      this.Controls.Add(this.m_menuStrip);
      this.ForeColor = System.Drawing.SystemColors.Control;
      this.Name = "DeviceExplorer";
      this.Size = new System.Drawing.Size(204, 344);
      this.m_panel.ResumeLayout(false);
      this.m_panel2.ResumeLayout(false);
      this.m_contextMenuStrip.ResumeLayout(false);
      this.m_menuStrip.ResumeLayout(false);
      this.m_menuStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Panel m_panel;
    private System.Windows.Forms.Timer m_updateTimer;
    private System.Windows.Forms.MenuStrip m_menuStrip;
    private System.Windows.Forms.ToolStripMenuItem m_deviceMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_settingsMenuItem;


    private System.Windows.Forms.ToolStripMenuItem m_uploadLogMenuItem;
    private System.Windows.Forms.ContextMenuStrip m_contextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem m_contextMonitorMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_contextSettingsMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_contextUploadLogMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_contextControlMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_controlMenuItem;
    private System.Windows.Forms.ToolStripSeparator m_break1MenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_optionsMenuItem;
    private System.Windows.Forms.Panel m_panel2;
    private System.Windows.Forms.ImageList m_imageList;
    private System.Windows.Forms.ToolStripMenuItem m_masterMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_memberMenuItem;
    private System.Windows.Forms.ToolStripMenuItem m_boilerMenuItem;
    private System.Windows.Forms.ToolStripSeparator m_break2MenuItem;
    private System.Windows.Forms.Label m_loadingLabel;
  }
}
