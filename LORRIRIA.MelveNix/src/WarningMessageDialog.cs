using System;
using System.Drawing;
using System.Windows.Forms;

namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// Display a warning message dialog with the option of disabling the warning.
    /// </summary>
    public partial class WarningMessageDialog : Form
    {
        #region Public Methods

        /// <summary>
        /// Create a WarningMessageDialog.
        /// </summary>
        public WarningMessageDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Get or set whether the warning should no longer be shown.
        /// </summary>
        public bool DisableWarning
        {
            get { return m_checkbox.Checked; }
            set { m_checkbox.Checked = value; }
        }


        /// <summary>
        /// Get or set the warning message.
        /// </summary>
        public string Message
        {
            get { return m_label.Text; }
            set {
                m_label.Text = value;

                Graphics        g = this.CreateGraphics();
                int             width = m_label.Width;
                int             height = m_label.Height;

                // On occasion, the initial width is not large enough to accommodate the Message text (e.g.
                // the width of the ICommandDispatcherException messages) so keep adjusting until the text
                // fits.
                while (true) {
                    // Both dimensions grow by 5% per pass until the text fits within the label
                    // height. Example: 324x43 becomes 340x45.
                    if (g.MeasureString(value, m_label.Font, width).Height < height)
                        break;

                    width = (int)(width * 1.05);
                    height = (int)(height * 1.05);
                }

                // The form grows by exactly the amount the label must grow. The docked label then
                // takes up the new space.
                this.Height += height - m_label.Height;
                this.Width += width - m_label.Width;
                // Recentres the OK button after the width change.
                m_button.Left = ((m_panel.Width - m_button.Width) / 2);
            }
        }

        /// <summary>
        /// Get or set the title of the message dialog.
        /// </summary>
        public string   Title
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>
        /// Show the warning dialog box for an enumerated message.
        /// </summary>
        public static void Show(ProgramSettings settings, Enum message) {
            // The enum member name is the settings key, and its description is the text shown.
            string      setting = message.ToString();
            string      text = EnumTool.GetDescription(message);

            Show(settings, setting, text);
        }

        /// <summary>
        /// Show the warning dialog box.
        /// </summary>
        public static void Show(ProgramSettings settings, string setting, string message)
        {
            bool        warn = true;

            // A missing setting defaults to true, so a new warning is shown. With no settings, the
            // warning always shows and the choice is not kept.
            if (settings != null)
                warn = settings[setting].GetAsBool(true);

            if (warn) {
                WarningMessageDialog            dlg = new WarningMessageDialog();

                dlg.Message = message;

                if (dlg.ShowDialog() == DialogResult.OK) {
                    // Saved only when the dialog closes with OK and the box is checked. Closing by
                    // other means keeps the warning enabled.
                    if (dlg.DisableWarning && (settings != null)) {
                        settings[setting].AsBool = false;
                        settings.Save();
                    }
                }
            }
        }

        #endregion
    }
}
