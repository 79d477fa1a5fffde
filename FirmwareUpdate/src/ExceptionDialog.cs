/*
 * Builds a resizable dialog with the exception's message on top and its full ToString text in a
 * read-only, scrolling box below; Enter and Escape both press OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FirmwareUpdate
{
    /// <summary>
    /// Shows an exception in full (type, message, inner exceptions and stack trace); Program uses it
    /// instead of a plain error box with /exceptions.
    /// </summary>
    public class ExceptionDialog : Form
    {
        private Label m_messageLabel;
        private TextBox m_detailsTextBox;
        private Panel m_buttonPanel;
        private Button m_okButton;

        public ExceptionDialog(Exception ex)
        {
            if (ex == null)
                throw new ArgumentNullException("ex");

            InitializeComponent();

            Text = string.Format("{0} Exception", Application.ProductName);
            m_messageLabel.Text = ex.Message;
            // Bare \n become \r\n for the TextBox; the second Replace undoes the doubled \r that
            // existing \r\n pairs would get.
            m_detailsTextBox.Text = ex.ToString().Replace("\n", Environment.NewLine).Replace("\r\r", "\r");
        }

        private void InitializeComponent()
        {
            m_messageLabel = new Label();
            m_detailsTextBox = new TextBox();
            m_buttonPanel = new Panel();
            m_okButton = new Button();
            SuspendLayout();

            m_messageLabel.Dock = DockStyle.Top;
            m_messageLabel.Height = 40;
            m_messageLabel.Padding = new Padding(5);

            m_detailsTextBox.Dock = DockStyle.Fill;
            m_detailsTextBox.Multiline = true;
            m_detailsTextBox.ReadOnly = true;
            m_detailsTextBox.ScrollBars = ScrollBars.Both;
            m_detailsTextBox.WordWrap = false;

            m_okButton.DialogResult = DialogResult.OK;
            m_okButton.Dock = DockStyle.Right;
            m_okButton.Text = "&OK";
            m_buttonPanel.Controls.Add(m_okButton);
            m_buttonPanel.Dock = DockStyle.Bottom;
            m_buttonPanel.Height = 30;
            m_buttonPanel.Padding = new Padding(3);

            AcceptButton = m_okButton;
            CancelButton = m_okButton;
            ClientSize = new Size(480, 300);
            Controls.Add(m_detailsTextBox);
            Controls.Add(m_messageLabel);
            Controls.Add(m_buttonPanel);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
