namespace N2.Tester
{
    partial class BIConfigurationDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(BIConfigurationDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.m_nameValueLabel = new System.Windows.Forms.Label();
            this.m_cosEnabledLabel = new System.Windows.Forms.Label();
            this.m_cosEnabeldCheckBox = new System.Windows.Forms.CheckBox();
            this.m_normalStateLabel = new System.Windows.Forms.Label();
            this.m_normalStateCheckBox = new System.Windows.Forms.CheckBox();
            this.m_alarmEnabledLabel = new System.Windows.Forms.Label();
            this.m_alarmEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.m_panel = new System.Windows.Forms.Panel();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_dividerLabel = new System.Windows.Forms.Label();
            this.m_timer = new System.Windows.Forms.Timer(this.components);
            this.m_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name:";
            // 
            // m_nameValueLabel
            // 
            this.m_nameValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_nameValueLabel.AutoEllipsis = true;
            this.m_nameValueLabel.Location = new System.Drawing.Point(49, 14);
            this.m_nameValueLabel.Name = "m_nameValueLabel";
            this.m_nameValueLabel.Size = new System.Drawing.Size(218, 13);
            this.m_nameValueLabel.TabIndex = 1;
            this.m_nameValueLabel.Text = "<name>";
            // 
            // m_cosEnabledLabel
            // 
            this.m_cosEnabledLabel.AutoSize = true;
            this.m_cosEnabledLabel.Location = new System.Drawing.Point(5, 50);
            this.m_cosEnabledLabel.Name = "m_cosEnabledLabel";
            this.m_cosEnabledLabel.Size = new System.Drawing.Size(74, 13);
            this.m_cosEnabledLabel.TabIndex = 2;
            this.m_cosEnabledLabel.Text = "COS Enabled:";
            // 
            // m_cosEnabeldCheckBox
            // 
            this.m_cosEnabeldCheckBox.AutoSize = true;
            this.m_cosEnabeldCheckBox.Location = new System.Drawing.Point(107, 50);
            this.m_cosEnabeldCheckBox.Name = "m_cosEnabeldCheckBox";
            this.m_cosEnabeldCheckBox.Size = new System.Drawing.Size(15, 14);
            this.m_cosEnabeldCheckBox.TabIndex = 3;
            this.m_cosEnabeldCheckBox.UseVisualStyleBackColor = true;
            // 
            // m_normalStateLabel
            // 
            this.m_normalStateLabel.AutoSize = true;
            this.m_normalStateLabel.Location = new System.Drawing.Point(5, 72);
            this.m_normalStateLabel.Name = "m_normalStateLabel";
            this.m_normalStateLabel.Size = new System.Drawing.Size(74, 13);
            this.m_normalStateLabel.TabIndex = 4;
            this.m_normalStateLabel.Text = "Normal State:";
            // 
            // m_normalStateCheckBox
            // 
            this.m_normalStateCheckBox.AutoSize = true;
            this.m_normalStateCheckBox.Location = new System.Drawing.Point(107, 72);
            this.m_normalStateCheckBox.Name = "m_normalStateCheckBox";
            this.m_normalStateCheckBox.Size = new System.Drawing.Size(15, 14);
            this.m_normalStateCheckBox.TabIndex = 5;
            this.m_normalStateCheckBox.UseVisualStyleBackColor = true;
            // 
            // m_alarmEnabledLabel
            // 
            this.m_alarmEnabledLabel.AutoSize = true;
            this.m_alarmEnabledLabel.Location = new System.Drawing.Point(5, 94);
            this.m_alarmEnabledLabel.Name = "m_alarmEnabledLabel";
            this.m_alarmEnabledLabel.Size = new System.Drawing.Size(74, 13);
            this.m_alarmEnabledLabel.TabIndex = 6;
            this.m_alarmEnabledLabel.Text = "Alarm Enabled:";
            // 
            // m_alarmEnabledCheckBox
            // 
            this.m_alarmEnabledCheckBox.AutoSize = true;
            this.m_alarmEnabledCheckBox.Location = new System.Drawing.Point(107, 94);
            this.m_alarmEnabledCheckBox.Name = "m_alarmEnabledCheckBox";
            this.m_alarmEnabledCheckBox.Size = new System.Drawing.Size(15, 14);
            this.m_alarmEnabledCheckBox.TabIndex = 7;
            this.m_alarmEnabledCheckBox.UseVisualStyleBackColor = true;
            // 
            // m_panel
            // 
            this.m_panel.Controls.Add(this.m_cancelButton);
            this.m_panel.Controls.Add(this.m_okButton);
            this.m_panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_panel.Location = new System.Drawing.Point(5, 135);
            this.m_panel.Name = "m_panel";
            this.m_panel.Size = new System.Drawing.Size(262, 30);
            this.m_panel.TabIndex = 9;
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Location = new System.Drawing.Point(187, 7);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_cancelButton.TabIndex = 1;
            this.m_cancelButton.Text = "&Cancel";
            this.m_cancelButton.UseVisualStyleBackColor = true;
            // 
            // m_okButton
            // 
            this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))); 
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.Location = new System.Drawing.Point(106, 7);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(75, 23);
            this.m_okButton.TabIndex = 0;
            this.m_okButton.Text = "&OK";
            this.m_okButton.UseVisualStyleBackColor = true;
            this.m_okButton.Click += new System.EventHandler(this.OnOkButton_Click); 
            // 
            // m_dividerLabel
            // 
            this.m_dividerLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_dividerLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_dividerLabel.Location = new System.Drawing.Point(5, 133);
            this.m_dividerLabel.Name = "m_dividerLabel";
            this.m_dividerLabel.Size = new System.Drawing.Size(262, 2);
            this.m_dividerLabel.TabIndex = 10;
            // 
            // m_timer
            // 
            this.m_timer.Tick += new System.EventHandler(this.OnTimer_Tick);
            // 
            // BIConfigurationDialog
            // 
            this.AcceptButton = this.m_okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(272, 170);
            this.Controls.Add(this.m_dividerLabel);
            this.Controls.Add(this.m_panel);
            this.Controls.Add(this.m_normalStateCheckBox);
            this.Controls.Add(this.m_normalStateLabel);
            this.Controls.Add(this.m_alarmEnabledCheckBox);
            this.Controls.Add(this.m_alarmEnabledLabel);
            this.Controls.Add(this.m_cosEnabeldCheckBox);
            this.Controls.Add(this.m_cosEnabledLabel);
            this.Controls.Add(this.m_nameValueLabel);
            this.Controls.Add(this.label1);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(400, 204);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(280, 204);
            this.Name = "BIConfigurationDialog";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.OnForm_Shown);
            this.m_panel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label m_nameValueLabel;
        private System.Windows.Forms.Label m_cosEnabledLabel;
        private System.Windows.Forms.CheckBox m_cosEnabeldCheckBox;
        private System.Windows.Forms.Label m_normalStateLabel;
        private System.Windows.Forms.CheckBox m_normalStateCheckBox;
        private System.Windows.Forms.Label m_alarmEnabledLabel;
        private System.Windows.Forms.CheckBox m_alarmEnabledCheckBox;
        private System.Windows.Forms.Panel m_panel;
        private System.Windows.Forms.Label m_dividerLabel;
        private System.Windows.Forms.Button m_cancelButton;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Timer m_timer;
    }
}
