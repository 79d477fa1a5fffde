using System;
using System.Windows.Forms;

namespace LORRIRIA.MelveNix.PELTARIA
{
	/// <summary>
	/// Provides the member specific monitoring UI for the MelveNix
	/// system. By default, this form defines tabs for monitoring the inputs and outputs
	/// of each member, plotting the values over time (using strip charts) and viewing
	/// status information about each member.
	/// </summary>
    internal partial class MemberForm : MelveNixForm
    {
        private DateTime m_lastUpdateTime = DateTime.MinValue;

        /// <summary>
        /// Creates a new instance of the MemberForm class.
        /// </summary>
        /// <param name="library">
        /// The MelveNixLibrary associated with this form.
        /// </param>
        /// <param name="memberID">
        /// The member ID of the boiler monitored by this form.
        /// </param>
        /// <param name="productID">
        /// The type of boiler that this form is to monitor.
        /// </param>
        /// <param name="firmwareVersion">
        /// The firmware version of the boiler that this form is to monitor.
        /// </param>
        public MemberForm(MelveNixLibrary library, byte memberID,
            MelveNixProductID productID, string firmwareVersion) :
            base(library, memberID, productID, firmwareVersion)
        {
            InitializeComponent();

            // Only member boiler IDs are accepted; any other ID makes construction fail.
            if (!Boilers.IsMember(memberID))
            {
                throw new ArgumentOutOfRangeException("MemberID");
            }

            UpdateMemberTitle(MemberID, EnumTool.GetDescription(productID));
            
            m_monitor.MelveNixForm = this;
            m_status.MelveNixForm = this;
            m_stripChart.MelveNixForm = this;
        }

        /// <summary>
        /// Gets the member ID associated with the boiler that this form monitors.
        /// </summary>
        public byte MemberID
        {
            // FormID is narrowed to a byte, matching the memberID passed to the constructor.
            get { return (byte)FormID; }
        }

        private void UpdateDisplay()
        {
            // Read once so the null check and the timestamp check use the same channel.
            MelveNixDataChannel dataChannel = DataChannel;
            if (dataChannel == null) return;
            
            // Skips the refresh when nothing has changed since the last one. Starting from
            // DateTime.MinValue means the first tick with data always refreshes.
            if (dataChannel.LastModified <= m_lastUpdateTime) return;

            // Records the refresh time, not the channel's LastModified, so the next refresh
            // happens only once the channel reports a modification later than this moment.
            m_lastUpdateTime = DateTime.Now;

            m_monitor.UpdateDisplay(MemberID);
            m_status.UpdateDisplay(MemberID);
            m_stripChart.UpdateDisplay(MemberID);
        }

        #region Event Handlers

        private void OnForm_Load(object sender, EventArgs e)
        {
            
        }

        private void OnUpdateTimer_Tick(object sender, EventArgs e)
        {
            UpdateDisplay();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Called to notify the form that the MelveNixDataChannel associated with this
        /// form has changed.
        /// </summary>
        protected override void OnDataChannelChanged()
        {
            base.OnDataChannelChanged();

            // The child tabs must share the form's channel before the timer below is enabled, so
            // the first tick finds them ready.
            m_monitor.DataChannel = DataChannel;
            m_status.DataChannel = DataChannel;
            m_stripChart.DataChannel = DataChannel;

            // Enable the update timer whenever the data channel is connected

            m_updateTimer.Enabled = (DataChannel != null);
        }

        /// <summary>
        /// Called to notify the form that the current display units for a unit category
        /// have changed.
        /// </summary>
        protected override void OnDisplayUnitsChanged(UnitsCategory category,
            Units units)
        {
            base.OnDisplayUnitsChanged(category, units);

            // We don't currently allow the units to be changed from this form
        }

        /// <summary>
        /// Called to notify the form that the display units list has changed causing non
        /// display unit changes such as precision changes to occur.
        /// </summary>
        protected override void OnDisplayUnitsListChanged()
        {
            base.OnDisplayUnitsListChanged();
        }

        #endregion
    }
}
