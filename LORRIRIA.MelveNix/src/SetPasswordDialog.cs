using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using LORRIRIA.Utilities;

using LORRIRIA.MelveNix.Properties;

namespace LORRIRIA.MelveNix
{
    public class SetPasswordDialog : Form
    {
        #region Constants...
        private const Byte PASSWORDLENTH_MIN = 0;
        private const Byte PASSWORDLENTH_MAX = 16;
        #endregion

        #region Default property values...

        private const Byte MINLENGTH_DEFAULT = 8;
        private const Byte MAXLENGTH_DEFAULT = 16;

        #endregion

        #region Private members...

        private Label m_passwordLabel;
        private TextBox m_passwordTextBox;
        private Label m_confirmLabel;
        private TextBox m_confirmTextBox;
        private Button m_okButton;
        private Button m_cancelButton;

        private Byte m_minLength = MINLENGTH_DEFAULT;
        private Byte m_maxLength = MAXLENGTH_DEFAULT;
        private Boolean m_allowLetters = true;
        private Boolean m_allowDigits = true;
        private String m_specialChars = String.Empty;


        #endregion

        #region Constructor/destructr...

        public SetPasswordDialog()
        {
            InitializeComponent();

            this.m_passwordTextBox.MaxLength = this.m_maxLength;
            this.m_confirmTextBox.MaxLength = this.m_maxLength;
            this.UpdateInterface();
        }

        #endregion

        #region Event handlers...

        private void OnTextBox_TextChanged(Object sender, EventArgs e)
        {
            this.UpdateInterface();
        }

        private void OnTextBox_KeyPress(Object sender, KeyPressEventArgs e)
        {
            if (Char.IsControl(e.KeyChar)) return;
            if (Char.IsLetter(e.KeyChar) && this.m_allowLetters) return;
            if (Char.IsDigit(e.KeyChar) && this.m_allowDigits) return;
            if (this.m_specialChars.IndexOf(e.KeyChar) >= 0) return;

            // Not a valid character if we get here...
            e.KeyChar = '\0';
            e.Handled = true;
        }

        #endregion

        #region Private methods...

        private void UpdateInterface()
        {
            Boolean isOK = true;

            // Check for correct length and match...
            isOK = MathTool.InRange((Int32)this.m_passwordTextBox.Text.Length, (Int32)this.m_minLength, (Int32)this.m_maxLength);
            if (isOK) isOK &= (this.m_confirmTextBox.Text == this.m_passwordTextBox.Text);

            // Enable the OK button if no issues...
            this.m_okButton.Enabled = isOK;
        }

        #endregion

        #region Public properties...

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Boolean AllowDigits
        {
            get { return this.m_allowDigits; }
            set 
            {
                if (this.m_allowDigits == value) return;
                this.m_allowDigits = value;
                this.m_passwordTextBox.Clear();
                this.m_confirmTextBox.Clear();
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Boolean AllowLeters
        {
            get { return this.m_allowLetters; }
            set
            {
                if (this.m_allowLetters == value) return;
                this.m_allowLetters = value;
                this.m_passwordTextBox.Clear();
                this.m_confirmTextBox.Clear();
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(CharacterCasing.Normal)]
        public CharacterCasing CharacterCasing
        {
            get { return this.m_passwordTextBox.CharacterCasing; }
            set
            {
                this.m_passwordTextBox.CharacterCasing = value;
                this.m_confirmTextBox.CharacterCasing = value;
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(MINLENGTH_DEFAULT)]
        public Byte MinLength
        {
            get { return this.m_minLength; }
            set
            {
                // Adjust to acceptable range...
                value = (Byte)MathTool.AdjustToRange(value, PASSWORDLENTH_MIN, PASSWORDLENTH_MAX);

                // Save the new length...
                this.m_minLength = value;

                // We must have Min Length <= Max Length...
                if (this.m_maxLength < value) this.MaxLength = value;
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(MAXLENGTH_DEFAULT)]
        public Byte MaxLength
        {
            get { return this.m_maxLength; }
            set
            {
                // Adjust to acceptable range...
                value = (Byte)MathTool.AdjustToRange(value, PASSWORDLENTH_MIN, PASSWORDLENTH_MAX);

                // We must have Min Length <= Max Length...
                if (this.m_minLength > value) this.MinLength = value;

                // Save the new length...
                this.m_maxLength = value;

                // Set max-length for the textboxes...
                this.m_passwordTextBox.MaxLength = value;
                this.m_confirmTextBox.MaxLength = value;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public String Password
        {
            get { return this.m_passwordTextBox.Text; }
        }

        #endregion

        #region Windows Forms generated code (do not edit!!)...

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.m_passwordTextBox.KeyPress += new KeyPressEventHandler(this.OnTextBox_KeyPress);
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
            this.m_confirmTextBox.KeyPress += new KeyPressEventHandler(this.OnTextBox_KeyPress);
            // 
            // m_okButton
            // 
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.Image = Resources.ok;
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
            this.m_cancelButton.Image = Resources.cancel;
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
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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
    }
}
