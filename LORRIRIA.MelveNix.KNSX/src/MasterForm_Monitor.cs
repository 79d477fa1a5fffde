/*
 * Shows the master boiler's live readings: setpoint and modulation readouts, four thermometers and
 * status LEDs. UpdateDisplayUnits picks the temperature unit and rescales the thermometers.
 * UpdateDisplay then reads named points from DataChannel, converts temperatures to that unit and
 * decodes two status words into LED states and sensor availability. m_lastUpdateTime is shared
 * between them: UpdateDisplay skips work unless the channel changed since its last refresh, and
 * the units handlers reset it to force a redraw.
 */
using System;
using System.Text;
using System.Windows.Forms;

using LORRIRIA;
using LORRIRIA.Modbus;
using LORRIRIA.Controls;

namespace LORRIRIA.MelveNix.KNSX
{
    internal partial class MasterForm_Monitor : MelveNixFormUserControl
    {
        /// <summary>
        /// Default temperature unit, used at start and whenever no display units list is available.
        /// </summary>
        static class DesignUnits
        {
            public static Units Temperature = Units.DegreesFahrenheit;
        }


        /// <summary>
        /// DateTime.MinValue means no refresh has happened yet, so the next UpdateDisplay is not
        /// skipped unless LastModified is also MinValue.
        /// </summary>
        private DateTime m_lastUpdateTime = DateTime.MinValue;
        private Units m_tempUnits = DesignUnits.Temperature;

        public MasterForm_Monitor() : base()
        {
            InitializeComponent();
            // Must follow InitializeComponent because it sets properties on the controls created
            // there; no data is shown until UpdateDisplay is called.
            UpdateDisplayUnits();
        }

        private double GetDisplayTemp(ModbusDataPoint pt)
        {
            // Converts from the point's own units to the current display unit.
            return UnitsTool.Convert(pt.AsDouble, pt.Units, m_tempUnits);
        }
        private void InitializeDisplayUnits()
        {
            m_tempUnits = DesignUnits.Temperature;
        }
        private void UpdateDisplayUnits()
        {
            // Resetting first makes a missing list fall back to the default instead of keeping the
            // previous unit.
            InitializeDisplayUnits();
            MelveNixUnitsList dlist = DisplayUnitsList;
            if (dlist != null) m_tempUnits = dlist[UnitsCategory.Temperature];

            // The scale limits are defined in Fahrenheit, converted to the display unit, then
            // widened outward to the interval of 10 so every thermometer shares one range.
            double dmin_t = UnitsTool.Convert(Limits.Display.MinSensorTempF, Units.DegreesFahrenheit, m_tempUnits);
            double dmax_t = UnitsTool.Convert(Limits.Display.MaxSensorTempF, Units.DegreesFahrenheit, m_tempUnits);

            dmin_t = MathTool.RoundDownToInterval(dmin_t, 10);
            dmax_t = MathTool.RoundUpToInterval(dmax_t, 10);

            // Rounding to whole numbers strips any fractional residue left by the conversion and
            // interval rounding.
            dmin_t = Math.Round(dmin_t, 0);
            dmax_t = Math.Round(dmax_t, 0);

            string senunits;

            senunits = UnitsTool.GetAbbreviation(m_tempUnits);

            // Only the setpoint readout follows the temperature unit; modulation keeps its
            // designer-set percent unit.
            m_setpointIndicator.Units = m_tempUnits;

            m_headerThermometer.Minimum = dmin_t;
            m_headerThermometer.Maximum = dmax_t;
            m_headerThermometer.Units  = m_tempUnits;

            m_supplyThermometer.Minimum = dmin_t;
            m_supplyThermometer.Maximum = dmax_t;
            m_supplyThermometer.Units = m_tempUnits;


            m_returnThermometer.Minimum = dmin_t;
            m_returnThermometer.Maximum = dmax_t;
            m_returnThermometer.Units = m_tempUnits;

            m_outsideThermometer.Minimum = dmin_t;
            m_outsideThermometer.Maximum = dmax_t;
            m_outsideThermometer.Units = m_tempUnits;
        }
        //--------------------------------------------------------------------
        // Event Handlers
        //--------------------------------------------------------------------
        protected override void OnDisplayUnitsChanged(UnitsCategory category, Units units)
        {
            base.OnDisplayUnitsChanged(category, units);
            // Readings already on screen are reconverted at once, without waiting for new data.
            UpdateDisplayUnits();
            m_lastUpdateTime = DateTime.MinValue;
            UpdateDisplay();
        }
        protected override void OnDisplayUnitsListChanged()
        {
            base.OnDisplayUnitsListChanged();
            UpdateDisplayUnits();
            // LastModified has not changed, so without this reset UpdateDisplay would return early
            // and leave the old units on screen.
            m_lastUpdateTime = DateTime.MinValue;
            UpdateDisplay();
        }
        public void UpdateDisplay()
        {
            if (DataChannel == null) return;
            // m_lastUpdateTime is stamped with DateTime.Now, so a refresh happens only when the
            // channel was modified after the previous one.
            if (DataChannel.LastModified <= m_lastUpdateTime) return;

            m_lastUpdateTime = DateTime.Now;

            m_setpointIndicator.Value =  GetDisplayTemp(DataChannel["Setpoint"]);
            // Modulation is shown as its raw value with no unit conversion.
            m_modulationIndicator.Value = DataChannel["Modulation"].AsDouble;

            m_headerThermometer.Temperature = GetDisplayTemp(DataChannel["HeaderTemp"]);
            m_supplyThermometer.Temperature = GetDisplayTemp(DataChannel["SupplyTemp"]);
            m_returnThermometer.Temperature = GetDisplayTemp(DataChannel["ReturnTemp"]);
            m_outsideThermometer.Temperature = GetDisplayTemp(DataChannel["OutsideTemp"]);

            // Both master status words are read as 16-bit values and wrapped for per-bit access.
            Bits bits1 = new Bits(DataChannel[MelveNixDataPointInfoList.BoilerNStatus1(Boilers.Master)].AsUInt16);
            Bits bits2 = new Bits(DataChannel[MelveNixDataPointInfoList.BoilerNStatus2(Boilers.Master)].AsUInt16);

            // Running, local pump, alarm and failure come from the second status word; system
            // pump, damper and software operator come from the first.
            m_runningLed.Value = bits2.GetInteger((byte)BoilerStatus2Bit.Running);
            m_localPumpLed.Value = bits2.GetInteger((byte)BoilerStatus2Bit.LocalPump);
            m_alarmLed.Value = bits2.GetInteger((byte)BoilerStatus2Bit.Alarm);
            m_failureLed.Value = bits2.GetInteger((byte)BoilerStatus2Bit.Failed);
            m_systemPumpLed.Value = bits1.GetInteger((byte)BoilerStatus1Bit.SystemPump);
            m_damperLed.Value = bits1.GetInteger((byte)BoilerStatus1Bit.CombustAirDamper);
            m_softwareOperatorLed.Value = bits1.GetInteger((byte)BoilerStatus1Bit.SoftwareOperator);

            // A set sensor flag disables its thermometer, though its temperature was still
            // assigned above.
            m_headerThermometer.Enabled = !bits1[BoilerStatus1Bit.HeaderSensorNA];
            m_supplyThermometer.Enabled = !bits1[BoilerStatus1Bit.SupplySensorNA];
            m_returnThermometer.Enabled = !bits1[BoilerStatus1Bit.ReturnSensorNA];
            m_outsideThermometer.Enabled = !bits1[BoilerStatus1Bit.OutsideAirSensorNA];
        }
    }
}
