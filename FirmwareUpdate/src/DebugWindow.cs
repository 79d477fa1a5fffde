/*
 * Builds a docked, monospaced list window and appends a time-stamped line per message, keeping the
 * newest line in view; from another thread the call is handed to TryInvoke with AddMessage itself
 * and returns at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FirmwareUpdate
{
    /// <summary>
    /// Lists the port traffic and errors that FirmwarePort reports with /debug. AddMessage may be
    /// called from any thread.
    /// </summary>
    public class DebugWindow : Form
    {
        private ListBox m_messageListBox;

        public DebugWindow()
        {
            InitializeComponent();
        }

        public void AddMessage(string message)
        {
            // A closed window drops the message instead of touching its disposed list.
            if (IsDisposed)
                return;

            if (InvokeRequired)
            {
                this.TryInvoke(new Action<string>(AddMessage), message);
                return;
            }

            m_messageListBox.Items.Add(string.Format("{0:HH:mm:ss.fff} {1}", DateTime.Now, message));
            // Setting TopIndex to the last index scrolls the list to its end, so the line just
            // added stays visible.
            m_messageListBox.TopIndex = m_messageListBox.Items.Count - 1;
        }

        private void InitializeComponent()
        {
            m_messageListBox = new ListBox();
            SuspendLayout();

            m_messageListBox.Dock = DockStyle.Fill;
            m_messageListBox.Font = new Font(FontFamily.GenericMonospace, 8.25F);
            m_messageListBox.IntegralHeight = false;

            ClientSize = new Size(360, 300);
            Controls.Add(m_messageListBox);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Debug";
            ResumeLayout(false);
        }
    }
}
