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
        private ListBox m_listBox = new ListBox();

        public ModbusDebugWindow()
        {
            Text = "Modbus Debug Window";
            ClientSize = new Size(480, 320);
            ShowInTaskbar = false;

            m_listBox.Dock = DockStyle.Fill;
            m_listBox.IntegralHeight = false;
            m_listBox.HorizontalScrollbar = true;
            m_listBox.Font = new Font(FontFamily.GenericMonospace, 8.25F);

            Controls.Add(m_listBox);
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
            m_listBox.TopIndex = m_listBox.Items.Count - 1;
            m_listBox.EndUpdate();
        }
    }
}
