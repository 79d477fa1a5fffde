/*
 * Dialog for choosing a password that must be typed twice. KeyPress drops any character that is
 * not allowed, and every text change re-runs UpdateInterface. UpdateInterface enables OK only when
 * the password length is within the bounds and both boxes match. The length bounds, character
 * classes and casing can be set through properties, and Password returns the first box's text.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

//======================================
namespace LORRIRIA.MelveNix
{
    public partial class SetPasswordDialog : Form
    {
        //==================================
        private const byte PASSWORDLENTH_MIN = 0;
        /// <summary>
        /// Both length bounds are clamped to 0 through 16.
        /// </summary>
        private const byte PASSWORDLENTH_MAX = 16;
        //----------------------------------
        private const byte MINLENGTH_DEFAULT = 8;
        private const byte MAXLENGTH_DEFAULT = 16;
        //==================================
        private byte m_minLength = MINLENGTH_DEFAULT;
        private byte m_maxLength = MAXLENGTH_DEFAULT;
        private bool m_allowLetters = true;
        private bool m_allowDigits = true;
        /// <summary>
        /// Characters allowed besides letters and digits; when empty, only letters, digits and
        /// control keys get through.
        /// </summary>
        private String m_specialChars = String.Empty;
        //==================================
        public SetPasswordDialog()
        {
            InitializeComponent();
            //---------------------
            m_passwordTextBox.MaxLength = m_maxLength;
            // Applies the current maximum to both boxes, replacing the limit set in the designer.
            m_confirmTextBox.MaxLength = m_maxLength;
            //---------------------
            UpdateInterface();
        }
        //==================================
        /// <summary>
        /// Occurs when the password or confirmation text changes.
        /// </summary>
        private void OnTextBox_TextChanged(Object sender, EventArgs e)
        {
            UpdateInterface();
        }
        //-----------------------
        private void OnTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace always pass, so editing still works when other
            // keys are refused.
            if (Char.IsControl(e.KeyChar))
            {
                return;
            }
            //---------------------
            if (Char.IsLetter(e.KeyChar) && m_allowLetters)
            {
                return;
            }
            //---------------------
            if (Char.IsDigit(e.KeyChar) && m_allowDigits)
            {
                return;
            }
            //---------------------
            if (m_specialChars.IndexOf(e.KeyChar) >= 0)
            {
                return;
            }
            //---------------------
            e.KeyChar = (Char)0;
            // Marking the key handled keeps the refused character out of the box.
            e.Handled = true;
        }
        //-----------------------
        /// <summary>
        /// Updates the required buttons, labels, ... etc.
        /// </summary>
        private void UpdateInterface()
        {
            Boolean enableOkButton = true;
            //---------------------
            enableOkButton = MathTool.InRange(m_passwordTextBox.Text.Length, (int)m_minLength, (int)m_maxLength);
            if (enableOkButton)
            {
                // Text is compared only once the length passes.
                enableOkButton &= (m_confirmTextBox.Text == m_passwordTextBox.Text);
            }
            //---------------------
            m_okButton.Enabled = enableOkButton;
        }
        //===============================        
        #region Implementation
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public Boolean AllowDigits
        {
            get
            {
                return m_allowDigits;
            }
            set
            {
                if (m_allowDigits == value)
                {
                    return;
                }
                //-----------------
                m_allowDigits = value;
                //-----------------
                m_passwordTextBox.Clear();
                m_confirmTextBox.Clear();
            }
        }
        //------------------------------
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public Boolean AllowLeters
        {
            get
            {
                return m_allowLetters;
            }
            set
            {
                if (m_allowLetters == value)
                {
                    return;
                }
                //-----------------
                m_allowLetters = value;
                //-----------------
                m_passwordTextBox.Clear();
                m_confirmTextBox.Clear();
            }
        }
        //------------------------------
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(CharacterCasing), "Normal")]
        [Browsable(true)]
        public CharacterCasing CharacterCasing
        {
            get
            {
                // Only the first box is read, because the setter always gives both boxes the same
                // casing.
                return m_passwordTextBox.CharacterCasing;
            }
            set
            {
                m_passwordTextBox.CharacterCasing = value;
                // Both boxes get the same casing so that the comparison in UpdateInterface sees
                // the same text.
                m_confirmTextBox.CharacterCasing = value;
            }
        }
        //------------------------------
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(MINLENGTH_DEFAULT)]
        [Browsable(true)]
        public Byte MinLength
        {
            get
            {
                return m_minLength;
            }
            set
            {
                // Clamped to 0 through 16. If the maximum is now below the minimum, it is raised
                // to match: setting 12 while the maximum is 10 makes both 12.
                value = MathTool.AdjustToRange(value, PASSWORDLENTH_MIN, PASSWORDLENTH_MAX);
                //---------------------
                m_minLength = value;
                //---------------------
                if (m_maxLength < value)
                {
                    MaxLength = value;
                }
            }
        }
        //------------------------------
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(MAXLENGTH_DEFAULT)]
        [Browsable(true)]
        public Byte MaxLength
        {
            get
            {
                return m_maxLength;
            }
            set
            {
                value = MathTool.AdjustToRange(value, PASSWORDLENTH_MIN, PASSWORDLENTH_MAX);
                //---------------------
                if (m_minLength > value)
                {
                    // MinLength is lowered first. Inside that setter m_maxLength still holds the
                    // old, larger value, so it does not call back into this setter.
                    MinLength = value;
                }
                //---------------------
                m_maxLength = value;
                //---------------------
                m_passwordTextBox.MaxLength = value;
                // Lowering the limit on a TextBox trims nothing already typed; the limit only
                // applies to new input.
                m_confirmTextBox.MaxLength = value;
            }
        }
        //------------------------------
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(false)]
        public String Password
        {
            get
            {
                return m_passwordTextBox.Text;
            }
        }
        #endregion
    }
}
