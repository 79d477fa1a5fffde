using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// This is a custom melvenix user control that gets updated 
    /// when various events are changed.
    /// </summary>
    public class MelveNixFormUserControl : UserControl
    {
        #region Constructors

        /// <summary>
        /// Fixed lower size limit; it is 2 pixels wider and 4 taller than the 672 by 432 set in
        /// InitializeComponent, and the MinimumSize override makes these values the ones always
        /// reported.
        /// </summary>
        private const Int32 FixedMinWidth = 674;
        private const Int32 FixedMinHeight = 436;
        /// <summary>
        /// Constructor.
        /// </summary>
        public MelveNixFormUserControl() { this.InitializeComponent(); }

        #endregion

        #region Eventing Methods

        /// <summary>
        /// Display units list changed event handler.
        /// </summary>
        private void OnDisplayUnitsList_Changed(object sender, MelveNixUnitsList.ChangedEventArgs e) { this.OnDisplayUnitsChanged(e.UnitsCategory, e.Units); }

        #endregion

        #region Protected/Virtual Methods

        /// <summary>
        /// Called when the data channel is changed.
        /// </summary>
        protected virtual void OnDataChannelChanged() { }

        /// <summary>
        /// Called when the display units changes.
        /// </summary>
        /// <param name="category">The category of units.</param>
        /// <param name="units">The new units being used.</param>
        protected virtual void OnDisplayUnitsChanged(UnitsCategory category, Units units) { }

        /// <summary>
        /// Called when the display units list is changed.
        /// </summary>
        protected virtual void OnDisplayUnitsListChanged() { }

        /// <summary>
        /// Called when the MelveNixForm is changed.
        /// </summary>
        protected virtual void OnMelveNixFormChanged() { }

        #endregion

        #region Private Methods

        /// <summary>
        /// Sets the display units list.
        /// </summary>
        /// <param name="list">The new display units list.</param>
        private void SetDisplayUnitsList(MelveNixUnitsList list)
        {
            // An unchanged list returns early, so OnDisplayUnitsListChanged runs only on a real
            // change and the handler is never attached twice.
            if (m_displayUnitsList == list)
                return;

            // Remove our event handler
            if (m_displayUnitsList != null) m_displayUnitsList.Changed -= this.OnDisplayUnitsList_Changed;

            // The handler is taken off the old list before this assignment, so it is never left
            // attached to a list that is no longer held.
            m_displayUnitsList = list;

            // Add our event handler
            if (m_displayUnitsList != null) m_displayUnitsList.Changed += this.OnDisplayUnitsList_Changed;

            // Called after the new list is subscribed, so an override can read DisplayUnitsList
            // and get the new list.
            OnDisplayUnitsListChanged();
        }

        #endregion

        #region Private Data Members

        MelveNixDataChannel m_channel = null;
        MelveNixForm m_form = null;
        private MelveNixUnitsList m_displayUnitsList = null;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets/sets the current data channel for this form.
        /// </summary>
        public MelveNixDataChannel DataChannel
        {
            set
            {
                // Reassigning the same channel does not raise OnDataChannelChanged.
                if (m_channel == value)
                    return;
                m_channel = value;
                OnDataChannelChanged();
            }
            get
            {
                return m_channel;
            }
        }

        /// <summary>
        /// Gets/sets the current display units list.
        /// </summary>
        public MelveNixUnitsList DisplayUnitsList
        {
            set
            {
                SetDisplayUnitsList(value);
            }
            get
            {
                return m_displayUnitsList;
            }
        }

        /// <summary>
        /// Gets/sets the current form.
        /// </summary>
        public MelveNixForm MelveNixForm
        {
            set
            {
                if (m_form == value)
                    return;
                m_form = value;
                // Raised only when the reference changes; the control does not take channel or
                // units from the form on its own.
                OnMelveNixFormChanged();
            }
            get
            {
                return m_form;
            }
        }

        /// <summary>
        /// Don't let anyone change the minimum size of the user control
        /// </summary>
        public override System.Drawing.Size MinimumSize { set { base.MinimumSize = new System.Drawing.Size(FixedMinWidth, FixedMinHeight); } get { return new System.Drawing.Size(FixedMinWidth, FixedMinHeight); } }

        #endregion

        #region Designer Generated Code(DGC)

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && m_displayUnitsList != null) m_displayUnitsList.Changed -= this.OnDisplayUnitsList_Changed;
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MelveNixFormUserControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.MaximumSize = new System.Drawing.Size(672, 432);
            this.MinimumSize = new System.Drawing.Size(672, 432);
            this.Name = "MelveNixFormUserControl";
            this.Size = new System.Drawing.Size(672, 432);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
