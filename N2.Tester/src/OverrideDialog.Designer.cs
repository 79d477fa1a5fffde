namespace N2.Tester
{
    partial class OverrideDialog 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(N2.Tester.OverrideDialog));
            this.m_label = new System.Windows.Forms.Label();
            this.m_valueTextBox = new LORRIRIA.Controls.RegExTextBox();
            this.m_nameLabel = new System.Windows.Forms.Label();
            this.m_regionLabel = new System.Windows.Forms.Label();
            this.m_nameValueLabel = new System.Windows.Forms.Label();
            this.m_regionValueLabel = new System.Windows.Forms.Label();
            this.m_errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_dividerLabel = new System.Windows.Forms.Label();
            this.m_panel = new System.Windows.Forms.Panel();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.m_okButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
            this.m_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_label
            // 
            this.m_label.AutoSize = true;
            this.m_label.Location = new System.Drawing.Point(8, 67);
            this.m_label.Name = "m_label";
            this.m_label.Size = new System.Drawing.Size(37, 13);
            this.m_label.TabIndex = 4;
            this.m_label.Text = "Value:";
            // 
            // m_valueTextBox
            // 
            this.m_errorProvider.SetIconPadding(this.m_valueTextBox, 5);
            this.m_valueTextBox.Location = new System.Drawing.Point(57, 64);
            this.m_valueTextBox.Name = "m_valueTextBox";
            this.m_valueTextBox.RegularExpression = "";
            this.m_valueTextBox.Size = new System.Drawing.Size(113, 20);
            this.m_valueTextBox.TabIndex = 5;
            this.m_valueTextBox.TextChanged += new System.EventHandler(this.OnValueTextBox_TextChanged);
            // 
            // m_nameLabel
            // 
            this.m_nameLabel.AutoSize = true;
            this.m_nameLabel.Location = new System.Drawing.Point(8, 13);
            this.m_nameLabel.Name = "m_nameLabel";
            this.m_nameLabel.Size = new System.Drawing.Size(38, 13);
            this.m_nameLabel.TabIndex = 0;
            this.m_nameLabel.Text = "Name:";
            // 
            // m_regionLabel
            // 
            this.m_regionLabel.AutoSize = true;
            this.m_regionLabel.Location = new System.Drawing.Point(8, 41);
            this.m_regionLabel.Name = "m_regionLabel";
            this.m_regionLabel.Size = new System.Drawing.Size(44, 13);
            this.m_regionLabel.TabIndex = 2;
            this.m_regionLabel.Text = "Region:";
            // 
            // m_nameValueLabel
            // 
            this.m_nameValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_nameValueLabel.Location = new System.Drawing.Point(57, 13);
            this.m_nameValueLabel.Name = "m_nameValueLabel";
            this.m_nameValueLabel.Size = new System.Drawing.Size(187, 13);
            this.m_nameValueLabel.TabIndex = 1;
            this.m_nameValueLabel.Text = "<name>";
            // 
            // m_regionValueLabel
            // 
            this.m_regionValueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.m_regionValueLabel.Location = new System.Drawing.Point(57, 41);
            this.m_regionValueLabel.Name = "m_regionValueLabel";
            this.m_regionValueLabel.Size = new System.Drawing.Size(187, 13);
            this.m_regionValueLabel.TabIndex = 3;
            this.m_regionValueLabel.Text = "<type>";
            // 
            // m_errorProvider
            // 
            this.m_errorProvider.ContainerControl = this;
            // 
            // m_dividerLabel
            // 
            this.m_dividerLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_dividerLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_dividerLabel.Location = new System.Drawing.Point(5, 99);
            this.m_dividerLabel.Name = "m_dividerLabel";
            this.m_dividerLabel.Size = new System.Drawing.Size(257, 2);
            this.m_dividerLabel.TabIndex = 6;
            // 
            // m_panel
            // 
            this.m_panel.Controls.Add(this.m_cancelButton);
            this.m_panel.Controls.Add(this.m_okButton);
            this.m_panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_panel.Location = new System.Drawing.Point(5, 101);
            this.m_panel.Name = "m_panel";
            this.m_panel.Size = new System.Drawing.Size(257, 30);
            this.m_panel.TabIndex = 7;
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Location = new System.Drawing.Point(182, 7);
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
            this.m_okButton.Location = new System.Drawing.Point(101, 7);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(75, 23);
            this.m_okButton.TabIndex = 0;
            this.m_okButton.Text = "&OK";
            this.m_okButton.UseVisualStyleBackColor = true;
            this.m_okButton.Click += new System.EventHandler(this.OnOkButton_Click);
            // 
            // OverrideDialog
            // 
            this.AcceptButton = this.m_okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(267, 136);
            this.Controls.Add(this.m_dividerLabel);
            this.Controls.Add(this.m_panel);
            this.Controls.Add(this.m_regionValueLabel);
            this.Controls.Add(this.m_nameValueLabel);
            this.Controls.Add(this.m_regionLabel);
            this.Controls.Add(this.m_nameLabel);
            this.Controls.Add(this.m_valueTextBox);
            this.Controls.Add(this.m_label);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(500, 170);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(275, 170);
            this.Name = "OverrideDialog";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Override Data Point";
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
            this.m_panel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_label;
        private LORRIRIA.Controls.RegExTextBox m_valueTextBox;
        private System.Windows.Forms.Label m_nameLabel;
        private System.Windows.Forms.Label m_regionLabel;
        private System.Windows.Forms.Label m_nameValueLabel;
        private System.Windows.Forms.Label m_regionValueLabel;
        private System.Windows.Forms.ErrorProvider m_errorProvider;
        private System.Windows.Forms.Label m_dividerLabel;
        private System.Windows.Forms.Panel m_panel;
        private System.Windows.Forms.Button m_cancelButton;
        private System.Windows.Forms.Button m_okButton;
    }
}
