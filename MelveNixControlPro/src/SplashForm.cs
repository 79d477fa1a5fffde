/*
 * Builds a plain window showing the product name and version, both read from Application's product
 * attributes. It has no control box, so it closes itself only through the timer that DisplayTimer
 * arms. Otherwise the caller has to close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelveNixControlPro
{
    /// <summary>
    /// Shows the program's name and version; it closes itself after DisplayTimer milliseconds.
    /// </summary>
    public class SplashForm : Form
    {
        private Timer m_timer = new Timer();
        private Label m_titleLabel = new Label();
        private Label m_versionLabel = new Label();

        public SplashForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 140);
            BackColor = SystemColors.Window;

            m_titleLabel.Dock = DockStyle.Fill;
            m_titleLabel.Font = new Font(Font.FontFamily, 16F, FontStyle.Bold);
            m_titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            m_titleLabel.Text = Application.ProductName;

            m_versionLabel.Dock = DockStyle.Bottom;
            m_versionLabel.Height = 30;
            m_versionLabel.TextAlign = ContentAlignment.MiddleCenter;
            m_versionLabel.Text = string.Format("Version {0}", Application.ProductVersion);

            // The Fill label is added first, so docking lays out the Bottom strip first. The title
            // then fills only the space above it.
            Controls.Add(m_titleLabel);
            Controls.Add(m_versionLabel);

            m_timer.Tick += OnTimer_Tick;
        }

        /// <summary>
        /// Milliseconds the splash stays up once shown; 0 keeps it up.
        /// </summary>
        public int DisplayTimer
        {
            // Interval must be positive, so 0 or less becomes 1 while the timer stays off. A value
            // such as 2000 starts a two-second countdown at this assignment.
            set { m_timer.Interval = Math.Max(1, value); m_timer.Enabled = (value > 0); }
        }

        private void OnTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first keeps a second tick from calling Close again while the form closes.
            m_timer.Stop();
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
