/*
 * Dials without blocking the UI by running a small state machine on a WinForms timer. Every 100 ms
 * tick moves from Initialize through Dial to WaitConnect, sending a command through Send and
 * polling the port's receive queue through ReadReply. Send resets the reply buffer and the elapsed
 * count, so each timeout counts from the latest command. Finish ends every outcome the ticks
 * detect: it stops the timer and records the result. It then closes the dialog with OK or leaves
 * it open for the user. The timer starts only in OnShown, so nothing is sent until the dialog is
 * shown.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LORRIRIA;

namespace MelveNixControlPro
{
    /// <summary>
    /// Dials a ModemLocation over an open ModbusModemPort with standard Hayes AT commands: the
    /// location's initialize string first (when it has one), then ATDT or ATDP with the phone number.
    /// Connected is true once the modem answers CONNECT; any other final answer, a timeout or Cancel
    /// leaves it false.
    /// </summary>
    public class ModbusModemDialer : Form
    {
        /// <summary>
        /// Initialize and Dial each last one tick and send a command. The Wait states poll on every
        /// tick until a reply or a timeout. Done has no case, so ticks then do nothing.
        /// </summary>
        private enum State { Initialize, WaitInitialize, Dial, WaitConnect, Done }

        private const int TICK_MS = 100;
        /// <summary>
        /// Timeouts compare against m_elapsed, which grows by TICK_MS per tick. The initialize
        /// reply times out on the tick after 5000 ms (the 51st), and CONNECT after 60000 ms.
        /// </summary>
        private const int COMMAND_TIMEOUT_MS = 5000;
        private const int CONNECT_TIMEOUT_MS = 60000;

        // Final result codes that end a dial without a connection.
        private static readonly string[] FAILURES = { "NO CARRIER", "BUSY", "NO DIALTONE", "NO DIAL TONE", "NO ANSWER", "ERROR" };

        private ModbusModemPort m_port;
        private ModemLocation m_location;
        private State m_state = State.Initialize;
        private bool m_connected = false;
        /// <summary>
        /// Counted in ticks rather than measured, and reset by Send, so it is the time since the
        /// latest command.
        /// </summary>
        private int m_elapsed = 0;
        /// <summary>
        /// Holds the modem's answer across ticks, because a result line can arrive over several
        /// ticks.
        /// </summary>
        private StringBuilder m_reply = new StringBuilder();

        private Timer m_timer = new Timer();
        private Label m_statusLabel = new Label();
        private Button m_cancelButton = new Button();

        public ModbusModemDialer(ModbusModemPort port, ModemLocation location)
        {
            if ((port == null) || (location == null))
                throw new ArgumentNullException();
            m_port = port;
            m_location = location;

            Text = string.Format("Dialing {0}", location.Name);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 90);

            m_statusLabel.SetBounds(12, 12, 276, 36);
            m_cancelButton.SetBounds(213, 56, 75, 23);
            m_cancelButton.Text = "Cancel";
            m_cancelButton.DialogResult = DialogResult.Cancel;
            CancelButton = m_cancelButton;
            Controls.Add(m_statusLabel);
            Controls.Add(m_cancelButton);

            m_timer.Interval = TICK_MS;
            m_timer.Tick += OnTimer_Tick;
        }

        public bool Connected
        {
            get { return m_connected; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Starting the timer here, not in the constructor, means no AT command goes out before
            // the dialog is on screen.
            m_timer.Start();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Stopping first keeps a tick from sending or changing state while the form closes.
            // This holds whether it closes by Cancel, by Close or by the OK that Finish sets.
            m_timer.Stop();
            // Any character sent while the modem dials aborts the call.
            if (!m_connected && (m_state == State.WaitConnect))
                m_port.Write("\r");
            base.OnFormClosing(e);
        }

        private void Send(string command)
        {
            // Clearing first drops leftover bytes, so ReadReply sees only the answer to this
            // command. The appended CR ends the AT command line.
            m_port.RxQueue.Clear();
            m_reply.Length = 0;
            m_elapsed = 0;
            m_port.Write(command + "\r");
        }

        /// <summary>
        /// Collects what the modem has sent since the last command.
        /// </summary>
        private string ReadReply()
        {
            ByteQueue queue = m_port.RxQueue;
            while (queue.Count > 0)
                m_reply.Append((char)queue.Dequeue());
            // The whole buffer is returned upper-cased each time, so a word split across ticks is
            // still found once complete, in any letter case.
            return m_reply.ToString().ToUpper();
        }

        private void Finish(bool connected, string status)
        {
            m_state = State.Done;
            m_connected = connected;
            m_statusLabel.Text = status;
            // The timer is stopped before the receive queue is cleared, so no later tick reads
            // bytes or changes the recorded result.
            m_timer.Stop();
            // The modem's own text must not reach the Modbus receiver.
            m_port.RxQueue.Clear();
            // A failure stays on screen until the user closes it.
            if (connected)
                DialogResult = DialogResult.OK;
            else
                m_cancelButton.Text = "Close";
        }

        private void OnTimer_Tick(object sender, EventArgs e)
        {
            m_elapsed += TICK_MS;
            switch (m_state)
            {
                case State.Initialize:
                    // An initialize string that is blank after trimming is skipped. The next tick
                    // dials without sending anything first.
                    if (m_location.ModemInitialize.Trim().Length > 0)
                    {
                        m_statusLabel.Text = "Initializing modem...";
                        Send(m_location.ModemInitialize.Trim());
                        m_state = State.WaitInitialize;
                    }
                    else
                        m_state = State.Dial;
                    break;

                case State.WaitInitialize:
                    {
                        string reply = ReadReply();
                        // OK is tested before ERROR, so a reply holding both counts as accepted.
                        if (reply.Contains("OK"))
                            m_state = State.Dial;
                        else if (reply.Contains("ERROR"))
                            Finish(false, "The modem did not accept the initialize string.");
                        else if (m_elapsed > COMMAND_TIMEOUT_MS)
                            Finish(false, "The modem does not answer.");
                    }
                    break;

                case State.Dial:
                    m_statusLabel.Text = string.Format("Dialing {0}...", m_location.PhoneNumber);
                    // With Pulse mode and number 5551234, the line sent is ATDP5551234 plus CR.
                    // Every other mode dials with ATDT.
                    Send(((m_location.DialMode == ModemDialMode.Pulse) ? "ATDP" : "ATDT") + m_location.PhoneNumber);
                    m_state = State.WaitConnect;
                    break;

                case State.WaitConnect:
                    {
                        string reply = ReadReply();
                        // CONNECT is tested before the failure words, so a reply containing it
                        // never falls through to them. The break waits for the line end on later
                        // ticks.
                        if (reply.Contains("CONNECT"))
                        {
                            // The result line ends with CR LF; wait for it so none of it is left.
                            if (reply.IndexOf('\n', reply.IndexOf("CONNECT")) >= 0)
                                Finish(true, "Connected.");
                            break;
                        }
                        // The first match in FAILURES order names the failure, and the return ends
                        // the tick there. Both spellings of the dial-tone result are listed.
                        foreach (string failure in FAILURES)
                        {
                            if (reply.Contains(failure))
                            {
                                Finish(false, string.Format("Unable to connect: {0}.", failure));
                                return;
                            }
                        }
                        if (m_elapsed > CONNECT_TIMEOUT_MS)
                            Finish(false, "Unable to connect: no answer.");
                    }
                    break;
            }
        }

        /// <summary>
        /// The timer is a plain field, not part of a component container, so the form disposes it
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
