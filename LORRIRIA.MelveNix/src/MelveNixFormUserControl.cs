/*
 * A fixed-size base control that holds a data channel, a form and a display-units list. It reports
 * changes to each through empty virtual hooks that subclasses override. Assigning the value a
 * property already holds does nothing. The units list is subscribed so its Changed events reach
 * OnDisplayUnitsChanged, and Dispose in the designer part unsubscribes it.
 */
using System.Windows.Forms;
using LORRIRIA.MelveNix;

namespace LORRIRIA.MelveNix {
    public partial class MelveNixFormUserControl : UserControl {
        /// <summary>
        /// The designer part sets the minimum, maximum and actual size all to WIDTH-2 by HEIGHT-4,
        /// which is 672 by 432, so the control cannot be resized.
        /// </summary>
        private const int WIDTH = 674;
        private const int HEIGHT = 436;


        public MelveNixFormUserControl() {
            InitializeComponent();
        }

        /// <summary>
        /// Forwards the category and units from the event so subclasses need not handle the event
        /// themselves.
        /// </summary>
        private void OnDisplayUnitsList_Changed(object sender, MelveNixUnitsList.ChangedEventArgs e) {
            OnDisplayUnitsChanged(e.UnitsCategory, e.Units);
        }

        protected virtual void OnDataChannelChanged() { }
        protected virtual void OnDisplayUnitsChanged(UnitsCategory category, Units units) { }
        protected virtual void OnDisplayUnitsListChanged() { }
        protected virtual void OnMelveNixFormChanged() { }

        /// <summary>
        /// Unhooks from the old list before switching, so that events from a replaced list stop
        /// reaching this control. The hook still runs when the new list is null.
        /// </summary>
        private void SetDisplayUnitsList(MelveNixUnitsList list) {
            if (m_displayUnitsList == list) return;
            if (m_displayUnitsList != null) m_displayUnitsList.Changed -= OnDisplayUnitsList_Changed;
            m_displayUnitsList = list;
            if (m_displayUnitsList != null) m_displayUnitsList.Changed += OnDisplayUnitsList_Changed;
            OnDisplayUnitsListChanged();
        }

        public MelveNixDataChannel DataChannel {
            get { return m_channel; }
            set { 
                if (m_channel == value) return;
                m_channel = value;
                OnDataChannelChanged();
            }
        }

        public MelveNixUnitsList DisplayUnitsList {
            get { return m_displayUnitsList; }
            set {
                SetDisplayUnitsList(value);
            }
        }

        public MelveNixForm MelveNixForm {
            get { return m_form; }
            set { 
                if (m_form == value) return;
                m_form = value;
                OnMelveNixFormChanged();
            }
        }


        MelveNixDataChannel m_channel = null;
        MelveNixForm m_form = null;
        MelveNixUnitsList m_displayUnitsList = null;
    }
}
