/*
 * Shows a fixed-size dialog with one text box for the number. The caller sets PhoneNumber before
 * showing it and reads it back after an OK result. Enter and Escape close it through the accept
 * and cancel buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelveNixControlPro
{
    /// <summary>
    /// Edits the phone number a modem location dials.
    /// </summary>
    public class ModemPhoneNumberDialog : Form
    {
        private Label m_phoneLabel = new Label();
        private TextBox m_phoneTextBox = new TextBox();
        private Button m_okButton = new Button();
        private Button m_cancelButton = new Button();

        public ModemPhoneNumberDialog()
        {
            Text = "Phone Number";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(292, 80);

            m_phoneLabel.SetBounds(12, 15, 84, 13);
            m_phoneLabel.Text = "Phone number:";
            m_phoneTextBox.SetBounds(102, 12, 178, 20);
            // This limit applies only to typing and pasting, so the PhoneNumber setter can still
            // put in a longer string.
            m_phoneTextBox.MaxLength = 50;
            m_okButton.SetBounds(124, 45, 75, 23);
            m_okButton.Text = "OK";
            m_okButton.DialogResult = DialogResult.OK;
            m_cancelButton.SetBounds(205, 45, 75, 23);
            m_cancelButton.Text = "Cancel";
            m_cancelButton.DialogResult = DialogResult.Cancel;
            AcceptButton = m_okButton;
            CancelButton = m_cancelButton;

            Controls.AddRange(new Control[] { m_phoneLabel, m_phoneTextBox, m_okButton, m_cancelButton });
        }

        public string PhoneNumber
        {
            get { return m_phoneTextBox.Text; }
            // Null is stored as an empty string.
            set { m_phoneTextBox.Text = value ?? string.Empty; }
        }
    }
}
