/*
 * Modal dialog that collects a password, filtering keystrokes to the allowed character classes and
 * enabling OK only while the text length lies within a configurable minimum and maximum. Key
 * presses pass through OnTextBox_KeyPress, which drops disallowed characters, and every text
 * change reruns UpdateInterface to re-evaluate the length bounds. MinLength and MaxLength clamp to
 * 0..16 and adjust each other so that the minimum never exceeds the maximum; MaxLength also caps
 * the text box. The OK and Cancel buttons close the dialog through their DialogResult values, with
 * Enter and Escape mapped to them.
 */
namespace LORRIRIA.MelveNix
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    #endregion Using Directives

    public class GetPasswordDialog : System.Windows.Forms.Form
    {
        #region GetPasswordDialog Constants
        /// <summary>
        /// Hard bounds for both length properties; MathTool.AdjustToRange clamps values outside
        /// them.
        /// </summary>
        private const Byte PASSWORDLENTH_MIN = 0;
        private const Byte PASSWORDLENTH_MAX = 16;
        private const Byte MINLENGTH_DEFAULT = 8;
        private const Byte MAXLENGTH_DEFAULT = 16;
        #endregion GetPasswordDialog Constants

        #region GetPasswordDialog Data Members
        private System.Windows.Forms.Label m_passwordLabel;
        private System.Windows.Forms.TextBox m_passwordTextBox;
        private System.Windows.Forms.Button m_okButton;
        private System.Windows.Forms.Button m_cancelButton;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The defaults ask for 8 to 16 characters; the constructor copies the maximum into the
        /// text box.
        /// </summary>
        Byte m_minLength = MINLENGTH_DEFAULT;
        Byte m_maxLength = MAXLENGTH_DEFAULT;
        Boolean m_allowLetters = true;
        Boolean m_allowDigits = true;
        /// <summary>
        /// Extra characters the key filter accepts in addition to the enabled letter and digit
        /// classes.
        /// </summary>
        String m_specialChars = String.Empty;
        #endregion GetPasswordDialog Data Members

        #region GetPasswordDialog Methods, Public Constructors, Create
        public GetPasswordDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_passwordTextBox.MaxLength = m_maxLength;
            // Runs once so that the OK button starts disabled for the empty text under the default
            // minimum of 8.
            UpdateInterface();
        }
        #endregion GetPasswordDialog Methods, Public Constructors, Create

        #region GetPasswordDialog Methods, Event Handlers
        private void OnTextBox_TextChanged(object sender, System.EventArgs e)
        {
            UpdateInterface();
        }

        private void OnTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace always pass, so editing keeps working whatever
            // the filters are.
            if (Char.IsControl(e.KeyChar)) return;
            if (Char.IsLetter(e.KeyChar) && m_allowLetters) return;
            if (Char.IsDigit(e.KeyChar) && m_allowDigits) return;
            if (m_specialChars.IndexOf(e.KeyChar) >= 0) return;

            // Clearing KeyChar and marking the event handled stops the character from reaching the
            // text box.
            e.KeyChar = '\0';
            e.Handled = true;
        }
        #endregion GetPasswordDialog Methods, Event Handlers

        #region GetPasswordDialog Methods, Private
        void UpdateInterface()
        {
            // OK is enabled only when MathTool.InRange reports the current length within
            // m_minLength..m_maxLength; with the defaults, an empty box leaves it disabled.
            Boolean valid = true;
            valid = (MathTool.InRange<Int32>(
              m_passwordTextBox.Text.Length, m_minLength, m_maxLength));

            m_okButton.Enabled = valid;
        }

        #endregion GetPasswordDialog Methods, Private

        #region GetPasswordDialog Properties
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Boolean AllowDigits
        {
            get { return m_allowDigits; }
            set
            {
                // Setting the current value again keeps the input; an actual change discards text
                // typed under the old rules.
                if (m_allowDigits == value) return;
                m_allowDigits = value;
                m_passwordTextBox.Clear();
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Boolean AllowLeters
        {
            get { return m_allowLetters; }
            set
            {
                if (m_allowLetters == value) return;
                m_allowLetters = value;
                m_passwordTextBox.Clear();
            }
        }

        [DefaultValue(typeof(CharacterCasing), "Normal")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public CharacterCasing CharacterCasing
        {
            get { return m_passwordTextBox.CharacterCasing; }
            set { m_passwordTextBox.CharacterCasing = value; }
        }

        [DefaultValue(MINLENGTH_DEFAULT)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Byte MinLength
        {
            get { return m_minLength; }
            set
            {
                // Clamps to 0..16 first, then raises MaxLength if it is now below the minimum; for
                // example, MinLength = 12 with MaxLength 10 leaves both at 12.
                value = MathTool.AdjustToRange<Byte>(
                  value, PASSWORDLENTH_MIN, PASSWORDLENTH_MAX);
                m_minLength = value;
                if (m_maxLength < value) MaxLength = value;
            }
        }

        [DefaultValue(MAXLENGTH_DEFAULT)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Byte MaxLength
        {
            get { return m_maxLength; }
            set
            {
                // Lowers MinLength first when it would exceed the new maximum; for example,
                // MaxLength = 4 with MinLength 8 leaves both at 4, and the text box then refuses a
                // fifth typed character.
                value = MathTool.AdjustToRange<Byte>(
                  value, PASSWORDLENTH_MIN, PASSWORDLENTH_MAX);
                if (m_minLength > value) MinLength = value;
                m_maxLength = value;
                m_passwordTextBox.MaxLength = value;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public String Password
        {
            // Returns the text after any CharacterCasing conversion; setting a different text
            // reruns the OK check through TextChanged.
            get { return m_passwordTextBox.Text; }
            set { m_passwordTextBox.Text = value; }
        }
        #endregion GetPasswordDialog Properties

        #region GetPasswordDialog Methods, Overrides
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion GetPasswordDialog Methods, Overrides

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_passwordLabel = new System.Windows.Forms.Label();
            this.m_passwordTextBox = new System.Windows.Forms.TextBox();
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
            // m_okButton
            // 
            this.m_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_okButton.Image = global::LORRIRIA.MelveNix.Properties.Resources.ok;
            this.m_okButton.Location = new System.Drawing.Point(44, 53);
            this.m_okButton.Name = "m_okButton";
            this.m_okButton.Size = new System.Drawing.Size(75, 23);
            this.m_okButton.TabIndex = 4;
            this.m_okButton.Text = "OK";
            this.m_okButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_okButton.UseVisualStyleBackColor = true;
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cancelButton.Image = global::LORRIRIA.MelveNix.Properties.Resources.cancel;
            this.m_cancelButton.Location = new System.Drawing.Point(125, 53);
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_cancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_cancelButton.TabIndex = 5;
            this.m_cancelButton.Text = "Cancel";
            this.m_cancelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_cancelButton.UseVisualStyleBackColor = true;
            // 
            // GetPasswordDialog
            // 
            this.AcceptButton = this.m_okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_cancelButton;
            this.ClientSize = new System.Drawing.Size(244, 88);
            this.Controls.Add(this.m_cancelButton);
            this.Controls.Add(this.m_okButton);
            this.Controls.Add(this.m_passwordTextBox);
            this.Controls.Add(this.m_passwordLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetPasswordDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Enter Password";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows Form Designer generated code
    }
}
