using System;
using System.Drawing;
using System.Windows.Forms;
using LORRIRIA.Modbus;

namespace MelveNixControlPro
{
    /// <summary>
    /// Lists the Modbus traffic the port reports (TX/RX bytes and queue events), one line a message,
    /// newest last.
    /// </summary>
    public class ModbusDebugWindow : Form, IModbusDebugWindow
    {
        // Older lines are dropped so the list does not grow without end.
        private const int MAX_LINES = 1000;

        private ListBox m_listBox = new ListBox();
        private Button m_clearButton = new Button();

        public ModbusDebugWindow()
        {
            Text = "Modbus Debug Window";
            ClientSize = new Size(480, 320);
            ShowInTaskbar = false;

            m_listBox.Dock = DockStyle.Fill;
            m_listBox.IntegralHeight = false;
            m_listBox.HorizontalScrollbar = true;
            m_listBox.Font = new Font(FontFamily.GenericMonospace, 8.25F);

            m_clearButton.Dock = DockStyle.Bottom;
            m_clearButton.Text = "Clear";
            m_clearButton.Click += delegate { m_listBox.Items.Clear(); };

            Controls.Add(m_listBox);
            Controls.Add(m_clearButton);
        }

        /// <summary>
        /// Called from the port's threads, so the line is handed to the window's own thread.
        /// </summary>
        public void AddMessage(string message)
        {
            if (IsDisposed || !IsHandleCreated) return;

            if (InvokeRequired)
            {
                try { BeginInvoke(new Action<string>(AddMessage), message); }
                catch (InvalidOperationException) { }   // the window closed meanwhile
                return;
            }

            m_listBox.BeginUpdate();
            m_listBox.Items.Add(string.Format("{0:HH:mm:ss.fff} {1}", DateTime.Now, message));
            while (m_listBox.Items.Count > MAX_LINES)
                m_listBox.Items.RemoveAt(0);
            m_listBox.TopIndex = m_listBox.Items.Count - 1;
            m_listBox.EndUpdate();
        }
    }
}
