/*
 * Writes an error message to the error log, then shows it modally beside the system error icon;
 * the private constructor leaves the static ShowDialog as the only way to open it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FirmwareUpdate
{
    /// <summary>
    /// Reports a failed update: the message is written to the error log, then shown.
    /// </summary>
    public class UpdateErrorDialog : Form
    {
        private PictureBox m_iconPictureBox;
        private Label m_messageLabel;
        private Panel m_buttonPanel;
        private Button m_okButton;

        private UpdateErrorDialog(string message)
        {
            InitializeComponent();

            Text = string.Format("{0} Error", Application.ProductName);
            m_messageLabel.Text = message;
        }

        public static DialogResult ShowDialog(IWin32Window owner, string message)
        {
            // The message is logged before the dialog opens, so it is recorded even if showing the
            // dialog fails.
            Program.WriteErrorLog(message);

            using (UpdateErrorDialog dialog = new UpdateErrorDialog(message))
            {
                return dialog.ShowDialog(owner);
            }
        }

        private void InitializeComponent()
        {
            m_iconPictureBox = new PictureBox();
            m_messageLabel = new Label();
            m_buttonPanel = new Panel();
            m_okButton = new Button();
            SuspendLayout();

            m_iconPictureBox.Dock = DockStyle.Left;
            m_iconPictureBox.Image = SystemIcons.Error.ToBitmap();
            m_iconPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            m_iconPictureBox.Width = 60;

            m_messageLabel.Dock = DockStyle.Fill;
            m_messageLabel.Padding = new Padding(5);
            m_messageLabel.TextAlign = ContentAlignment.MiddleLeft;

            m_okButton.DialogResult = DialogResult.OK;
            m_okButton.Dock = DockStyle.Right;
            m_okButton.Text = "&OK";

            m_buttonPanel.Controls.Add(m_okButton);
            m_buttonPanel.Dock = DockStyle.Bottom;
            m_buttonPanel.Height = 32;
            m_buttonPanel.Padding = new Padding(3);

            AcceptButton = m_okButton;
            CancelButton = m_okButton;
            ClientSize = new Size(420, 150);
            Controls.Add(m_messageLabel);
            Controls.Add(m_iconPictureBox);
            Controls.Add(m_buttonPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
