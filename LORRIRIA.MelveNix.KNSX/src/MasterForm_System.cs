/*
 * Shows the master boiler's system status: setpoint, firing and modulation readouts, status LEDs,
 * header and outside thermometers, and a panel of boiler buttons. UpdateDisplay reads the data
 * channel, splits three master status words into bits and pushes the values to the controls. It
 * skips the refresh when the channel has not changed since the last one. Temperatures are
 * converted into m_tempUnits, which UpdateDisplayUnits takes from the display-units list, or from
 * the Fahrenheit design default when there is no list. A units change recomputes the units and
 * thermometer ranges, then clears the last-update time so the redraw that follows is not skipped.
 */
using System;
using System.Text;
using System.Windows.Forms;
using LORRIRIA.Modbus;
using LORRIRIA.Controls;

namespace LORRIRIA.MelveNix.KNSX
{
  partial class MasterForm_System : MelveNixFormUserControl
  {
    #region Private Data

    Units m_tempUnits = DesignUnits.Temperature;

    #endregion

    public MasterForm_System()
    {
      InitializeComponent();
      // This must run after InitializeComponent, because it sets properties on the indicator and
      // thermometers created there.
      UpdateDisplayUnits();
    }

    #region Private Methods

    private double GetDisplayTemp(ModbusDataPoint pt)
    {
      return UnitsTool.Convert(pt.AsDouble, pt.Units, m_tempUnits);
    }

    void InitializeDisplayUnits()
    {
      m_tempUnits = DesignUnits.Temperature;
    }

    void UpdateDisplayUnits()
    {
      // Resetting to the design default first means a null list gives Fahrenheit, not whatever
      // units were chosen before.
      InitializeDisplayUnits();
      MelveNixUnitsList units = DisplayUnitsList;
      if (units != null)
      {
        m_tempUnits = units[UnitsCategory.Temperature];
      }

      // The sensor limits are stored in Fahrenheit. They are converted to the display units,
      // widened to intervals of 10 and rounded to whole numbers, and both thermometers share this
      // range.
      double minTemp = UnitsTool.Convert(Limits.Display.MinSensorTempF, Units.DegreesFahrenheit, m_tempUnits);
      double maxTemp = UnitsTool.Convert(Limits.Display.MaxSensorTempF, Units.DegreesFahrenheit, m_tempUnits);
      minTemp = MathTool.RoundDownToInterval(minTemp, 10);
      maxTemp = MathTool.RoundUpToInterval(maxTemp, 10);
      minTemp = Math.Round(minTemp, 0);
      maxTemp = Math.Round(maxTemp, 0);

      m_setpointIndicator.Units = m_tempUnits;

      m_headerThermometer.Minimum = minTemp;
      m_headerThermometer.Maximum = maxTemp;
      m_headerThermometer.Units = m_tempUnits;

      m_outsideThermometer.Minimum = minTemp;
      m_outsideThermometer.Maximum = maxTemp;
      m_outsideThermometer.Units = m_tempUnits;
    }

    #endregion

    #region Protected Methods

    protected override void OnDataChannelChanged()
    {
      base.OnDataChannelChanged();
      m_boilerButtons.DataChannel = DataChannel;
    }

    protected override void OnDisplayUnitsChanged(UnitsCategory category, Units units)
    {
      base.OnDisplayUnitsChanged(category, units);

      UpdateDisplayUnits();
      // Setting MinValue makes the LastModified check in UpdateDisplay pass, so the new units are
      // drawn at once.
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
      m_boilerButtons.SetMelveNixForm(MelveNixForm);
    }

    #region Private Data

    DateTime m_lastUpdateTime = DateTime.MinValue;

    #endregion

    #endregion

    #region Public Methods

    public void UpdateDisplay()
    {
      MelveNixDataChannel dataChannel = DataChannel;
      if (dataChannel == null)
        return;

      // Stops the refresh when the channel has no change newer than the last refresh.
      if (dataChannel.LastModified <= m_lastUpdateTime)
        return;

      m_lastUpdateTime = DateTime.Now;

      byte boiler = Boilers.Master;
      Bits status1 = new Bits(dataChannel[MelveNixDataPointInfoList.BoilerNStatus1(boiler)].AsUInt16);
      Bits status2 = new Bits(dataChannel[MelveNixDataPointInfoList.BoilerNStatus2(boiler)].AsUInt16);
      Bits status3 = new Bits(dataChannel[MelveNixDataPointInfoList.BoilerNStatus3(boiler)].AsUInt16);

      bool heatDemand = status3[BoilerStatus3Bit.HeatDemand];
      // The LED lights if either the status bit or the HeatDemand point is set.
      heatDemand |= dataChannel["HeatDemand"].AsBoolean;
      bool oaresetEnabled = dataChannel["OAREnable"].AsBoolean;
      double oaresetSetpoint = dataChannel["OARSetpoint"].AsDouble;
      double outsideTemp = dataChannel["OutsideTemp"].AsDouble;
      // The comparison uses raw channel values, not display units. For example, with the reset
      // enabled and a setpoint of 70, an outside temperature of 72 lights the LED and 68 does not.
      bool outdoorAirShutdown = oaresetEnabled && (outsideTemp >= oaresetSetpoint);

      m_setpointIndicator.Value = GetDisplayTemp(dataChannel["Setpoint"]);
      m_boilersFiringIndicator.Value = dataChannel["BoilersFiring"].AsDouble;
      m_modulationIndicator.Value = dataChannel["Modulation"].AsDouble;

      m_heatDemandLed.SetValue(heatDemand);
      m_outdoorAirShutdownLed.SetValue(outdoorAirShutdown);
      m_systemPumpLed.Value = status1.GetInteger(BoilerStatus1Bit.SystemPump);
      m_masterAlarmLed.Value = status2.GetInteger(BoilerStatus2Bit.Alarm);
      m_masterFaultLed.Value = status2.GetInteger(BoilerStatus2Bit.Failed);
      m_memberErrorLed.Value = status2.GetInteger(BoilerStatus2Bit.MemberError);

      m_headerThermometer.Temperature = GetDisplayTemp(dataChannel["HeaderTemp"]);
      m_headerThermometer.Enabled = !status1[BoilerStatus1Bit.HeaderSensorNA];

      m_outsideThermometer.Temperature = GetDisplayTemp(dataChannel["OutsideTemp"]);
      m_outsideThermometer.Enabled = !status1[BoilerStatus1Bit.OutsideAirSensorNA];

      // The buttons are refreshed before BoilersDetected is read, so the found count comes from
      // this update.
      m_boilerButtons.UpdateData();
      m_boilersFoundIndicator.Value = m_boilerButtons.BoilersDetected;
    }
    #endregion
  }
}
