using System;
using System.Windows.Forms;
using LORRIRIA.MelveNix.KNSX;

namespace LORRIRIA.MelveNix.FIII
{
    /// <summary>
    /// Main UI of the application that the user sees.
    /// </summary>
#pragma warning disable CS0108
    internal partial class MasterForm : MelveNixForm
    {
        #region Member Functions

        #region MasterForm

        /// <summary>
        /// Constructor.
        /// </summary>
        public MasterForm( MelveNixLibrary library, MelveNixProductID productID, string firmwareVersion ) :
                    base( library, (int)Boilers.Master, productID, firmwareVersion )
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Initialize other stuff
            m_lastUpdateTime = DateTime.MinValue;

            // We need to pass <this> (class derived from the one we're defining) up to the
            // base class constructor, but I can't do it in the constructor. So instead, I'm
            // setting data members after construction.
            m_systemControl.MelveNixForm = this;
            // Must be set after InitializeComponent, since the designer creates these controls
            // with MelveNixForm set to null.
            m_masterControl.MelveNixForm = this;
            m_statusControl.MelveNixForm = this;
            m_stripChartControl.MelveNixForm = this;
            m_runtimeControl.MelveNixForm = this;
            m_dataCaptureControl.MelveNixForm = this;

            // Get the title string and update the title values
            UpdateTitle( GetProductName( "FIII Series Boiler" ) );
            // Appended after UpdateTitle so the suffix lands on the freshly built title; the title
            // is rebuilt on each tick without it, so it may not persist once the timer runs.
            if ( productID == MelveNixProductID.FIII_V3 )
            {
                this.Text = string.Format( "{0} V3", this.Text );
            }
        }

        #endregion MasterForm

        #region Overrides

        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            // The timer belongs to components, so disposing it here stops further ticks.
            base.Dispose( disposing );
        }

        /// <summary>
        /// Event handler called when the <see cref="DataChannel"/> property changes.
        /// </summary>
        protected override void OnDataChannelChanged()
        {
            // Base first, so the form's own state is current before the sub-controls receive the
            // channel.
            base.OnDataChannelChanged();

            // We need to tell each sub-control about the new data channel.
            m_systemControl.DataChannel = DataChannel;
            m_masterControl.DataChannel = DataChannel;
            m_statusControl.DataChannel = DataChannel;
            m_stripChartControl.DataChannel = DataChannel;
            m_runtimeControl.DataChannel = DataChannel;
            m_dataCaptureControl.DataChannel = DataChannel;
            // The one-second timer runs only while a data channel is attached; clearing the
            // channel stops refreshes, and UpdateDisplay also returns early on null.
            m_updateTimer.Enabled = ( DataChannel != null );
        }

        /// <summary>
        /// Event handler called when the <see cref="MelveNixForm.DisplayUnitsList"/> property changes.
        /// </summary>
        protected override void OnDisplayUnitsListChanged()
        {
            base.OnDisplayUnitsListChanged();

            // We need to tell each sub-control about the new display units list.
            m_systemControl.DisplayUnitsList = DisplayUnitsList;
            m_masterControl.DisplayUnitsList = DisplayUnitsList;
            m_statusControl.DisplayUnitsList = DisplayUnitsList;
            m_stripChartControl.DisplayUnitsList = DisplayUnitsList;
            m_runtimeControl.DisplayUnitsList = DisplayUnitsList;
            m_dataCaptureControl.DisplayUnitsList = DisplayUnitsList;
        }

        #endregion Overrides

        #region Implementation

        /// <summary>
        /// Updates the controls with new values from the boiler
        /// </summary>
        private void UpdateDisplay()
        {
            // Copied to a local so the null check and the read below use the same channel even if
            // the property changes between them.
            var d = DataChannel;
            if ( d == null )
            {
                return;
            }
            // Status word 1 of the master unit is read once per refresh; bit 14 picks which title
            // style is shown, so the title is re-evaluated every tick.
            var status1 = new LORRIRIA.Bits((ulong)d[MelveNixDataPointInfoList.BoilerNStatus1( Boilers.Master )].AsUInt16);

            if ( status1[14] )
            {
                UpdateMasterTitle( GetProductName( "FIII Series Boiler" ) );
            }
            else
            {
                UpdateTitle( GetProductName( "FIII Series Boiler" ) );
            }

            m_systemControl.UpdateDisplay();
            m_masterControl.UpdateDisplay();
            m_stripChartControl.UpdateDisplay();
            // The status control is shared with the per-boiler forms, so it is told which unit to
            // show.
            m_statusControl.UpdateDisplay( Boilers.Master );
            m_runtimeControl.UpdateDisplay();
            m_dataCaptureControl.UpdateDisplay();
        }

        #endregion Implementation

        #region Events

        private void OnForm_Closed( object sender, FormClosedEventArgs e )
        {
        }

        private void OnForm_Load( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Refreshes once right away instead of waiting a full timer interval for the first values.
        /// </summary>
        private void OnForm_Shown( object sender, EventArgs e )
        {
            // Call this to initialize the control with a data channel
            UpdateDisplay();
        }

        private void UpdateTimer_Tick( object sender, EventArgs e )
        {
            UpdateDisplay();
        }

        #endregion Events

        #endregion Member Functions

        #region Data Members

        private DateTime m_lastUpdateTime;

        #endregion Data Members
    }
}
