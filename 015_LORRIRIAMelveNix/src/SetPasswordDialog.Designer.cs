namespace LORRIRIA.MelveNix
{
    partial class SetPasswordDialog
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
            this.m_passwordLabel = new System.Windows.Forms.Label();
            this.m_passwordTextBox = new System.Windows.Forms.TextBox();
            this.m_confirmLabel = new System.Windows.Forms.Label();
            this.m_confirmTextBox = new System.Windows.Forms.TextBox();
            this.m_okButton = new System.Windows.Forms.Button();
            this.m_cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_passwordLabel
            // 
            this.m_passwordLabel.AutoSize = true;
            this.m_passwordLabel.Location = new System.Drawing.Point(12, 19);
            this.m_passwordLabel.Name = "m_passwordLabel";
            this.m_passwordLabel.Size = new System.Drawing.Size(56, 13);
            this.m_passwordLabel.TabIndex = 0;
            this.m_passwordLabel.Text = "Password:";
            this.m_passwordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_passwordTextBox
            // 
            this.m_passwordTextBox.Location = new System.Drawing.Point(86, 15);
            this.m_passwordTextBox.MaxLength = 16;
            this.m_passwordTextBox.Name = "m_passwordTextBox";
            this.m_passwordTextBox.Size = new System.Drawing.Size(146, 20);
            this.m_passwordTextBox.TabIndex = 1;
            this.m_passwordTextBox.UseSystemPasswordChar = true;
            this.m_passwordTextBox.TextChanged += new System.EventHandler(this.OnTextBox_TextChanged);
            this.m_passwordTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnTextBox_KeyPress);
            // 
            // m_confirmLabel
            // 
            this.m_confirmLabel.AutoSize = true;
            this.m_confirmLabel.Location = new System.Drawing.Point(12, 45);
            this.m_confirmLabel.Name = "m_confirmLabel";
            this.m_confirmLabel.Size = new System.Drawing.Size(45, 13);
            this.m_confirmLabel.TabIndex = 2;
            this.m_confirmLabel.Text = "Confirm:";
            this.m_confirmLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_confirmTextBox
            // 
            this.m_confirmTextBox.Location = new System.Drawing.Point(86, 41);
            this.m_confirmTextBox.MaxLength = 16;
            this.m_confirmTextBox.Name = "m_confirmTextBox";
            this.m_confirmTextBox.Size = new System.Drawing.Size(146, 20);
            this.m_confirmTextBox.TabIndex = 3;
            this.m_confirmTextBox.UseSystemPasswordChar = true;
            this.m_confirmTextBox.TextChanged += new System.EventHandler(this.OnTextBox_TextChanged);
            this.m_confirmTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnTextBox_KeyPress);
            // 
            // m_okButton
            // 
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.Image = global::LORRIRIA.MelveNix.Properties.Resources.ok;
            this.m_okButton.Location = new System.Drawing.Point(44, 83);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(75, 23);
            this.m_okButton.TabIndex = 4;
            this.m_okButton.Text = "OK";
            this.m_okButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_okButton.UseVisualStyleBackColor = true;
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Image = global::LORRIRIA.MelveNix.Properties.Resources.cancel;
            this.m_cancelButton.Location = new System.Drawing.Point(125, 83);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_cancelButton.TabIndex = 5;
            this.m_cancelButton.Text = "Cancel";
            this.m_cancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_cancelButton.UseVisualStyleBackColor = true;
            // 
            // SetPasswordDialog
            // 
            this.AcceptButton = this.m_okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(244, 118);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_confirmTextBox);
            this.Controls.Add(this.m_confirmLabel);
            this.Controls.Add(this.m_passwordTextBox);
            this.Controls.Add(this.m_passwordLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetPasswordDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Password";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label m_passwordLabel;
        private System.Windows.Forms.TextBox m_passwordTextBox;
        private System.Windows.Forms.Label m_confirmLabel;
        private System.Windows.Forms.TextBox m_confirmTextBox;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_cancelButton;
    }
}
