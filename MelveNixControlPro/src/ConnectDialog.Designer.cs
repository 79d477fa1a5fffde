namespace MelveNixControlPro
{
    partial class ConnectDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label m_portLabel;
            System.Windows.Forms.Label m_baudLabel;
            System.Windows.Forms.Label m_formatLabel;
            System.Windows.Forms.Label m_modemLabel;
            System.Windows.Forms.Label m_locationLabel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectDialog));
            this.m_portComboBox = new System.Windows.Forms.ComboBox();
            this.m_baudComboBox = new System.Windows.Forms.ComboBox();
            this.m_parityComboBox = new System.Windows.Forms.ComboBox();
            this.m_modemCheckBox = new System.Windows.Forms.CheckBox();
            this.m_modemLocationComboBox = new System.Windows.Forms.ComboBox();
            this.m_modemNoteLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_addressUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_addressCheckBox = new System.Windows.Forms.CheckBox();
            this.m_buttonDividerLabel = new System.Windows.Forms.Label();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_locationsButton = new System.Windows.Forms.Button();
            this.m_portRefreshButton = new System.Windows.Forms.Button();
            this.m_tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.m_footnote1Label = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            m_portLabel = new System.Windows.Forms.Label();
            m_baudLabel = new System.Windows.Forms.Label();
            m_formatLabel = new System.Windows.Forms.Label();
            m_modemLabel = new System.Windows.Forms.Label();
            m_locationLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_addressUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // m_portLabel
            // 
            m_portLabel.AutoSize = true;
            m_portLabel.Location = new System.Drawing.Point(12, 11);
            m_portLabel.Name = "m_portLabel";
            m_portLabel.Size = new System.Drawing.Size(29, 13);
            m_portLabel.TabIndex = 0;
            m_portLabel.Text = "Port:";
            // 
            // m_baudLabel
            // 
            m_baudLabel.AutoSize = true;
            m_baudLabel.Location = new System.Drawing.Point(147, 36);
            m_baudLabel.Name = "m_baudLabel";
            m_baudLabel.Size = new System.Drawing.Size(38, 13);
            m_baudLabel.TabIndex = 6;
            m_baudLabel.Text = "Baud¹:";
            // 
            // m_formatLabel
            // 
            m_formatLabel.AutoSize = true;
            m_formatLabel.Location = new System.Drawing.Point(266, 36);
            m_formatLabel.Name = "m_formatLabel";
            m_formatLabel.Size = new System.Drawing.Size(45, 13);
            m_formatLabel.TabIndex = 8;
            m_formatLabel.Text = "Format²:";
            // 
            // m_modemLabel
            // 
            m_modemLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            m_modemLabel.AutoSize = true;
            m_modemLabel.Location = new System.Drawing.Point(12, 108);
            m_modemLabel.Name = "m_modemLabel";
            m_modemLabel.Size = new System.Drawing.Size(45, 13);
            m_modemLabel.TabIndex = 10;
            m_modemLabel.Text = "Modem:";
            // 
            // m_locationLabel
            // 
            m_locationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            m_locationLabel.AutoSize = true;
            m_locationLabel.Location = new System.Drawing.Point(12, 130);
            m_locationLabel.Name = "m_locationLabel";
            m_locationLabel.Size = new System.Drawing.Size(51, 13);
            m_locationLabel.TabIndex = 13;
            m_locationLabel.Text = "Location:";
            // 
            // m_portComboBox
            // 
            this.m_portComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_portComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_portComboBox.FormattingEnabled = true;
            this.m_portComboBox.Location = new System.Drawing.Point(66, 7);
            this.m_portComboBox.Name = "m_portComboBox";
            this.m_portComboBox.Size = new System.Drawing.Size(360, 21);
            this.m_portComboBox.TabIndex = 1;
            this.m_portComboBox.SelectedIndexChanged += new System.EventHandler(this.OnPortComboBox_SelectedIndexChanged);
            // 
            // m_baudComboBox
            // 
            this.m_baudComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_baudComboBox.FormattingEnabled = true;
            this.m_baudComboBox.Location = new System.Drawing.Point(191, 32);
            this.m_baudComboBox.Name = "m_baudComboBox";
            this.m_baudComboBox.Size = new System.Drawing.Size(61, 21);
            this.m_baudComboBox.TabIndex = 7;
            // 
            // m_parityComboBox
            // 
            this.m_parityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_parityComboBox.FormattingEnabled = true;
            this.m_parityComboBox.Location = new System.Drawing.Point(317, 32);
            this.m_parityComboBox.Name = "m_parityComboBox";
            this.m_parityComboBox.Size = new System.Drawing.Size(109, 21);
            this.m_parityComboBox.TabIndex = 9;
            // 
            // m_modemCheckBox
            // 
            this.m_modemCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_modemCheckBox.AutoSize = true;
            this.m_modemCheckBox.Location = new System.Drawing.Point(66, 107);
            this.m_modemCheckBox.Name = "m_modemCheckBox";
            this.m_modemCheckBox.Size = new System.Drawing.Size(15, 14);
            this.m_modemCheckBox.TabIndex = 11;
            this.m_modemCheckBox.UseVisualStyleBackColor = true;
            this.m_modemCheckBox.CheckedChanged += new System.EventHandler(this.OnModemCheckBox_CheckChanged);
            // 
            // m_modemLocationComboBox
            // 
            this.m_modemLocationComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_modemLocationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_modemLocationComboBox.FormattingEnabled = true;
            this.m_modemLocationComboBox.Location = new System.Drawing.Point(66, 127);
            this.m_modemLocationComboBox.Name = "m_modemLocationComboBox";
            this.m_modemLocationComboBox.Size = new System.Drawing.Size(360, 21);
            this.m_modemLocationComboBox.TabIndex = 14;
            // 
            // m_modemNoteLabel
            // 
            this.m_modemNoteLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_modemNoteLabel.AutoSize = true;
            this.m_modemNoteLabel.Location = new System.Drawing.Point(90, 108);
            this.m_modemNoteLabel.Name = "m_modemNoteLabel";
            this.m_modemNoteLabel.Size = new System.Drawing.Size(186, 13);
            this.m_modemNoteLabel.TabIndex = 12;
            this.m_modemNoteLabel.Text = "(must accept standard AT commands)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Address:";
            // 
            // m_addressUpDown
            // 
            this.m_addressUpDown.Location = new System.Drawing.Point(85, 32);
            this.m_addressUpDown.Maximum = new decimal(new int[] {
            247,
            0,
            0,
            0});
            this.m_addressUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_addressUpDown.Name = "m_addressUpDown";
            this.m_addressUpDown.Size = new System.Drawing.Size(46, 20);
            this.m_addressUpDown.TabIndex = 5;
            this.m_addressUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_addressUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_addressUpDown.ValueChanged += new System.EventHandler(this.OnAddressUpDown_ValueChanged);
            this.m_addressUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnAddressUpDown_KeyPress);
            // 
            // m_addressCheckBox
            // 
            this.m_addressCheckBox.AutoSize = true;
            this.m_addressCheckBox.Location = new System.Drawing.Point(66, 35);
            this.m_addressCheckBox.Name = "m_addressCheckBox";
            this.m_addressCheckBox.Size = new System.Drawing.Size(15, 14);
            this.m_addressCheckBox.TabIndex = 4;
            this.m_addressCheckBox.UseVisualStyleBackColor = true;
            this.m_addressCheckBox.CheckedChanged += new System.EventHandler(this.OnAddressCheckBox_CheckChanged);
            // 
            // m_buttonDividerLabel
            // 
            this.m_buttonDividerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_buttonDividerLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_buttonDividerLabel.Location = new System.Drawing.Point(15, 162);
            this.m_buttonDividerLabel.Name = "m_buttonDividerLabel";
            this.m_buttonDividerLabel.Size = new System.Drawing.Size(440, 2);
            this.m_buttonDividerLabel.TabIndex = 19;
            // 
            // m_okButton
            // 
            this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.Image = global::MelveNixControlPro.Properties.Resources.ok;
            this.m_okButton.Location = new System.Drawing.Point(299, 172);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(75, 24);
            this.m_okButton.TabIndex = 17;
            this.m_okButton.Text = "OK";
            this.m_okButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_okButton.UseVisualStyleBackColor = true;
            this.m_okButton.Click += new System.EventHandler(this.OnOkButton_Click);
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Image = global::MelveNixControlPro.Properties.Resources.cancel;
            this.m_cancelButton.Location = new System.Drawing.Point(380, 172);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 24);
            this.m_cancelButton.TabIndex = 18;
            this.m_cancelButton.Text = "Cancel";
            this.m_cancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_cancelButton.UseVisualStyleBackColor = true;
            // 
            // m_locationsButton
            // 
            this.m_locationsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_locationsButton.AutoEllipsis = true;
            this.m_locationsButton.Image = global::MelveNixControlPro.Properties.Resources.elipses_9x8;
            this.m_locationsButton.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_locationsButton.Location = new System.Drawing.Point(432, 126);
            this.m_locationsButton.Name = "m_locationsButton";
            this.m_locationsButton.Size = new System.Drawing.Size(23, 23);
            this.m_locationsButton.TabIndex = 15;
            this.m_tooltip.SetToolTip(this.m_locationsButton, "Edit Locations");
            this.m_locationsButton.UseVisualStyleBackColor = true;
            this.m_locationsButton.Click += new System.EventHandler(this.OnLocationsButton_Click);
            // 
            // m_portRefreshButton
            // 
            this.m_portRefreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_portRefreshButton.Image = global::MelveNixControlPro.Properties.Resources.repeat_small;
            this.m_portRefreshButton.Location = new System.Drawing.Point(432, 6);
            this.m_portRefreshButton.Name = "m_portRefreshButton";
            this.m_portRefreshButton.Size = new System.Drawing.Size(23, 23);
            this.m_portRefreshButton.TabIndex = 2;
            this.m_tooltip.SetToolTip(this.m_portRefreshButton, "Refresh Ports");
            this.m_portRefreshButton.UseVisualStyleBackColor = true;
            this.m_portRefreshButton.Click += new System.EventHandler(this.OnPortRefreshButton_Click);
            // 
            // m_tooltip
            // 
            this.m_tooltip.IsBalloon = true;
            // 
            // m_footnote1Label
            // 
            this.m_footnote1Label.AutoSize = true;
            this.m_footnote1Label.Location = new System.Drawing.Point(82, 59);
            this.m_footnote1Label.Name = "m_footnote1Label";
            this.m_footnote1Label.Size = new System.Drawing.Size(319, 13);
            this.m_footnote1Label.TabIndex = 20;
            this.m_footnote1Label.Text = "¹ Default = 19200.  On MelveNix USB ports only 19200 is available.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(82, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "² Default = Even (8E1)";
            // 
            // ConnectDialog
            // 
            this.AcceptButton = this.m_okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(467, 202);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_footnote1Label);
            this.Controls.Add(this.m_buttonDividerLabel);
            this.Controls.Add(this.m_addressCheckBox);
            this.Controls.Add(this.m_addressUpDown);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_locationsButton);
            this.Controls.Add(this.m_modemNoteLabel);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_modemLocationComboBox);
            this.Controls.Add(m_locationLabel);
            this.Controls.Add(this.m_modemCheckBox);
            this.Controls.Add(m_modemLabel);
            this.Controls.Add(m_formatLabel);
            this.Controls.Add(this.m_parityComboBox);
            this.Controls.Add(this.m_baudComboBox);
            this.Controls.Add(m_baudLabel);
            this.Controls.Add(this.m_portRefreshButton);
            this.Controls.Add(this.m_portComboBox);
            this.Controls.Add(m_portLabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(700, 240);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(475, 240);
            this.Name = "ConnectDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connect to Network";
            this.Load += new System.EventHandler(this.OnForm_Load);
            this.Shown += new System.EventHandler(this.OnForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.m_addressUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox m_portComboBox;
        private System.Windows.Forms.Button m_portRefreshButton;
        private System.Windows.Forms.ComboBox m_baudComboBox;
        private System.Windows.Forms.ComboBox m_parityComboBox;
        private System.Windows.Forms.CheckBox m_modemCheckBox;
        private System.Windows.Forms.ComboBox m_modemLocationComboBox;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_cancelButton;
        private System.Windows.Forms.Label m_modemNoteLabel;
        private System.Windows.Forms.Button m_locationsButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown m_addressUpDown;
        private System.Windows.Forms.CheckBox m_addressCheckBox;
        private System.Windows.Forms.Label m_buttonDividerLabel;
        private System.Windows.Forms.ToolTip m_tooltip;
        private System.Windows.Forms.Label m_footnote1Label;
        private System.Windows.Forms.Label label2;
    }
}
