namespace FirmwareUpdate
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.m_buttonPanel = new System.Windows.Forms.Panel();
            this.m_instructionsButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_updateButton = new System.Windows.Forms.Button();
            this.m_exitButton = new System.Windows.Forms.Button();
            this.m_openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_progressPanel = new System.Windows.Forms.Panel();
            this.m_progressLabel = new System.Windows.Forms.Label();
            this.m_progressBar = new System.Windows.Forms.ProgressBar();
            this.m_bootloaderLabel = new System.Windows.Forms.Label();
            this.m_dividerLabel = new System.Windows.Forms.Label();
            this.m_settingsPanel = new System.Windows.Forms.Panel();
            this.m_transferComboBox = new System.Windows.Forms.ComboBox();
            this.m_transferLabel = new System.Windows.Forms.Label();
            this.m_refreshPortsButton = new System.Windows.Forms.Button();
            this.m_fileButton = new System.Windows.Forms.Button();
            this.m_fileNameLabel = new System.Windows.Forms.Label();
            this.m_fileLabel = new System.Windows.Forms.Label();
            this.m_portComboBox = new System.Windows.Forms.ComboBox();
            this.m_portLabel = new System.Windows.Forms.Label();
            this.m_updateTimer = new System.Windows.Forms.Timer(this.components);
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_menuStrip = new System.Windows.Forms.MenuStrip();
            this.m_fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_fileExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_toolsFlashDriveCreatorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_portsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_buttonPanel.SuspendLayout();
            this.m_progressPanel.SuspendLayout();
            this.m_settingsPanel.SuspendLayout();
            this.m_menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_portsErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_buttonPanel
            // 
            this.m_buttonPanel.Controls.Add(this.m_instructionsButton);
            this.m_buttonPanel.Controls.Add(this.m_cancelButton);
            this.m_buttonPanel.Controls.Add(this.m_updateButton);
            this.m_buttonPanel.Controls.Add(this.m_exitButton);
            this.m_buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_buttonPanel.Location = new System.Drawing.Point(0, 186);
            this.m_buttonPanel.Name = "m_buttonPanel";
            this.m_buttonPanel.Padding = new System.Windows.Forms.Padding(5);
            this.m_buttonPanel.Size = new System.Drawing.Size(444, 35);
            this.m_buttonPanel.TabIndex = 2;
            // 
            // m_instructionsButton
            // 
            this.m_instructionsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_instructionsButton.Enabled = false;
            this.m_instructionsButton.Image = global::FirmwareUpdate.Properties.Resources.book;
            this.m_instructionsButton.Location = new System.Drawing.Point(5, 5);
            this.m_instructionsButton.Name = "m_instructionsButton";
            this.m_instructionsButton.Size = new System.Drawing.Size(91, 26);
            this.m_instructionsButton.TabIndex = 0;
            this.m_instructionsButton.Text = "Instructions";
            this.m_instructionsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_toolTip.SetToolTip(this.m_instructionsButton, "Open Instructions");
            this.m_instructionsButton.Click += new System.EventHandler(this.OnInstructionsButton_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cancelButton.Enabled = false;
            this.m_cancelButton.Image = global::FirmwareUpdate.Properties.Resources.cancel;
            this.m_cancelButton.Location = new System.Drawing.Point(243, 5);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 26);
            this.m_cancelButton.TabIndex = 3;
            this.m_cancelButton.Text = "Cancel";
            this.m_cancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_toolTip.SetToolTip(this.m_cancelButton, "Cancel Update");
            this.m_cancelButton.Click += new System.EventHandler(this.OnCancelButton_Click);
            // 
            // m_updateButton
            // 
            this.m_updateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_updateButton.Enabled = false;
            this.m_updateButton.Image = global::FirmwareUpdate.Properties.Resources.update;
            this.m_updateButton.Location = new System.Drawing.Point(162, 5);
            this.m_updateButton.Name = "m_updateButton";
            this.m_updateButton.Size = new System.Drawing.Size(75, 26);
            this.m_updateButton.TabIndex = 2;
            this.m_updateButton.Text = "Update";
            this.m_updateButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_toolTip.SetToolTip(this.m_updateButton, "Begin Update");
            this.m_updateButton.Click += new System.EventHandler(this.OnUpdateButton_Click);
            // 
            // m_exitButton
            // 
            this.m_exitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_exitButton.Image = global::FirmwareUpdate.Properties.Resources.exit;
            this.m_exitButton.Location = new System.Drawing.Point(364, 5);
            this.m_exitButton.Name = "m_exitButton";
            this.m_exitButton.Size = new System.Drawing.Size(75, 26);
            this.m_exitButton.TabIndex = 4;
            this.m_exitButton.Text = "Exit";
            this.m_exitButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_exitButton.Click += new System.EventHandler(this.OnExitButton_Click);
            // 
            // m_openFileDialog
            // 
            this.m_openFileDialog.Filter = "Firmware Files (*.hex)|*.hex|All Files (*.*)|*.*";
            this.m_openFileDialog.Title = "Select File";
            // 
            // m_progressPanel
            // 
            this.m_progressPanel.Controls.Add(this.m_progressLabel);
            this.m_progressPanel.Controls.Add(this.m_progressBar);
            this.m_progressPanel.Controls.Add(this.m_bootloaderLabel);
            this.m_progressPanel.Controls.Add(this.m_dividerLabel);
            this.m_progressPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_progressPanel.Location = new System.Drawing.Point(0, 116);
            this.m_progressPanel.Name = "m_progressPanel";
            this.m_progressPanel.Padding = new System.Windows.Forms.Padding(5);
            this.m_progressPanel.Size = new System.Drawing.Size(444, 70);
            this.m_progressPanel.TabIndex = 1;
            // 
            // m_progressLabel
            // 
            this.m_progressLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_progressLabel.Location = new System.Drawing.Point(5, 28);
            this.m_progressLabel.Name = "m_progressLabel";
            this.m_progressLabel.Size = new System.Drawing.Size(434, 21);
            this.m_progressLabel.TabIndex = 1;
            this.m_progressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_progressBar
            // 
            this.m_progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_progressBar.Location = new System.Drawing.Point(5, 49);
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Size = new System.Drawing.Size(434, 16);
            this.m_progressBar.TabIndex = 2;
            // 
            // m_bootloaderLabel
            // 
            this.m_bootloaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_bootloaderLabel.Location = new System.Drawing.Point(5, 7);
            this.m_bootloaderLabel.Name = "m_bootloaderLabel";
            this.m_bootloaderLabel.Size = new System.Drawing.Size(434, 21);
            this.m_bootloaderLabel.TabIndex = 0;
            this.m_bootloaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_dividerLabel
            // 
            this.m_dividerLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_dividerLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_dividerLabel.Location = new System.Drawing.Point(5, 5);
            this.m_dividerLabel.Name = "m_dividerLabel";
            this.m_dividerLabel.Size = new System.Drawing.Size(434, 2);
            this.m_dividerLabel.TabIndex = 10;
            // 
            // m_settingsPanel
            // 
            this.m_settingsPanel.Controls.Add(this.m_transferComboBox);
            this.m_settingsPanel.Controls.Add(this.m_transferLabel);
            this.m_settingsPanel.Controls.Add(this.m_refreshPortsButton);
            this.m_settingsPanel.Controls.Add(this.m_fileButton);
            this.m_settingsPanel.Controls.Add(this.m_fileNameLabel);
            this.m_settingsPanel.Controls.Add(this.m_fileLabel);
            this.m_settingsPanel.Controls.Add(this.m_portComboBox);
            this.m_settingsPanel.Controls.Add(this.m_portLabel);
            this.m_settingsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_settingsPanel.Location = new System.Drawing.Point(0, 24);
            this.m_settingsPanel.Name = "m_settingsPanel";
            this.m_settingsPanel.Padding = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.m_settingsPanel.Size = new System.Drawing.Size(444, 92);
            this.m_settingsPanel.TabIndex = 0;
            // 
            // m_transferComboBox
            // 
            this.m_transferComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_transferComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_transferComboBox.Location = new System.Drawing.Point(72, 64);
            this.m_transferComboBox.Name = "m_transferComboBox";
            this.m_transferComboBox.Size = new System.Drawing.Size(318, 21);
            this.m_transferComboBox.TabIndex = 7;
            this.m_toolTip.SetToolTip(this.m_transferComboBox, "Select Communcations Port");
            // 
            // m_transferLabel
            // 
            this.m_transferLabel.Location = new System.Drawing.Point(16, 65);
            this.m_transferLabel.Name = "m_transferLabel";
            this.m_transferLabel.Size = new System.Drawing.Size(52, 19);
            this.m_transferLabel.TabIndex = 6;
            this.m_transferLabel.Text = "Transfer:";
            this.m_transferLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_refreshPortsButton
            // 
            this.m_refreshPortsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_refreshPortsButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_portsErrorProvider.SetIconPadding(this.m_refreshPortsButton, 2);
            this.m_refreshPortsButton.Image = global::FirmwareUpdate.Properties.Resources.repeat;
            this.m_refreshPortsButton.Location = new System.Drawing.Point(394, 7);
            this.m_refreshPortsButton.Name = "m_refreshPortsButton";
            this.m_refreshPortsButton.Size = new System.Drawing.Size(27, 25);
            this.m_refreshPortsButton.TabIndex = 2;
            this.m_toolTip.SetToolTip(this.m_refreshPortsButton, "Refresh Ports");
            this.m_refreshPortsButton.Click += new System.EventHandler(this.OnRefreshPortsButton_Click);
            // 
            // m_fileButton
            // 
            this.m_fileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_fileButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_fileButton.Image = global::FirmwareUpdate.Properties.Resources.open;
            this.m_fileButton.Location = new System.Drawing.Point(394, 34);
            this.m_fileButton.Name = "m_fileButton";
            this.m_fileButton.Size = new System.Drawing.Size(27, 25);
            this.m_fileButton.TabIndex = 5;
            this.m_toolTip.SetToolTip(this.m_fileButton, "Select Firmware (HEX) File");
            this.m_fileButton.Click += new System.EventHandler(this.OnFileButton_Click);
            // 
            // m_fileNameLabel
            // 
            this.m_fileNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_fileNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_fileNameLabel.Location = new System.Drawing.Point(72, 36);
            this.m_fileNameLabel.Name = "m_fileNameLabel";
            this.m_fileNameLabel.Size = new System.Drawing.Size(317, 21);
            this.m_fileNameLabel.TabIndex = 4;
            this.m_fileNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_fileLabel
            // 
            this.m_fileLabel.Location = new System.Drawing.Point(16, 37);
            this.m_fileLabel.Name = "m_fileLabel";
            this.m_fileLabel.Size = new System.Drawing.Size(37, 19);
            this.m_fileLabel.TabIndex = 3;
            this.m_fileLabel.Text = "File:";
            this.m_fileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_portComboBox
            // 
            this.m_portComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_portComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_portComboBox.Location = new System.Drawing.Point(72, 9);
            this.m_portComboBox.Name = "m_portComboBox";
            this.m_portComboBox.Size = new System.Drawing.Size(318, 21);
            this.m_portComboBox.TabIndex = 1;
            this.m_toolTip.SetToolTip(this.m_portComboBox, "Select Communcations Port");
            this.m_portComboBox.SelectedIndexChanged += new System.EventHandler(this.OnPortComboBox_SelectedIndexChanged);
            // 
            // m_portLabel
            // 
            this.m_portLabel.Location = new System.Drawing.Point(16, 10);
            this.m_portLabel.Name = "m_portLabel";
            this.m_portLabel.Size = new System.Drawing.Size(37, 19);
            this.m_portLabel.TabIndex = 0;
            this.m_portLabel.Text = "Port:";
            this.m_portLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_updateTimer
            // 
            this.m_updateTimer.Interval = 1000;
            this.m_updateTimer.Tick += new System.EventHandler(this.OnUpdateTimer_Tick);
            // 
            // m_toolTip
            // 
            this.m_toolTip.IsBalloon = true;
            // 
            // m_menuStrip
            // 
            this.m_menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_fileMenuItem,
            this.m_toolsMenuItem});
            this.m_menuStrip.Location = new System.Drawing.Point(0, 0);
            this.m_menuStrip.Name = "m_menuStrip";
            this.m_menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.m_menuStrip.Size = new System.Drawing.Size(444, 24);
            this.m_menuStrip.TabIndex = 3;
            // 
            // m_fileMenuItem
            // 
            this.m_fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_fileExitMenuItem});
            this.m_fileMenuItem.Name = "m_fileMenuItem";
            this.m_fileMenuItem.Size = new System.Drawing.Size(37, 20);
            this.m_fileMenuItem.Text = "&File";
            // 
            // m_fileExitMenuItem
            // 
            this.m_fileExitMenuItem.Name = "m_fileExitMenuItem";
            this.m_fileExitMenuItem.Size = new System.Drawing.Size(92, 22);
            this.m_fileExitMenuItem.Text = "&Exit";
            this.m_fileExitMenuItem.Click += new System.EventHandler(this.OnFileExitMenuItem_Click);
            // 
            // m_toolsMenuItem
            // 
            this.m_toolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_toolsFlashDriveCreatorMenuItem});
            this.m_toolsMenuItem.Name = "m_toolsMenuItem";
            this.m_toolsMenuItem.Size = new System.Drawing.Size(48, 20);
            this.m_toolsMenuItem.Text = "&Tools";
            this.m_toolsMenuItem.DropDownOpening += new System.EventHandler(this.OnToolsMenuItem_DropDownOpening);
            // 
            // m_toolsFlashDriveCreatorMenuItem
            // 
            this.m_toolsFlashDriveCreatorMenuItem.Image = global::FirmwareUpdate.Properties.Resources.drive;
            this.m_toolsFlashDriveCreatorMenuItem.Name = "m_toolsFlashDriveCreatorMenuItem";
            this.m_toolsFlashDriveCreatorMenuItem.Size = new System.Drawing.Size(168, 22);
            this.m_toolsFlashDriveCreatorMenuItem.Text = "Flash Disk Creator";
            this.m_toolsFlashDriveCreatorMenuItem.Click += new System.EventHandler(this.OnToolsFlashDriveCreatorMenuItem_Click);
            // 
            // m_portsErrorProvider
            // 
            this.m_portsErrorProvider.ContainerControl = this;
            this.m_portsErrorProvider.Icon = ((System.Drawing.Icon)(resources.GetObject("m_portsErrorProvider.Icon")));
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(444, 221);
            this.Controls.Add(this.m_progressPanel);
            this.Controls.Add(this.m_buttonPanel);
            this.Controls.Add(this.m_settingsPanel);
            this.Controls.Add(this.m_menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.m_menuStrip;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(430, 230);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Firmware Update";
            this.m_toolTip.SetToolTip(this, "Exit Application");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnForm_Closing);
            this.Load += new System.EventHandler(this.OnForm_Load);
            this.Shown += new System.EventHandler(this.OnForm_Shown);
            this.m_buttonPanel.ResumeLayout(false);
            this.m_progressPanel.ResumeLayout(false);
            this.m_settingsPanel.ResumeLayout(false);
            this.m_menuStrip.ResumeLayout(false);
            this.m_menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_portsErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel m_buttonPanel;
        private System.Windows.Forms.Button m_exitButton;
        private System.Windows.Forms.OpenFileDialog m_openFileDialog;
        private System.Windows.Forms.Panel m_progressPanel;
        private System.Windows.Forms.ProgressBar m_progressBar;
        private System.Windows.Forms.Label m_progressLabel;
        private System.Windows.Forms.Panel m_settingsPanel;
        private System.Windows.Forms.Button m_fileButton;
        private System.Windows.Forms.Label m_fileNameLabel;
        private System.Windows.Forms.Label m_fileLabel;
        private System.Windows.Forms.ComboBox m_portComboBox;
        private System.Windows.Forms.Label m_portLabel;
        private System.Windows.Forms.Timer m_updateTimer;
        private System.Windows.Forms.ToolTip m_toolTip;
        private System.Windows.Forms.Button m_refreshPortsButton;
        private System.Windows.Forms.Label m_bootloaderLabel;
        private System.Windows.Forms.ComboBox m_transferComboBox;
        private System.Windows.Forms.Label m_transferLabel;
        private System.Windows.Forms.Button m_instructionsButton;
        private System.Windows.Forms.Button m_cancelButton;
        private System.Windows.Forms.Button m_updateButton;
        private System.Windows.Forms.Label m_dividerLabel;
        private System.Windows.Forms.MenuStrip m_menuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_fileExitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_toolsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_toolsFlashDriveCreatorMenuItem;
        private System.Windows.Forms.ErrorProvider m_portsErrorProvider;
    }
}
