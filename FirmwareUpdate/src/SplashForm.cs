/*
 * Shows the title and version in a fixed white box; on Shown, a timer of DisplayTime milliseconds
 * starts if the form is modal or AutoClose is set, and its first tick closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FirmwareUpdate
{
    /// <summary>
    /// Shows the program's name and version while it starts. Program.Main shows it modally before
    /// the main form exists, so shown modally it closes itself after DisplayTime; shown modeless it
    /// closes itself only when AutoClose is set, otherwise its owner closes it.
    /// </summary>
    public class SplashForm : Form
    {
        public const int DisplayTime = 1500; // milliseconds

        private bool m_autoClose = true;
        private Label m_titleLabel;
        private Label m_versionLabel;
        private Timer m_timer;

        public SplashForm()
        {
            InitializeComponent();

            m_titleLabel.Text = Application.ProductName;
            m_versionLabel.Text = string.Format("Version {0}", Application.ProductVersion);
        }

        public bool AutoClose
        {
            // Write-only, and read only once in OnForm_Shown, so it must be set before the form is
            // shown.
            set { m_autoClose = value; }
        }

        private void OnForm_Shown(object sender, EventArgs e)
        {
            if (Modal || m_autoClose)
            {
                m_timer.Enabled = true;
            }
        }

        private void OnTimer_Tick(object sender, EventArgs e)
        {
            // Disabling the timer before Close makes it fire once, so Close runs only once.
            m_timer.Enabled = false;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is created outside any components container, so it is disposed here.
                m_timer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            m_titleLabel = new Label();
            m_versionLabel = new Label();
            m_timer = new Timer();
            SuspendLayout();

            m_titleLabel.Dock = DockStyle.Fill;
            m_titleLabel.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
            m_titleLabel.TextAlign = ContentAlignment.MiddleCenter;

            m_versionLabel.Dock = DockStyle.Bottom;
            m_versionLabel.Height = 30;
            m_versionLabel.TextAlign = ContentAlignment.MiddleCenter;

            m_timer.Interval = DisplayTime;
            m_timer.Tick += new EventHandler(OnTimer_Tick);

            BackColor = Color.White;
            ClientSize = new Size(320, 140);
            Controls.Add(m_titleLabel);
            Controls.Add(m_versionLabel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Firmware Update";
            Shown += new EventHandler(OnForm_Shown);
            ResumeLayout(false);
        }
    }
}
