namespace Lon.Tester
{
    partial class LonTester
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Timer m_timer;
        private System.Windows.Forms.Panel m_devicePanel;
        private System.Windows.Forms.Panel m_deviceInfoPanel;
        private System.Windows.Forms.Label m_descriptionLabel;
        private System.Windows.Forms.Label m_deviceLabel;
        private System.Windows.Forms.ToolStrip m_toolStrip;
        private System.Windows.Forms.ToolStripButton m_portOpenTSButton;
        private System.Windows.Forms.ToolStripButton m_portCloseTSButton;
        private System.Windows.Forms.DataGridView m_gridView;
        private System.Windows.Forms.ContextMenuStrip m_gridContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_nvMonitorFetchTSMenuItem;
        private System.Windows.Forms.TextBox m_descriptionTextBox;
        private System.Windows.Forms.TextBox m_deviceTextBox;
        private System.Windows.Forms.ToolStripMenuItem m_nvWriteTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_nvReadFetchTSMenuItem;
        private System.Windows.Forms.ToolStripButton m_clearTSButton;
        private System.Windows.Forms.ToolStripButton m_onlineTSButton;
        private System.Windows.Forms.ToolStripButton m_offlineTSButton;
        private System.Windows.Forms.ToolStripSeparator m_toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem m_nvReadPollTSMenuItem;
        private System.Windows.Forms.ToolStripSeparator m_nvReadSeparatorMenuItem;
        private System.Windows.Forms.ToolStripSeparator m_nvMonitorSeparatorMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_nvMonitorPollTSMenuItem;
        private System.Windows.Forms.ToolStripLabel m_portTSLabel;
        private System.Windows.Forms.ToolStripButton m_refreshPortsTSButton;
        private System.Windows.Forms.ToolStripComboBox m_portNameTSComboBox;
        private System.Windows.Forms.ToolStripSeparator m_toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator m_toolStripSeparator3;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LonTester));
            this.m_timer = new System.Windows.Forms.Timer(this.components);
            this.m_devicePanel = new System.Windows.Forms.Panel();
            this.m_gridView = new System.Windows.Forms.DataGridView();
            this.m_gridContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_nvReadFetchTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_nvReadPollTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_nvReadSeparatorMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.m_nvMonitorFetchTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_nvMonitorPollTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_nvMonitorSeparatorMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.m_nvWriteTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_deviceInfoPanel = new System.Windows.Forms.Panel();
            this.m_descriptionTextBox = new System.Windows.Forms.TextBox();
            this.m_deviceTextBox = new System.Windows.Forms.TextBox();
            this.m_descriptionLabel = new System.Windows.Forms.Label();
            this.m_deviceLabel = new System.Windows.Forms.Label();
            this.m_toolStrip = new System.Windows.Forms.ToolStrip();
            this.m_portTSLabel = new System.Windows.Forms.ToolStripLabel();
            this.m_portNameTSComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.m_refreshPortsTSButton = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_portOpenTSButton = new System.Windows.Forms.ToolStripButton();
            this.m_portCloseTSButton = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_onlineTSButton = new System.Windows.Forms.ToolStripButton();
            this.m_offlineTSButton = new System.Windows.Forms.ToolStripButton();
            this.m_toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_clearTSButton = new System.Windows.Forms.ToolStripButton();
            this.m_devicePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).BeginInit();
            this.m_gridContextMenuStrip.SuspendLayout();
            this.m_deviceInfoPanel.SuspendLayout();
            this.m_toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_timer
            // 
            this.m_timer.Interval = 500;
            this.m_timer.Tick += new System.EventHandler(this.OnTimer_Tick);
            // 
            // m_devicePanel
            // 
            this.m_devicePanel.Controls.Add(this.m_gridView);
            this.m_devicePanel.Controls.Add(this.m_deviceInfoPanel);
            this.m_devicePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_devicePanel.Location = new System.Drawing.Point(0, 31);
            this.m_devicePanel.Name = "m_devicePanel";
            this.m_devicePanel.Padding = new System.Windows.Forms.Padding(5);
            this.m_devicePanel.Size = new System.Drawing.Size(906, 570);
            this.m_devicePanel.TabIndex = 6;
            // 
            // m_gridView
            // 
            this.m_gridView.AllowUserToAddRows = false;
            this.m_gridView.AllowUserToDeleteRows = false;
            this.m_gridView.AllowUserToResizeRows = false;
            this.m_gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_gridView.ContextMenuStrip = this.m_gridContextMenuStrip;
            this.m_gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.m_gridView.GridColor = System.Drawing.SystemColors.Control;
            this.m_gridView.Location = new System.Drawing.Point(5, 68);
            this.m_gridView.Name = "m_gridView";
            this.m_gridView.ReadOnly = true;
            this.m_gridView.RowHeadersVisible = false;
            this.m_gridView.RowHeadersWidth = 30;
            this.m_gridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.m_gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_gridView.Size = new System.Drawing.Size(896, 497);
            this.m_gridView.TabIndex = 10;
            this.m_gridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridView_CellDoubleClick);
            this.m_gridView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnGridView_MouseDoubleClick);
            this.m_gridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnGridView_MouseDown);
            // 
            // m_gridContextMenuStrip
            // 
            this.m_gridContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_nvReadFetchTSMenuItem,
            this.m_nvReadPollTSMenuItem,
            this.m_nvReadSeparatorMenuItem,
            this.m_nvMonitorFetchTSMenuItem,
            this.m_nvMonitorPollTSMenuItem,
            this.m_nvMonitorSeparatorMenuItem,
            this.m_nvWriteTSMenuItem});
            this.m_gridContextMenuStrip.Name = "m_gridContextMenuStrip";
            this.m_gridContextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.m_gridContextMenuStrip.Size = new System.Drawing.Size(158, 148);
            this.m_gridContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.OnGridContextMenuStrip_Opening);
            // 
            // m_nvReadFetchTSMenuItem
            // 
            this.m_nvReadFetchTSMenuItem.Name = "m_nvReadFetchTSMenuItem";
            this.m_nvReadFetchTSMenuItem.Size = new System.Drawing.Size(157, 22);
            this.m_nvReadFetchTSMenuItem.Tag = "NVReadFetch";
            this.m_nvReadFetchTSMenuItem.Text = "Read (Fetch)";
            this.m_nvReadFetchTSMenuItem.Click += new System.EventHandler(this.OnTSMenuItem_Click);
            // 
            // m_nvReadPollTSMenuItem
            // 
            this.m_nvReadPollTSMenuItem.Name = "m_nvReadPollTSMenuItem";
            this.m_nvReadPollTSMenuItem.Size = new System.Drawing.Size(157, 22);
            this.m_nvReadPollTSMenuItem.Tag = "NVReadPoll";
            this.m_nvReadPollTSMenuItem.Text = "Read (Poll)";
            this.m_nvReadPollTSMenuItem.Visible = false;
            this.m_nvReadPollTSMenuItem.Click += new System.EventHandler(this.OnTSMenuItem_Click);
            // 
            // m_nvReadSeparatorMenuItem
            // 
            this.m_nvReadSeparatorMenuItem.Name = "m_nvReadSeparatorMenuItem";
            this.m_nvReadSeparatorMenuItem.Size = new System.Drawing.Size(154, 6);
            this.m_nvReadSeparatorMenuItem.Visible = false;
            // 
            // m_nvMonitorFetchTSMenuItem
            // 
            this.m_nvMonitorFetchTSMenuItem.Name = "m_nvMonitorFetchTSMenuItem";
            this.m_nvMonitorFetchTSMenuItem.Size = new System.Drawing.Size(157, 22);
            this.m_nvMonitorFetchTSMenuItem.Tag = "NVMonitorFetch";
            this.m_nvMonitorFetchTSMenuItem.Text = "Monitor (Fetch)";
            this.m_nvMonitorFetchTSMenuItem.Click += new System.EventHandler(this.OnTSMenuItem_Click);
            // 
            // m_nvMonitorPollTSMenuItem
            // 
            this.m_nvMonitorPollTSMenuItem.Name = "m_nvMonitorPollTSMenuItem";
            this.m_nvMonitorPollTSMenuItem.Size = new System.Drawing.Size(157, 22);
            this.m_nvMonitorPollTSMenuItem.Tag = "NVMonitorPoll";
            this.m_nvMonitorPollTSMenuItem.Text = "Monitor (Poll)";
            this.m_nvMonitorPollTSMenuItem.Visible = false;
            this.m_nvMonitorPollTSMenuItem.Click += new System.EventHandler(this.OnTSMenuItem_Click);
            // 
            // m_nvMonitorSeparatorMenuItem
            // 
            this.m_nvMonitorSeparatorMenuItem.Name = "m_nvMonitorSeparatorMenuItem";
            this.m_nvMonitorSeparatorMenuItem.Size = new System.Drawing.Size(154, 6);
            this.m_nvMonitorSeparatorMenuItem.Visible = false;
            // 
            // m_nvWriteTSMenuItem
            // 
            this.m_nvWriteTSMenuItem.Name = "m_nvWriteTSMenuItem";
            this.m_nvWriteTSMenuItem.Size = new System.Drawing.Size(157, 22);
            this.m_nvWriteTSMenuItem.Tag = "NVWrite";
            this.m_nvWriteTSMenuItem.Text = "Write (Update)";
            this.m_nvWriteTSMenuItem.Click += new System.EventHandler(this.OnTSMenuItem_Click);
            // 
            // m_deviceInfoPanel
            // 
            this.m_deviceInfoPanel.Controls.Add(this.m_descriptionTextBox);
            this.m_deviceInfoPanel.Controls.Add(this.m_deviceTextBox);
            this.m_deviceInfoPanel.Controls.Add(this.m_descriptionLabel);
            this.m_deviceInfoPanel.Controls.Add(this.m_deviceLabel);
            this.m_deviceInfoPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_deviceInfoPanel.Location = new System.Drawing.Point(5, 5);
            this.m_deviceInfoPanel.Name = "m_deviceInfoPanel";
            this.m_deviceInfoPanel.Size = new System.Drawing.Size(896, 63);
            this.m_deviceInfoPanel.TabIndex = 8;
            // 
            // m_descriptionTextBox
            // 
            this.m_descriptionTextBox.Location = new System.Drawing.Point(90, 36);
            this.m_descriptionTextBox.Name = "m_descriptionTextBox";
            this.m_descriptionTextBox.ReadOnly = true;
            this.m_descriptionTextBox.Size = new System.Drawing.Size(806, 20);
            this.m_descriptionTextBox.TabIndex = 3;
            this.m_descriptionTextBox.TabStop = false;
            // 
            // m_deviceTextBox
            // 
            this.m_deviceTextBox.Location = new System.Drawing.Point(90, 10);
            this.m_deviceTextBox.Name = "m_deviceTextBox";
            this.m_deviceTextBox.ReadOnly = true;
            this.m_deviceTextBox.Size = new System.Drawing.Size(116, 20);
            this.m_deviceTextBox.TabIndex = 2;
            this.m_deviceTextBox.TabStop = false;
            // 
            // m_descriptionLabel
            // 
            this.m_descriptionLabel.AutoSize = true;
            this.m_descriptionLabel.Location = new System.Drawing.Point(3, 39);
            this.m_descriptionLabel.Name = "m_descriptionLabel";
            this.m_descriptionLabel.Size = new System.Drawing.Size(63, 13);
            this.m_descriptionLabel.TabIndex = 1;
            this.m_descriptionLabel.Text = "Description:";
            // 
            // m_deviceLabel
            // 
            this.m_deviceLabel.AutoSize = true;
            this.m_deviceLabel.Location = new System.Drawing.Point(3, 13);
            this.m_deviceLabel.Name = "m_deviceLabel";
            this.m_deviceLabel.Size = new System.Drawing.Size(44, 13);
            this.m_deviceLabel.TabIndex = 0;
            this.m_deviceLabel.Text = "Device:";
            // 
            // m_toolStrip
            // 
            this.m_toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_portTSLabel,
            this.m_portNameTSComboBox,
            this.m_refreshPortsTSButton,
            this.m_toolStripSeparator1,
            this.m_portOpenTSButton,
            this.m_portCloseTSButton,
            this.m_toolStripSeparator2,
            this.m_onlineTSButton,
            this.m_offlineTSButton,
            this.m_toolStripSeparator3,
            this.m_clearTSButton});
            this.m_toolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_toolStrip.Name = "m_toolStrip";
            this.m_toolStrip.Padding = new System.Windows.Forms.Padding(5, 4, 1, 4);
            this.m_toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.m_toolStrip.Size = new System.Drawing.Size(906, 31);
            this.m_toolStrip.TabIndex = 8;
            // 
            // m_portTSLabel
            // 
            this.m_portTSLabel.Margin = new System.Windows.Forms.Padding(0);
            this.m_portTSLabel.Name = "m_portTSLabel";
            this.m_portTSLabel.Size = new System.Drawing.Size(32, 23);
            this.m_portTSLabel.Text = "Port:";
            // 
            // m_portNameTSComboBox
            // 
            this.m_portNameTSComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_portNameTSComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_portNameTSComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.m_portNameTSComboBox.Name = "m_portNameTSComboBox";
            this.m_portNameTSComboBox.Size = new System.Drawing.Size(100, 23);
            // 
            // m_refreshPortsTSButton
            // 
            this.m_refreshPortsTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_refreshPortsTSButton.Image = global::Lon.Tester.Properties.Resources.repeat;
            this.m_refreshPortsTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_refreshPortsTSButton.Margin = new System.Windows.Forms.Padding(0);
            this.m_refreshPortsTSButton.Name = "m_refreshPortsTSButton";
            this.m_refreshPortsTSButton.Size = new System.Drawing.Size(23, 23);
            this.m_refreshPortsTSButton.Tag = "RefreshPorts";
            this.m_refreshPortsTSButton.Text = "Refresh Ports";
            this.m_refreshPortsTSButton.Click += new System.EventHandler(this.OnTSButtonClick);
            // 
            // m_toolStripSeparator1
            // 
            this.m_toolStripSeparator1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.m_toolStripSeparator1.Name = "m_toolStripSeparator1";
            this.m_toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // m_portOpenTSButton
            // 
            this.m_portOpenTSButton.Image = global::Lon.Tester.Properties.Resources.network;
            this.m_portOpenTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_portOpenTSButton.Margin = new System.Windows.Forms.Padding(0);
            this.m_portOpenTSButton.Name = "m_portOpenTSButton";
            this.m_portOpenTSButton.Size = new System.Drawing.Size(56, 23);
            this.m_portOpenTSButton.Tag = "PortOpen";
            this.m_portOpenTSButton.Text = "Open";
            this.m_portOpenTSButton.Click += new System.EventHandler(this.OnTSButtonClick);
            // 
            // m_portCloseTSButton
            // 
            this.m_portCloseTSButton.Image = global::Lon.Tester.Properties.Resources.network_close;
            this.m_portCloseTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_portCloseTSButton.Margin = new System.Windows.Forms.Padding(0);
            this.m_portCloseTSButton.Name = "m_portCloseTSButton";
            this.m_portCloseTSButton.Size = new System.Drawing.Size(56, 23);
            this.m_portCloseTSButton.Tag = "PortClose";
            this.m_portCloseTSButton.Text = "Close";
            this.m_portCloseTSButton.Click += new System.EventHandler(this.OnTSButtonClick);
            // 
            // m_toolStripSeparator2
            // 
            this.m_toolStripSeparator2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.m_toolStripSeparator2.Name = "m_toolStripSeparator2";
            this.m_toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // m_onlineTSButton
            // 
            this.m_onlineTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_onlineTSButton.Image = ((System.Drawing.Image)(resources.GetObject("m_onlineTSButton.Image")));
            this.m_onlineTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_onlineTSButton.Margin = new System.Windows.Forms.Padding(0);
            this.m_onlineTSButton.Name = "m_onlineTSButton";
            this.m_onlineTSButton.Size = new System.Drawing.Size(46, 23);
            this.m_onlineTSButton.Tag = "Online";
            this.m_onlineTSButton.Text = "Online";
            this.m_onlineTSButton.Click += new System.EventHandler(this.OnTSButtonClick);
            // 
            // m_offlineTSButton
            // 
            this.m_offlineTSButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.m_offlineTSButton.Image = ((System.Drawing.Image)(resources.GetObject("m_offlineTSButton.Image")));
            this.m_offlineTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_offlineTSButton.Margin = new System.Windows.Forms.Padding(0);
            this.m_offlineTSButton.Name = "m_offlineTSButton";
            this.m_offlineTSButton.Size = new System.Drawing.Size(47, 23);
            this.m_offlineTSButton.Tag = "Offline";
            this.m_offlineTSButton.Text = "Offline";
            this.m_offlineTSButton.Click += new System.EventHandler(this.OnTSButtonClick);
            // 
            // m_toolStripSeparator3
            // 
            this.m_toolStripSeparator3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.m_toolStripSeparator3.Name = "m_toolStripSeparator3";
            this.m_toolStripSeparator3.Size = new System.Drawing.Size(6, 23);
            // 
            // m_clearTSButton
            // 
            this.m_clearTSButton.Image = global::Lon.Tester.Properties.Resources.delete_black;
            this.m_clearTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_clearTSButton.Margin = new System.Windows.Forms.Padding(0);
            this.m_clearTSButton.Name = "m_clearTSButton";
            this.m_clearTSButton.Size = new System.Drawing.Size(54, 23);
            this.m_clearTSButton.Tag = "Clear";
            this.m_clearTSButton.Text = "Clear";
            this.m_clearTSButton.Click += new System.EventHandler(this.OnTSButtonClick);
            // 
            // LonTester
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_devicePanel);
            this.Controls.Add(this.m_toolStrip);
            this.MinimumSize = new System.Drawing.Size(320, 240);
            this.Name = "LonTester";
            this.Size = new System.Drawing.Size(906, 601);
            this.Tag = "";
            this.Resize += new System.EventHandler(this.OnUserControl_Resize);
            this.m_devicePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_gridView)).EndInit();
            this.m_gridContextMenuStrip.ResumeLayout(false);
            this.m_deviceInfoPanel.ResumeLayout(false);
            this.m_deviceInfoPanel.PerformLayout();
            this.m_toolStrip.ResumeLayout(false);
            this.m_toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
