/*
 * Shows the live state of one selected boiler member and a button grid for every boiler, all read
 * from the shared data channel. UpdateDisplay pulls the member's status words and temperatures,
 * converts temperatures into the chosen display unit, and sets the indicators and LEDs before
 * refreshing each boiler button inside a BeginUpdate/EndUpdate pair. Unit changes arrive through
 * the overrides and go to UpdateDisplayUnits, which picks the new unit and clears the last-update
 * stamp so the next UpdateDisplay redraws. Data channel and form changes are passed on to the
 * boiler buttons.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LORRIRIA.Controls;
using LORRIRIA.Modbus;

namespace LORRIRIA.MelveNix.KNSX
{
    internal partial class MemberForm_Monitor : MelveNixFormUserControl
    {
        #region Fields

        /// <summary>
        /// Starts at MinValue so the first UpdateDisplay never takes the early return;
        /// UpdateDisplayUnits sets it back to MinValue to force a redraw.
        /// </summary>
        private DateTime m_lastUpdateTime = DateTime.MinValue;
        private Byte m_lastMember;

        #region Design Units

        /// <summary>
        /// Unit every temperature indicator shows; it is Fahrenheit unless the display units list
        /// names another.
        /// </summary>
        private Units m_tempUnits = DesignUnits.Temperature;

        static class DesignUnits
        {
            public static Units Temperature = Units.DegreesFahrenheit;
        }
        private void InitializeDisplayUnits()
        {
            m_tempUnits = DesignUnits.Temperature;
        }
        /// <summary>
        /// Resets to the design default before reading the list, so a null list falls back to
        /// Fahrenheit rather than keeping the last chosen unit.
        /// </summary>
        private void UpdateDisplayUnits()
        {
            Units prev_m_tempUnits = m_tempUnits;
            InitializeDisplayUnits();
            MelveNixUnitsList units_list = DisplayUnitsList;
            if (units_list != null)
            {
                m_tempUnits = units_list[UnitsCategory.Temperature];
            }

            double rmin = LORRIRIA.UnitsTool.Convert(Limits.Display.MinSensorTempF, Units.DegreesFahrenheit, m_tempUnits);
            double rmax = LORRIRIA.UnitsTool.Convert(Limits.Display.MaxSensorTempF, Units.DegreesFahrenheit, m_tempUnits);
            rmin = MathTool.RoundDownToInterval(rmin, 10);
            rmax = MathTool.RoundUpToInterval(rmax, 10);
            rmin = Math.Round(rmin);
            rmax = Math.Round(rmax);

            // update displays
            m_setpointIndicator.Units = m_tempUnits;
            m_headerTempIndicator.Units = m_tempUnits;
            m_supplyTempIndicator.Units = m_tempUnits;
            m_returnTempIndicator.Units = m_tempUnits;
            m_deltaTempIndicator.Units = m_tempUnits;
            m_outsideTempIndicator.Units = m_tempUnits;
            // The channel's LastModified does not move on a unit change, so clearing the stamp is
            // what makes the next UpdateDisplay redraw the values in the new unit.
            m_lastUpdateTime = DateTime.MinValue;
        }
        /// <summary>
        /// Converts from the point's own unit, not an assumed one, so points stored in different
        /// units all land in m_tempUnits.
        /// </summary>
        private double GetDisplayTemp(ModbusDataPoint pt)
        {
            return UnitsTool.Convert(pt.AsDouble, pt.Units, m_tempUnits);
        }

        #endregion

        #endregion

        #region Construction

        public MemberForm_Monitor()
        {
            InitializeComponent();
        }

        #endregion

        #region Overrides

        protected override void OnDataChannelChanged()
        {
            base.OnDataChannelChanged();
            // Gives the buttons the same channel this control reads, so both show the same data.
            m_boilerButtons.DataChannel = DataChannel;
        }
        protected override void OnDisplayUnitsChanged(UnitsCategory category, Units units)
        {
            base.OnDisplayUnitsChanged(category, units);
            UpdateDisplayUnits();
        }
        protected override void OnDisplayUnitsListChanged()
        {
            base.OnDisplayUnitsListChanged();
            UpdateDisplayUnits();
        }
        protected override void OnMelveNixFormChanged()
        {
            base.OnMelveNixFormChanged();
            m_boilerButtons.SetMelveNixForm(MelveNixForm);
        }
        #endregion

        #region Public

        public void UpdateDisplay(Byte member)
        {
            MelveNixDataChannel dataChannel = DataChannel;
            if (dataChannel == null) return;
            // Skips the refresh when the member is the same and the channel has not changed since the last pass, so repeated
            // calls with no new data cost nothing. The stamp is local time, so it assumes
            // LastModified is too.
            if (member == m_lastMember && dataChannel.LastModified <= m_lastUpdateTime) return;
            m_lastMember = member;
            m_lastUpdateTime = DateTime.Now;
            // Status word 1 of the master boiler; header and outside sensor availability is taken
            // from it, matching the footnote that marks those readings as system values from the
            // master.
            Bits mstatus1 = new Bits(dataChannel[MelveNixDataPointInfoList.BoilerNStatus1(Boilers.Master)].AsUInt16);
            Bits status1 = new Bits(dataChannel[MelveNixDataPointInfoList.BoilerNStatus1(member)].AsUInt16);
            Bits status2 = new Bits(dataChannel[MelveNixDataPointInfoList.BoilerNStatus2(member)].AsUInt16);
            Bits status3 = new Bits(dataChannel[MelveNixDataPointInfoList.BoilerNStatus3(member)].AsUInt16);

            // While the member is in local override, setpoint and modulation are disabled and set
            // to NaN instead of showing the system values.
            bool localOverride = status2[BoilerStatus2Bit.LocalOverride];
            // Setpoint, modulation, header and outside temperatures are read by name rather than
            // per member; these are the indicators whose titles carry the footnote mark.
            double modulation = dataChannel["Modulation"].AsDouble;
            double setpoint = GetDisplayTemp(dataChannel["Setpoint"]);
            m_setpointIndicator.Enabled = !localOverride;
            m_setpointIndicator.Value = localOverride ? Double.NaN : setpoint;
            m_modulationIndicator.Enabled = !localOverride;
            m_modulationIndicator.Value = localOverride ? Double.NaN : modulation;

            double supply_temp = GetDisplayTemp(dataChannel[MelveNixDataPointInfoList.BoilerNSupplyTemp(member)]);
            double return_temp = GetDisplayTemp(dataChannel[MelveNixDataPointInfoList.BoilerNReturnTemp(member)]);
            // Taken after conversion, so both sides share one unit; e.g. supply 180 and return 160
            // give 20.
            double delta_temp = supply_temp - return_temp;

            m_headerTempIndicator.Value = GetDisplayTemp(dataChannel["HeaderTemp"]);
            m_supplyTempIndicator.Value = supply_temp;
            m_returnTempIndicator.Value = return_temp;
            m_deltaTempIndicator.Value = delta_temp;
            m_outsideTempIndicator.Value = GetDisplayTemp(dataChannel["OutsideTemp"]);
            m_headerTempIndicator.Enabled = !mstatus1[BoilerStatus1Bit.HeaderSensorNA];
            m_supplyTempIndicator.Enabled = !status1[BoilerStatus1Bit.SupplySensorNA];
            m_returnTempIndicator.Enabled = !status1[BoilerStatus1Bit.ReturnSensorNA];
            // The difference only means something when both the supply and return sensors are
            // present.
            m_deltaTempIndicator.Enabled = m_supplyTempIndicator.Enabled && m_returnTempIndicator.Enabled;
            m_outsideTempIndicator.Enabled = !mstatus1[BoilerStatus1Bit.OutsideAirSensorNA];
            m_runningLed.Value = status2.GetInteger(BoilerStatus2Bit.Running);
            m_localOverrideLed.Value = status2.GetInteger(BoilerStatus2Bit.LocalOverride);
            m_localPumpLed.Value = status2.GetInteger(BoilerStatus2Bit.LocalPump);
            m_alarmLed.Value = status2.GetInteger(BoilerStatus2Bit.Alarm);
            m_failureLed.Value = status2.GetInteger(BoilerStatus2Bit.Failed);
            m_systemPumpLed.Value = status1.GetInteger(BoilerStatus1Bit.SystemPump);
            m_damperLed.Value = status1.GetInteger(BoilerStatus1Bit.CombustAirDamper);
            m_softwareOperatorLed.Value = status1.GetInteger(BoilerStatus1Bit.SoftwareOperator);

            m_supplyTempIndicator.Enabled = !status1[BoilerStatus1Bit.SupplySensorNA];
            m_returnTempIndicator.Enabled = !status1[BoilerStatus1Bit.ReturnSensorNA];

            // Changes to the buttons are batched between this call and EndUpdate; the two calls
            // must stay paired.
            m_boilerButtons.BeginUpdate();

            // The bound is inclusive, so Boilers.Max + 1 buttons are refreshed. status1 and
            // status2 are reused here and lose the member's values, so every member-specific read
            // has to come before this loop.
            for (Byte bn = 0; bn <= Boilers.Max; ++bn)
            {
                status1.Value = dataChannel[MelveNixDataPointInfoList.BoilerNStatus1(bn)].AsUInt32;
                status2.Value = dataChannel[MelveNixDataPointInfoList.BoilerNStatus2(bn)].AsUInt32;
                BoilerButtons.BoilerButton button = m_boilerButtons[bn];
                button.Present = status1[BoilerStatus1Bit.Detected];
                // A button shows an error when either the alarm or the failed bit is set.
                button.Error = status2[BoilerStatus2Bit.Alarm] || status2[BoilerStatus2Bit.Failed];
                button.Running = status2[BoilerStatus2Bit.Running];
                button.LocalOverride = status2[BoilerStatus2Bit.LocalOverride];
                // Only the low 8 bits of status word 3 reach the button; the cast drops the high
                // byte when the context is unchecked.
                button.StageControlBits = (Byte)dataChannel[MelveNixDataPointInfoList.BoilerNStatus3(bn)].AsUInt16;
            }

            m_boilerButtons.EndUpdate();

        }



        #endregion

        #region Protected

        /// <summary>
        /// Disposes the designer's component container, if one was created, before the base control
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
