using System.ComponentModel;
using System.Windows.Forms;

namespace CommTest {
    /// <summary>
    /// Base of the tester controls a tester program hosts, one per tab. The host hands each tester
    /// its own named ProgramSettings, merges the tester's menu into its own and shuts the tester
    /// down before closing.
    /// </summary>
    public class TesterControl : UserControl {
        ProgramSettings m_programSettings = null;

        /// <summary>
        /// Gets/Sets the settings of this tester. Setting them calls OnProgramSettingsChanged, so
        /// a tester loads its settings there.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ProgramSettings ProgramSettings {
            get { return m_programSettings; }
            set {
                m_programSettings = value;
                OnProgramSettingsChanged();
            }
        }
        /// <summary>
        /// Called when the ProgramSettings property is set.
        /// </summary>
        protected virtual void OnProgramSettingsChanged() {
        }
        /// <summary>
        /// Stops the tester's work (capture, ports) before the program closes.
        /// </summary>
        public virtual void ShutDown() {
        }
        /// <summary>
        /// Gets the menu the host merges into its own while this tester is shown; null when the
        /// tester has none.
        /// </summary>
        [Browsable(false)]
        public virtual MenuStrip MainMenuStrip {
            get { return null; }
        }
    }
}
