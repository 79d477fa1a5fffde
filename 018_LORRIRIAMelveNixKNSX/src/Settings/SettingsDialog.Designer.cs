namespace LORRIRIA.MelveNix.KNSX.Settings
{
	partial class SettingsDialog
	{
		#region Windows Form Designer generated code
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDialog));
			this.m_treePanel = new System.Windows.Forms.Panel();
			this.m_treeview = new System.Windows.Forms.TreeView();
			this.m_imagelist = new System.Windows.Forms.ImageList(this.components);
			this.m_buttonPanel = new System.Windows.Forms.Panel();
			this.m_cancelButton = new System.Windows.Forms.Button();
			this.m_closeButton = new System.Windows.Forms.Button();
			this.m_downloadButton = new System.Windows.Forms.Button();
			this.m_uploadButton = new System.Windows.Forms.Button();
			this.m_saveButton = new System.Windows.Forms.Button();
			this.m_loadButton = new System.Windows.Forms.Button();
			this.m_pageParentPanel = new System.Windows.Forms.Panel();
			this.m_pagePanel = new System.Windows.Forms.Panel();
			this.m_dividerLabel = new System.Windows.Forms.Label();
			this.m_stateTimer = new System.Windows.Forms.Timer(this.components);
			this.m_statusPanel = new System.Windows.Forms.Panel();
			this.m_statusLabel = new System.Windows.Forms.Label();
			this.m_progressbar = new System.Windows.Forms.ProgressBar();
			this.m_settingsPanel = new System.Windows.Forms.Panel();
			this.m_contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.m_enterPasswordTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_clearPasswordTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_treePanel.SuspendLayout();
			this.m_buttonPanel.SuspendLayout();
			this.m_pageParentPanel.SuspendLayout();
			this.m_statusPanel.SuspendLayout();
			this.m_settingsPanel.SuspendLayout();
			this.m_contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_treePanel
			// 
			this.m_treePanel.Controls.Add(this.m_treeview);
			this.m_treePanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.m_treePanel.Location = new System.Drawing.Point(0, 0);
			this.m_treePanel.Name = "m_treePanel";
			this.m_treePanel.Padding = new System.Windows.Forms.Padding(5);
			this.m_treePanel.Size = new System.Drawing.Size(150, 312);
			this.m_treePanel.TabIndex = 0;
			// 
			// m_treeview
			// 
			this.m_treeview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_treeview.HideSelection = false;
			this.m_treeview.ImageIndex = 0;
			this.m_treeview.ImageList = this.m_imagelist;
			this.m_treeview.Location = new System.Drawing.Point(5, 5);
			this.m_treeview.Name = "m_treeview";
			this.m_treeview.SelectedImageIndex = 0;
			this.m_treeview.Size = new System.Drawing.Size(140, 302);
			this.m_treeview.TabIndex = 0;
			this.m_treeview.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeView_AfterSelect);
			this.m_treeview.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnTreeView_BeforeSelect);
			// 
			// m_imagelist
			// 
			this.m_imagelist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imagelist.ImageStream")));
			this.m_imagelist.TransparentColor = System.Drawing.Color.Transparent;
			this.m_imagelist.Images.SetKeyName(0, "settings_group.png");
			this.m_imagelist.Images.SetKeyName(1, "settingsList.png");
			this.m_imagelist.Images.SetKeyName(2, "settings_page_selected.png");
			// 
			// m_buttonPanel
			// 
			this.m_buttonPanel.Controls.Add(this.m_cancelButton);
			this.m_buttonPanel.Controls.Add(this.m_closeButton);
			this.m_buttonPanel.Controls.Add(this.m_downloadButton);
			this.m_buttonPanel.Controls.Add(this.m_uploadButton);
			this.m_buttonPanel.Controls.Add(this.m_saveButton);
			this.m_buttonPanel.Controls.Add(this.m_loadButton);
			this.m_buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_buttonPanel.Location = new System.Drawing.Point(0, 333);
			this.m_buttonPanel.Name = "m_buttonPanel";
			this.m_buttonPanel.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.m_buttonPanel.Size = new System.Drawing.Size(554, 35);
			this.m_buttonPanel.TabIndex = 3;
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_cancelButton.Image = global::LORRIRIA.MelveNix.KNSX.Properties.Resources.cancel;
			this.m_cancelButton.Location = new System.Drawing.Point(393, 6);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new System.Drawing.Size(75, 24);
			this.m_cancelButton.TabIndex = 4;
			this.m_cancelButton.Text = "Cancel";
			this.m_cancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_cancelButton.UseVisualStyleBackColor = true;
			this.m_cancelButton.Click += new System.EventHandler(this.OnCancelButton_Click);
			// 
			// m_closeButton
			// 
			this.m_closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_closeButton.Location = new System.Drawing.Point(474, 6);
			this.m_closeButton.Name = "m_closeButton";
			this.m_closeButton.Size = new System.Drawing.Size(75, 24);
			this.m_closeButton.TabIndex = 5;
			this.m_closeButton.Text = "Close";
			this.m_closeButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_closeButton.UseVisualStyleBackColor = true;
			// 
			// m_downloadButton
			// 
			this.m_downloadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_downloadButton.Image = global::LORRIRIA.MelveNix.KNSX.Properties.Resources.settings_download;
			this.m_downloadButton.Location = new System.Drawing.Point(277, 6);
			this.m_downloadButton.Name = "m_downloadButton";
			this.m_downloadButton.Size = new System.Drawing.Size(80, 24);
			this.m_downloadButton.TabIndex = 3;
			this.m_downloadButton.Text = "Download";
			this.m_downloadButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_downloadButton.UseVisualStyleBackColor = true;
			// 
			// m_uploadButton
			// 
			this.m_uploadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_uploadButton.Image = global::LORRIRIA.MelveNix.KNSX.Properties.Resources.settings_upload;
			this.m_uploadButton.Location = new System.Drawing.Point(191, 6);
			this.m_uploadButton.Name = "m_uploadButton";
			this.m_uploadButton.Size = new System.Drawing.Size(80, 24);
			this.m_uploadButton.TabIndex = 2;
			this.m_uploadButton.Text = "Upload";
			this.m_uploadButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_uploadButton.UseVisualStyleBackColor = true;
			this.m_uploadButton.Click += new System.EventHandler(this.OnUploadButton_Click);
			// 
			// m_saveButton
			// 
			this.m_saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_saveButton.Image = global::LORRIRIA.MelveNix.KNSX.Properties.Resources.floppy;
			this.m_saveButton.Location = new System.Drawing.Point(86, 6);
			this.m_saveButton.Name = "m_saveButton";
			this.m_saveButton.Size = new System.Drawing.Size(75, 24);
			this.m_saveButton.TabIndex = 1;
			this.m_saveButton.Text = "Save";
			this.m_saveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_saveButton.UseVisualStyleBackColor = true;
			// 
			// m_loadButton
			// 
			this.m_loadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.m_loadButton.Image = global::LORRIRIA.MelveNix.KNSX.Properties.Resources.open;
			this.m_loadButton.Location = new System.Drawing.Point(5, 6);
			this.m_loadButton.Name = "m_loadButton";
			this.m_loadButton.Size = new System.Drawing.Size(75, 24);
			this.m_loadButton.TabIndex = 0;
			this.m_loadButton.Text = "Load";
			this.m_loadButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_loadButton.UseVisualStyleBackColor = true;
			// 
			// m_pageParentPanel
			// 
			this.m_pageParentPanel.Controls.Add(this.m_pagePanel);
			this.m_pageParentPanel.Controls.Add(this.m_dividerLabel);
			this.m_pageParentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_pageParentPanel.Location = new System.Drawing.Point(150, 0);
			this.m_pageParentPanel.Name = "m_pageParentPanel";
			this.m_pageParentPanel.Padding = new System.Windows.Forms.Padding(5, 5, 5, 4);
			this.m_pageParentPanel.Size = new System.Drawing.Size(404, 312);
			this.m_pageParentPanel.TabIndex = 1;
			// 
			// m_pagePanel
			// 
			this.m_pagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_pagePanel.Location = new System.Drawing.Point(5, 5);
			this.m_pagePanel.Name = "m_pagePanel";
			this.m_pagePanel.Size = new System.Drawing.Size(394, 301);
			this.m_pagePanel.TabIndex = 1;
			// 
			// m_dividerLabel
			// 
			this.m_dividerLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_dividerLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_dividerLabel.Location = new System.Drawing.Point(5, 306);
			this.m_dividerLabel.Name = "m_dividerLabel";
			this.m_dividerLabel.Size = new System.Drawing.Size(394, 2);
			this.m_dividerLabel.TabIndex = 0;
			// 
			// m_stateTimer
			// 
			this.m_stateTimer.Tick += new System.EventHandler(this.OnStateTimer_Tick);
			// 
			// m_statusPanel
			// 
			this.m_statusPanel.Controls.Add(this.m_statusLabel);
			this.m_statusPanel.Controls.Add(this.m_progressbar);
			this.m_statusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.m_statusPanel.Location = new System.Drawing.Point(0, 312);
			this.m_statusPanel.Name = "m_statusPanel";
			this.m_statusPanel.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
			this.m_statusPanel.Size = new System.Drawing.Size(554, 21);
			this.m_statusPanel.TabIndex = 2;
			// 
			// m_statusLabel
			// 
			this.m_statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_statusLabel.Location = new System.Drawing.Point(5, 3);
			this.m_statusLabel.Name = "m_statusLabel";
			this.m_statusLabel.Size = new System.Drawing.Size(344, 15);
			this.m_statusLabel.TabIndex = 0;
			this.m_statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_progressbar
			// 
			this.m_progressbar.Dock = System.Windows.Forms.DockStyle.Right;
			this.m_progressbar.Location = new System.Drawing.Point(349, 3);
			this.m_progressbar.Name = "m_progressbar";
			this.m_progressbar.Size = new System.Drawing.Size(200, 15);
			this.m_progressbar.TabIndex = 1;
			this.m_progressbar.Visible = false;
			// 
			// m_settingsPanel
			// 
			this.m_settingsPanel.Controls.Add(this.m_pageParentPanel);
			this.m_settingsPanel.Controls.Add(this.m_treePanel);
			this.m_settingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_settingsPanel.Location = new System.Drawing.Point(0, 0);
			this.m_settingsPanel.Name = "m_settingsPanel";
			this.m_settingsPanel.Size = new System.Drawing.Size(554, 312);
			this.m_settingsPanel.TabIndex = 4;
			// 
			// m_contextMenuStrip
			// 
			this.m_contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_enterPasswordTSMenuItem,
			this.m_clearPasswordTSMenuItem});
			this.m_contextMenuStrip.Name = "m_contextMenuStrip";
			this.m_contextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.m_contextMenuStrip.Size = new System.Drawing.Size(161, 70);
			this.m_contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuStrip_Opening);
			// 
			// m_enterPasswordTSMenuItem
			// 
			this.m_enterPasswordTSMenuItem.Image = global::LORRIRIA.MelveNix.KNSX.Properties.Resources.keys;
			this.m_enterPasswordTSMenuItem.Name = "m_enterPasswordTSMenuItem";
			this.m_enterPasswordTSMenuItem.Size = new System.Drawing.Size(160, 22);
			this.m_enterPasswordTSMenuItem.Tag = "Unlock";
			this.m_enterPasswordTSMenuItem.Text = "Enter Password";
			this.m_enterPasswordTSMenuItem.Click += new System.EventHandler(this.OnTSMenuItem_Click);
			// 
			// m_clearPasswordTSMenuItem
			// 
			this.m_clearPasswordTSMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("m_clearPasswordTSMenuItem.Image")));
			this.m_clearPasswordTSMenuItem.Name = "m_clearPasswordTSMenuItem";
			this.m_clearPasswordTSMenuItem.Size = new System.Drawing.Size(160, 22);
			this.m_clearPasswordTSMenuItem.Tag = "Lock";
			this.m_clearPasswordTSMenuItem.Text = "Clear Password";
			this.m_clearPasswordTSMenuItem.Click += new System.EventHandler(this.OnTSMenuItem_Click);
			// 
			// SettingsDialog
			// 
			this.AcceptButton = this.m_closeButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(554, 368);
			this.ContextMenuStrip = this.m_contextMenuStrip;
			this.Controls.Add(this.m_settingsPanel);
			this.Controls.Add(this.m_statusPanel);
			this.Controls.Add(this.m_buttonPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(560, 400);
			this.Name = "SettingsDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settings";
			this.m_treePanel.ResumeLayout(false);
			this.m_buttonPanel.ResumeLayout(false);
			this.m_pageParentPanel.ResumeLayout(false);
			this.m_statusPanel.ResumeLayout(false);
			this.m_settingsPanel.ResumeLayout(false);
			this.m_contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.Panel m_treePanel;
		private System.Windows.Forms.TreeView m_treeview;
		private System.Windows.Forms.Panel m_buttonPanel;
		private System.Windows.Forms.Panel m_pageParentPanel;
		private System.Windows.Forms.Button m_closeButton;
		private System.Windows.Forms.Button m_downloadButton;
		private System.Windows.Forms.Button m_uploadButton;
		private System.Windows.Forms.Button m_saveButton;
		private System.Windows.Forms.Button m_loadButton;
		private System.Windows.Forms.Timer m_stateTimer;
		private System.Windows.Forms.Button m_cancelButton;
		private System.Windows.Forms.Panel m_statusPanel;
		private System.Windows.Forms.Label m_statusLabel;
		private System.Windows.Forms.ProgressBar m_progressbar;
		private System.Windows.Forms.ImageList m_imagelist;
		private System.Windows.Forms.Label m_dividerLabel;
		private System.Windows.Forms.Panel m_pagePanel;
		private System.Windows.Forms.Panel m_settingsPanel;
		private System.Windows.Forms.ContextMenuStrip m_contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem m_enterPasswordTSMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_clearPasswordTSMenuItem;
	}
}
