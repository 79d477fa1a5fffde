/*
 * Shows the master boiler's live status on one page: setpoint, firing count, modulation, status
 * lights, two thermometers and a panel of boiler buttons. Base-class hooks pass the data channel
 * and owning form on to the buttons, and they recompute display units when the user's unit choice
 * or unit list changes. UpdateDisplay reads three packed status words and several named points
 * from the channel, converts temperatures, and writes every control. It redraws only when the
 * channel has changed since the last redraw, and m_lastUpdateTime is the state that gates this.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using LORRIRIA.MelveNix;

namespace LORRIRIA.MelveNix.PELTARIA
{
    /// <summary>
    /// Status page for the master boiler. It converts temperatures from each data point's own units
    /// into the user's chosen temperature units.
    /// </summary>
    internal class MasterForm_System : MelveNixFormUserControl
    {
        /// <summary>
        /// Local clock time of the last redraw; MinValue means nothing has been drawn yet, so the
        /// first update with a channel always goes through.
        /// </summary>
        DateTime m_lastUpdateTime = DateTime.MinValue;

        public MasterForm_System()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because it writes to the indicator and
            // thermometer controls created there.
            UpdateDisplayUnits();
        }

        protected override void OnDataChannelChanged()
        {
            base.OnDataChannelChanged();
            // Hands the same channel to the buttons so their UpdateData call at the end of
            // UpdateDisplay reads the data this page reads.
            m_boilerButtons.DataChannel = DataChannel;
        }

        protected override void OnDisplayUnitsChanged(UnitsCategory category, Units units)
        {
            base.OnDisplayUnitsChanged(category, units);
            UpdateDisplayUnits();
            // Clearing the timestamp makes the freshness check in UpdateDisplay pass even when the
            // channel has not changed, so the converted values are redrawn at once.
            m_lastUpdateTime = DateTime.MinValue;
            UpdateDisplay();
        }

        protected override void OnDisplayUnitsListChanged()
        {
            base.OnDisplayUnitsListChanged();
            UpdateDisplayUnits();
            m_lastUpdateTime = DateTime.MinValue;
            UpdateDisplay();
        }

        protected override void OnMelveNixFormChanged()
        {
            base.OnMelveNixFormChanged();
            // Keeps the buttons pointed at the current owning form whenever it changes.
            m_boilerButtons.SetMelveNixForm(MelveNixForm);
        }

        // --- Internal methods ---

        private double GetDisplayTemp(LORRIRIA.Modbus.ModbusDataPoint pt)
        {
            // Converts from the units carried by the point itself, so points stored in different
            // units still display consistently.
            return UnitsTool.Convert(pt.AsDouble, pt.Units, m_tempUnits);
        }

        // --- Display units ---

        private static class DesignUnits
        {
            /// <summary>
            /// Starting value and fallback for the temperature units, matching the Fahrenheit units
            /// the designer gives the setpoint indicator.
            /// </summary>
            public static LORRIRIA.Units Temperature = Units.DegreesFahrenheit;
        }

        private LORRIRIA.Units m_tempUnits = DesignUnits.Temperature;

        private void InitializeDisplayUnits()
        {
            m_tempUnits = DesignUnits.Temperature;
        }

        private void UpdateDisplayUnits()
        {
            // Resets to Fahrenheit first, so a null units list falls back to the design units
            // instead of keeping a stale choice.
            InitializeDisplayUnits();

            MelveNixUnitsList units = DisplayUnitsList;
            if (units != null)
            {
                // Only the temperature category is used; modulation keeps its designer units of
                // percent and the counts have none.
                m_tempUnits = units[UnitsCategory.Temperature];
            }
            
            // The thermometer scale spans -50 °F to 300 °F in any unit. For Celsius that is about
            // -45.6 to 148.9, which becomes -50 to 150 after rounding outward to tens.
            double minTemp = UnitsTool.Convert(Limits.Display.MinSensorTempF, Units.DegreesFahrenheit, m_tempUnits);
            double maxTemp = UnitsTool.Convert(Limits.Display.MaxSensorTempF, Units.DegreesFahrenheit, m_tempUnits);
            
            // Rounding the minimum down and the maximum up means the scale always contains the
            // whole converted range instead of clipping its ends.
            minTemp = MathTool.RoundDownToInterval(minTemp, 10);
            maxTemp = MathTool.RoundUpToInterval(maxTemp, 10);
            
            // Rounds to whole numbers so the scale ends stay integral after the interval rounding.
            minTemp = Math.Round(minTemp, 0);
            maxTemp = Math.Round(maxTemp, 0);

            // Must match the units GetDisplayTemp converts to, or the setpoint digits and their
            // unit label would disagree.
            m_setpointIndicator.Units = m_tempUnits;

            m_headerThermometer.Minimum = minTemp;
            m_headerThermometer.Maximum = maxTemp;
            m_headerThermometer.Units = m_tempUnits;

            m_outsideThermometer.Minimum = minTemp;
            m_outsideThermometer.Maximum = maxTemp;
            m_outsideThermometer.Units = m_tempUnits;
        }

        // --- Update display ---

        public void UpdateDisplay()
        {
            // With no channel the page keeps whatever it last showed and the timestamp is left
            // alone.
            MelveNixDataChannel dc = DataChannel;
            if (dc == null)
            {
                return;
            }

            // Redraws only when the channel changed after the last redraw, so repeated calls with
            // no new data do nothing.
            if (dc.LastModified <= m_lastUpdateTime)
            {
                return;
            }
            // Stores the local clock time, so the next comparison is against when this redraw
            // happened, not against the channel's timestamp.
            m_lastUpdateTime = DateTime.Now;

            // Each status register is read as a 16-bit word and wrapped so single flags can be
            // indexed: status1 holds sensor availability, status2 alarm, fault and member error,
            // and status3 heat demand.
            LORRIRIA.Bits status1 = new Bits(dc[MelveNixDataPointInfoList.BoilerNStatus1(Boilers.Master)].AsUInt16);
            LORRIRIA.Bits status2 = new Bits(dc[MelveNixDataPointInfoList.BoilerNStatus2(Boilers.Master)].AsUInt16);
            LORRIRIA.Bits status3 = new Bits(dc[MelveNixDataPointInfoList.BoilerNStatus3(Boilers.Master)].AsUInt16);

            // Heat demand
            bool heatDemand = status3[BoilerStatus3Bit.HeatDemand];
            // Demand shows if either the master's status bit or the HeatDemand point reports it.
            heatDemand |= dc["HeatDemand"].AsBoolean;
            
            // Outside air shutdown
            bool oaShutdownEnable = dc["OAREnable"].AsBoolean;
            // The setpoint and the outside temperature are read straight from their points,
            // unconverted, for the shutdown test below.
            double oaShutdownSetpoint = dc["OARSetpoint"].AsDouble;
            double outdoorAirTemp = dc["OutsideTemp"].AsDouble;
            // Both values are compared raw, in their point units, not display units. The light is
            // on only when the feature is enabled and the outside temperature is at or above the
            // setpoint.
            bool outdoorAirShutdown = (oaShutdownEnable && (outdoorAirTemp >= oaShutdownSetpoint));

            // Indicators
            m_setpointIndicator.Value = GetDisplayTemp(dc["Setpoint"]);
            // Firing count and modulation are shown as stored, with no unit conversion.
            m_boilersFiringIndicator.Value = dc["BoilersFiring"].AsDouble;
            m_modulationIndicator.Value = dc["Modulation"].AsDouble;

            // Leds
            m_heatDemandLed.SetValue(heatDemand);
            // These two lights take a bool, while the three below take the integer form of their
            // status bit.
            m_outdoorAirShutdownLed.SetValue(outdoorAirShutdown);
            m_masterAlarmLed.Value = status2.GetInteger(BoilerStatus2Bit.Alarm);
            m_masterFaultLed.Value = status2.GetInteger(BoilerStatus2Bit.Failed);
            m_memberErrorLed.Value = status2.GetInteger(BoilerStatus2Bit.MemberError);

            // Thermometers
            m_headerThermometer.Temperature = GetDisplayTemp(dc["HeaderTemp"]);
            // Greys out the thermometer when the status bit says its sensor is not available. The
            // reading is still written.
            m_headerThermometer.Enabled = !status1[BoilerStatus1Bit.HeaderSensorNA];
            // The same OutsideTemp point is converted for display here, though the shutdown test
            // above used its raw value.
            m_outsideThermometer.Temperature = GetDisplayTemp(dc["OutsideTemp"]);
            m_outsideThermometer.Enabled = !status1[BoilerStatus1Bit.OutsideAirSensorNA];

            // Buttons
            m_boilerButtons.UpdateData();
            // Read after UpdateData so the count reflects the data just loaded.
            m_boilersFoundIndicator.Value = m_boilerButtons.BoilersDetected;
        }

        /// <summary>
        /// Disposes the designer's component container before the base control tears down its
        /// children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_controlGroupBox = new LORRIRIA.Controls.GroupBox();
            this.m_heatDemandLabel = new System.Windows.Forms.Label();
            this.m_heatDemandLed = new LORRIRIA.Controls.Led();
            this.m_memberErrorLabel = new System.Windows.Forms.Label();
            this.m_memberErrorLed = new LORRIRIA.Controls.Led();
            this.m_masterFaultLabel = new System.Windows.Forms.Label();
            this.m_masterFaultLed = new LORRIRIA.Controls.Led();
            this.m_masterAlarmLabel = new System.Windows.Forms.Label();
            this.m_masterAlarmLed = new LORRIRIA.Controls.Led();
            this.m_boilersFiringIndicator = new LORRIRIA.MelveNix.PELTARIA.NumericLedIndicator();
            this.m_outdoorAirShutdownLabel = new System.Windows.Forms.Label();
            this.m_outdoorAirShutdownLed = new LORRIRIA.Controls.Led();
            this.m_modulationIndicator = new LORRIRIA.MelveNix.PELTARIA.NumericLedIndicator();
            this.m_boilersFoundIndicator = new LORRIRIA.MelveNix.PELTARIA.NumericLedIndicator();
            this.m_setpointIndicator = new LORRIRIA.MelveNix.PELTARIA.NumericLedIndicator();
            this.m_boilersGroupBox = new LORRIRIA.Controls.GroupBox();
            this.m_boilerButtons = new LORRIRIA.MelveNix.PELTARIA.BoilerButtons();
            this.m_tempsGroupBox = new LORRIRIA.Controls.GroupBox();
            this.m_outsideThermometer = new LORRIRIA.MelveNix.PELTARIA.Thermometer();
            this.m_headerThermometer = new LORRIRIA.MelveNix.PELTARIA.Thermometer();
            this.m_controlGroupBox.SuspendLayout();
            this.m_boilersGroupBox.SuspendLayout();
            this.m_tempsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_controlGroupBox
            // 
            this.m_controlGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.m_controlGroupBox.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
            this.m_controlGroupBox.BackGradientStartColor = System.Drawing.SystemColors.Control;
            this.m_controlGroupBox.BackGradientType = LORRIRIA.Controls.GradientType.DiagonalLeft;
            this.m_controlGroupBox.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_controlGroupBox.Controls.Add(this.m_heatDemandLabel);
            this.m_controlGroupBox.Controls.Add(this.m_heatDemandLed);
            this.m_controlGroupBox.Controls.Add(this.m_memberErrorLabel);
            this.m_controlGroupBox.Controls.Add(this.m_memberErrorLed);
            this.m_controlGroupBox.Controls.Add(this.m_masterFaultLabel);
            this.m_controlGroupBox.Controls.Add(this.m_masterFaultLed);
            this.m_controlGroupBox.Controls.Add(this.m_masterAlarmLabel);
            this.m_controlGroupBox.Controls.Add(this.m_masterAlarmLed);
            this.m_controlGroupBox.Controls.Add(this.m_boilersFiringIndicator);
            this.m_controlGroupBox.Controls.Add(this.m_outdoorAirShutdownLabel);
            this.m_controlGroupBox.Controls.Add(this.m_outdoorAirShutdownLed);
            this.m_controlGroupBox.Controls.Add(this.m_modulationIndicator);
            this.m_controlGroupBox.Controls.Add(this.m_boilersFoundIndicator);
            this.m_controlGroupBox.Controls.Add(this.m_setpointIndicator);
            this.m_controlGroupBox.CornerRadius = 10F;
            this.m_controlGroupBox.Location = new System.Drawing.Point(10, 11);
            this.m_controlGroupBox.Name = "m_controlGroupBox";
            this.m_controlGroupBox.ShadowColor = System.Drawing.SystemColors.ControlDark;
            this.m_controlGroupBox.Size = new System.Drawing.Size(445, 164);
            this.m_controlGroupBox.TabIndex = 0;
            this.m_controlGroupBox.Text = "System Control";
            this.m_controlGroupBox.TextBackColor = System.Drawing.Color.Transparent;
            // 
            // m_heatDemandLabel
            // 
            this.m_heatDemandLabel.AutoSize = true;
            this.m_heatDemandLabel.Location = new System.Drawing.Point(33, 121);
            this.m_heatDemandLabel.Name = "m_heatDemandLabel";
            this.m_heatDemandLabel.Size = new System.Drawing.Size(47, 26);
            this.m_heatDemandLabel.TabIndex = 5;
            this.m_heatDemandLabel.Text = "Heat\r\nDemand";
            this.m_heatDemandLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_heatDemandLed
            // 
            this.m_heatDemandLed.Color0 = System.Drawing.Color.Silver;
            this.m_heatDemandLed.Color1 = System.Drawing.Color.Lime;
            this.m_heatDemandLed.Location = new System.Drawing.Point(45, 93);
            this.m_heatDemandLed.MinimumSize = new System.Drawing.Size(16, 16);
            this.m_heatDemandLed.Name = "m_heatDemandLed";
            this.m_heatDemandLed.On = true;
            this.m_heatDemandLed.Size = new System.Drawing.Size(22, 22);
            this.m_heatDemandLed.TabIndex = 4;
            this.m_heatDemandLed.Text = "lorririaLed3";
            // 
            // m_memberErrorLabel
            // 
            this.m_memberErrorLabel.AutoSize = true;
            this.m_memberErrorLabel.Location = new System.Drawing.Point(350, 121);
            this.m_memberErrorLabel.Name = "m_memberErrorLabel";
            this.m_memberErrorLabel.Size = new System.Drawing.Size(61, 26);
            this.m_memberErrorLabel.TabIndex = 15;
            this.m_memberErrorLabel.Text = "Member\r\nAlarm/Fault";
            this.m_memberErrorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_memberErrorLed
            // 
            this.m_memberErrorLed.Color0 = System.Drawing.Color.Silver;
            this.m_memberErrorLed.Location = new System.Drawing.Point(369, 93);
            this.m_memberErrorLed.MinimumSize = new System.Drawing.Size(16, 16);
            this.m_memberErrorLed.Name = "m_memberErrorLed";
            this.m_memberErrorLed.On = true;
            this.m_memberErrorLed.Size = new System.Drawing.Size(22, 22);
            this.m_memberErrorLed.TabIndex = 14;
            this.m_memberErrorLed.Text = "lorririaLed3";
            // 
            // m_masterFaultLabel
            // 
            this.m_masterFaultLabel.AutoSize = true;
            this.m_masterFaultLabel.Location = new System.Drawing.Point(280, 121);
            this.m_masterFaultLabel.Name = "m_masterFaultLabel";
            this.m_masterFaultLabel.Size = new System.Drawing.Size(39, 26);
            this.m_masterFaultLabel.TabIndex = 13;
            this.m_masterFaultLabel.Text = "Master\r\nFault";
            this.m_masterFaultLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_masterFaultLed
            // 
            this.m_masterFaultLed.Color0 = System.Drawing.Color.Silver;
            this.m_masterFaultLed.Location = new System.Drawing.Point(288, 93);
            this.m_masterFaultLed.MinimumSize = new System.Drawing.Size(16, 16);
            this.m_masterFaultLed.Name = "m_masterFaultLed";
            this.m_masterFaultLed.On = true;
            this.m_masterFaultLed.Size = new System.Drawing.Size(22, 22);
            this.m_masterFaultLed.TabIndex = 12;
            this.m_masterFaultLed.Text = "lorririaLed3";
            // 
            // m_masterAlarmLabel
            // 
            this.m_masterAlarmLabel.AutoSize = true;
            this.m_masterAlarmLabel.Location = new System.Drawing.Point(199, 121);
            this.m_masterAlarmLabel.Name = "m_masterAlarmLabel";
            this.m_masterAlarmLabel.Size = new System.Drawing.Size(39, 26);
            this.m_masterAlarmLabel.TabIndex = 11;
            this.m_masterAlarmLabel.Text = "Master\r\nAlarm";
            this.m_masterAlarmLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_masterAlarmLed
            // 
            this.m_masterAlarmLed.Color0 = System.Drawing.Color.Silver;
            this.m_masterAlarmLed.Location = new System.Drawing.Point(207, 93);
            this.m_masterAlarmLed.MinimumSize = new System.Drawing.Size(16, 16);
            this.m_masterAlarmLed.Name = "m_masterAlarmLed";
            this.m_masterAlarmLed.On = true;
            this.m_masterAlarmLed.Size = new System.Drawing.Size(22, 22);
            this.m_masterAlarmLed.TabIndex = 10;
            this.m_masterAlarmLed.Text = "lorririaLed3";
            // 
            // m_boilersFiringIndicator
            // 
            this.m_boilersFiringIndicator.Digits = 3;
            this.m_boilersFiringIndicator.GuageIndent = new System.Windows.Forms.Padding(0);
            this.m_boilersFiringIndicator.Location = new System.Drawing.Point(229, 25);
            this.m_boilersFiringIndicator.Name = "m_boilersFiringIndicator";
            this.m_boilersFiringIndicator.OffString = "";
            this.m_boilersFiringIndicator.Size = new System.Drawing.Size(82, 60);
            this.m_boilersFiringIndicator.TabIndex = 2;
            this.m_boilersFiringIndicator.Title = "Boilers Firing";
            // 
            // m_outdoorAirShutdownLabel
            // 
            this.m_outdoorAirShutdownLabel.AutoSize = true;
            this.m_outdoorAirShutdownLabel.Location = new System.Drawing.Point(107, 121);
            this.m_outdoorAirShutdownLabel.Name = "m_outdoorAirShutdownLabel";
            this.m_outdoorAirShutdownLabel.Size = new System.Drawing.Size(60, 26);
            this.m_outdoorAirShutdownLabel.TabIndex = 9;
            this.m_outdoorAirShutdownLabel.Text = "Outdoor Air\r\nShutdown";
            this.m_outdoorAirShutdownLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_outdoorAirShutdownLed
            // 
            this.m_outdoorAirShutdownLed.Color0 = System.Drawing.Color.Silver;
            this.m_outdoorAirShutdownLed.Color1 = System.Drawing.Color.Lime;
            this.m_outdoorAirShutdownLed.Location = new System.Drawing.Point(126, 93);
            this.m_outdoorAirShutdownLed.MinimumSize = new System.Drawing.Size(16, 16);
            this.m_outdoorAirShutdownLed.Name = "m_outdoorAirShutdownLed";
            this.m_outdoorAirShutdownLed.On = true;
            this.m_outdoorAirShutdownLed.Size = new System.Drawing.Size(22, 22);
            this.m_outdoorAirShutdownLed.TabIndex = 8;
            this.m_outdoorAirShutdownLed.Text = "lorririaLed3";
            // 
            // m_modulationIndicator
            // 
            this.m_modulationIndicator.Digits = 3;
            this.m_modulationIndicator.GuageIndent = new System.Windows.Forms.Padding(0);
            this.m_modulationIndicator.Location = new System.Drawing.Point(332, 25);
            this.m_modulationIndicator.Name = "m_modulationIndicator";
            this.m_modulationIndicator.OffString = "";
            this.m_modulationIndicator.Size = new System.Drawing.Size(82, 60);
            this.m_modulationIndicator.TabIndex = 3;
            this.m_modulationIndicator.Title = "Modulation (%)";
            this.m_modulationIndicator.Units = LORRIRIA.Units.Percent;
            // 
            // m_boilersFoundIndicator
            // 
            this.m_boilersFoundIndicator.Digits = 3;
            this.m_boilersFoundIndicator.GuageIndent = new System.Windows.Forms.Padding(0);
            this.m_boilersFoundIndicator.Location = new System.Drawing.Point(126, 25);
            this.m_boilersFoundIndicator.Name = "m_boilersFoundIndicator";
            this.m_boilersFoundIndicator.OffString = "";
            this.m_boilersFoundIndicator.Size = new System.Drawing.Size(82, 60);
            this.m_boilersFoundIndicator.TabIndex = 1;
            this.m_boilersFoundIndicator.Title = "Boilers Found";
            // 
            // m_setpointIndicator
            // 
            this.m_setpointIndicator.Digits = 3;
            this.m_setpointIndicator.GuageIndent = new System.Windows.Forms.Padding(0);
            this.m_setpointIndicator.Location = new System.Drawing.Point(23, 25);
            this.m_setpointIndicator.Name = "m_setpointIndicator";
            this.m_setpointIndicator.OffString = "";
            this.m_setpointIndicator.Size = new System.Drawing.Size(82, 60);
            this.m_setpointIndicator.TabIndex = 0;
            this.m_setpointIndicator.Title = "Setpoint";
            this.m_setpointIndicator.Units = LORRIRIA.Units.DegreesFahrenheit;
            // 
            // m_boilersGroupBox
            // 
            this.m_boilersGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.m_boilersGroupBox.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
            this.m_boilersGroupBox.BackGradientStartColor = System.Drawing.SystemColors.Control;
            this.m_boilersGroupBox.BackGradientType = LORRIRIA.Controls.GradientType.DiagonalLeft;
            this.m_boilersGroupBox.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_boilersGroupBox.Controls.Add(this.m_boilerButtons);
            this.m_boilersGroupBox.CornerRadius = 10F;
            this.m_boilersGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_boilersGroupBox.Location = new System.Drawing.Point(9, 183);
            this.m_boilersGroupBox.Name = "m_boilersGroupBox";
            this.m_boilersGroupBox.ShadowColor = System.Drawing.SystemColors.ControlDark;
            this.m_boilersGroupBox.Size = new System.Drawing.Size(445, 244);
            this.m_boilersGroupBox.TabIndex = 1;
            this.m_boilersGroupBox.Text = "MelveNix Boilers";
            this.m_boilersGroupBox.TextBackColor = System.Drawing.Color.Transparent;
            // 
            // m_boilerButtons
            // 
            this.m_boilerButtons.ButtonSize = new System.Drawing.Size(70, 64);
            this.m_boilerButtons.DataChannel = null;
            this.m_boilerButtons.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_boilerButtons.Location = new System.Drawing.Point(8, 25);
            this.m_boilerButtons.Name = "m_boilerButtons";
            this.m_boilerButtons.Size = new System.Drawing.Size(423, 202);
            this.m_boilerButtons.TabIndex = 0;
            // 
            // m_tempsGroupBox
            // 
            this.m_tempsGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.m_tempsGroupBox.BackGradientEndColor = System.Drawing.Color.WhiteSmoke;
            this.m_tempsGroupBox.BackGradientStartColor = System.Drawing.SystemColors.Control;
            this.m_tempsGroupBox.BackGradientType = LORRIRIA.Controls.GradientType.DiagonalLeft;
            this.m_tempsGroupBox.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_tempsGroupBox.Controls.Add(this.m_outsideThermometer);
            this.m_tempsGroupBox.Controls.Add(this.m_headerThermometer);
            this.m_tempsGroupBox.CornerRadius = 10F;
            this.m_tempsGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tempsGroupBox.Location = new System.Drawing.Point(465, 11);
            this.m_tempsGroupBox.Name = "m_tempsGroupBox";
            this.m_tempsGroupBox.ShadowColor = System.Drawing.SystemColors.ControlDark;
            this.m_tempsGroupBox.Size = new System.Drawing.Size(205, 417);
            this.m_tempsGroupBox.TabIndex = 2;
            this.m_tempsGroupBox.Text = "Temperatures";
            this.m_tempsGroupBox.TextBackColor = System.Drawing.Color.Transparent;
            // 
            // m_outsideThermometer
            // 
            this.m_outsideThermometer.BackColor = System.Drawing.Color.Transparent;
            this.m_outsideThermometer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_outsideThermometer.Location = new System.Drawing.Point(103, 30);
            this.m_outsideThermometer.Name = "m_outsideThermometer";
            this.m_outsideThermometer.Size = new System.Drawing.Size(80, 365);
            this.m_outsideThermometer.TabIndex = 1;
            this.m_outsideThermometer.Title = "Outside";
            // 
            // m_headerThermometer
            // 
            this.m_headerThermometer.BackColor = System.Drawing.Color.Transparent;
            this.m_headerThermometer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_headerThermometer.Location = new System.Drawing.Point(16, 30);
            this.m_headerThermometer.Name = "m_headerThermometer";
            this.m_headerThermometer.Size = new System.Drawing.Size(80, 365);
            this.m_headerThermometer.TabIndex = 0;
            this.m_headerThermometer.Title = "Header";
            // 
            // MasterForm_System
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_controlGroupBox);
            this.Controls.Add(this.m_boilersGroupBox);
            this.Controls.Add(this.m_tempsGroupBox);
            this.Name = "MasterForm_System";
            this.m_controlGroupBox.ResumeLayout(false);
            this.m_controlGroupBox.PerformLayout();
            this.m_boilersGroupBox.ResumeLayout(false);
            this.m_tempsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Designer-created controls; they stay null until InitializeComponent runs, which is why
        /// UpdateDisplayUnits must follow it in the constructor.
        /// </summary>
        private LORRIRIA.Controls.GroupBox m_controlGroupBox;
        private Label m_heatDemandLabel;
        private LORRIRIA.Controls.Led m_heatDemandLed;
        private Label m_memberErrorLabel;
        private LORRIRIA.Controls.Led m_memberErrorLed;
        private Label m_masterFaultLabel;
        private LORRIRIA.Controls.Led m_masterFaultLed;
        private Label m_masterAlarmLabel;
        private LORRIRIA.Controls.Led m_masterAlarmLed;
        private NumericLedIndicator m_boilersFiringIndicator;
        private Label m_outdoorAirShutdownLabel;
        private LORRIRIA.Controls.Led m_outdoorAirShutdownLed;
        private NumericLedIndicator m_modulationIndicator;
        private NumericLedIndicator m_boilersFoundIndicator;
        private NumericLedIndicator m_setpointIndicator;
        private LORRIRIA.Controls.GroupBox m_boilersGroupBox;
        /// <summary>
        /// Shares this page's data channel and owning form, and supplies the detected-boiler count
        /// shown in m_boilersFoundIndicator after each UpdateData.
        /// </summary>
        private BoilerButtons m_boilerButtons;
        private LORRIRIA.Controls.GroupBox m_tempsGroupBox;
        /// <summary>
        /// Both thermometers share one scale, computed in UpdateDisplayUnits, and each is greyed
        /// out independently by its own sensor-not-available bit.
        /// </summary>
        private Thermometer m_outsideThermometer;
        private Thermometer m_headerThermometer;
    }
}
