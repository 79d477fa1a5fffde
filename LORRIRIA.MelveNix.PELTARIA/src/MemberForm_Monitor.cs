using System;
using System.Windows.Forms;

using LORRIRIA;
using LORRIRIA.Modbus;

namespace LORRIRIA.MelveNix.PELTARIA
{
  /// <summary />
  internal partial class MemberForm_Monitor : MelveNixFormUserControl
  {
    private DateTime m_lastUpdateTime = DateTime.MinValue;

    private byte m_lastMember;

    private Units m_tempUnits = DesignUnits.Temperature;

    /// <summary />
    public MemberForm_Monitor()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Units the designer laid the indicators out in; used whenever no display units list is set.
    /// </summary>
    private static class DesignUnits
    {
      public static Units Temperature = Units.DegreesFahrenheit;
    }

    private double GetDisplayTemp(ModbusDataPoint pt)
    {
      // Converts from the point's own units, so points stored in different units still show in one
      // scale.
      return UnitsTool.Convert(pt.AsDouble, pt.Units, m_tempUnits);
    }

    private void InitializeDisplayUnits()
    {
      m_tempUnits = DesignUnits.Temperature;
    }

    private void UpdateDisplayUnits()
    {
      // Reset to the design default first so that a null list falls back to Fahrenheit instead of
      // keeping the previous choice.
      InitializeDisplayUnits();
      var unitsList = DisplayUnitsList;
      if (unitsList != null)
      {
        // Only the temperature category is taken; modulation is not converted.
        m_tempUnits = unitsList[UnitsCategory.Temperature];
      }

      double minTemp = UnitsTool.Convert(Limits.Display.MinSensorTempF, Units.DegreesFahrenheit, m_tempUnits);
      double maxTemp = UnitsTool.Convert(Limits.Display.MaxSensorTempF, Units.DegreesFahrenheit, m_tempUnits);
      minTemp = MathTool.RoundDownToInterval(minTemp, 10.0);
      maxTemp = MathTool.RoundUpToInterval(maxTemp, 10.0);
      minTemp = Math.Round(minTemp, 0);
      maxTemp = Math.Round(maxTemp, 0);

      m_setpointIndicator.Units = m_tempUnits;
      m_headerTempIndicator.Units = m_tempUnits;
      m_supplyTempIndicator.Units = m_tempUnits;
      m_returnTempIndicator.Units = m_tempUnits;
      m_deltaTempIndicator.Units = m_tempUnits;
      m_outsideTempIndicator.Units = m_tempUnits;
      m_lastUpdateTime = DateTime.MinValue;
    }

    /// <summary>
    /// Updates the control using values in the currently associated data channel.
    /// </summary>
    /// <remarks>
    /// The system controller boiler is not shown.
    /// </remarks>
    public void UpdateDisplay(byte member)
    {
      // Without a channel nothing is cleared; the indicators keep their last values.
      var channel = DataChannel;
      if (channel == null) return;

      // only update when the channel data has changed since the last update
      if (channel.LastModified <= m_lastUpdateTime && member == m_lastMember) return;
      m_lastUpdateTime = DateTime.Now;
      m_lastMember = member;

      // unpack all bits from HMI - always do this, even when boiler is not present in system
      var master_status1_bits = new Bits(channel[MelveNixDataPointInfoList.BoilerNStatus1(Boilers.Master)].AsUInt16);
      // Header and outside sensor flags are read from the master's word, the other flags from this
      // member's.
      var boiler_status1_bits = new Bits(channel[MelveNixDataPointInfoList.BoilerNStatus1(member)].AsUInt16);
      var boiler_status2_bits = new Bits(channel[MelveNixDataPointInfoList.BoilerNStatus2(member)].AsUInt16);
      var boiler_status3_bits = new Bits(channel[MelveNixDataPointInfoList.BoilerNStatus3(member)].AsUInt16);

      // always get bits we need to set individual LEDs
      bool localOverride = boiler_status2_bits[BoilerStatus2Bit.LocalOverride];

      // always get values we need to set individual indicators
      var modLevel = channel["Modulation"].AsDouble;
      var setpoint = GetDisplayTemp(channel["Setpoint"]);

      // set values in units shown
      m_setpointIndicator.Enabled = !localOverride;
      // NaN is written under local override so the gauge cannot keep showing the last remote
      // setpoint.
      m_setpointIndicator.Value = localOverride ? double.NaN : setpoint;
      m_modulationIndicator.Enabled = !localOverride;
      m_modulationIndicator.Value = localOverride ? double.NaN : modLevel;

      // get values and calculate difference
      var supplyTemp = GetDisplayTemp(channel[MelveNixDataPointInfoList.BoilerNSupplyTemp(member)]);
      var returnTemp = GetDisplayTemp(channel[MelveNixDataPointInfoList.BoilerNReturnTemp(member)]);
      // Difference in display units; both operands were converted first, so no offset error arises
      // from a Celsius/Fahrenheit shift.
      double deltaTemp = supplyTemp - returnTemp;

      // set in units shown
      m_headerTempIndicator.Value = GetDisplayTemp(channel["HeaderTemp"]);
      m_supplyTempIndicator.Value = supplyTemp;
      m_returnTempIndicator.Value = returnTemp;
      m_deltaTempIndicator.Value = deltaTemp;
      m_outsideTempIndicator.Value = GetDisplayTemp(channel["OutsideTemp"]);

      // disable gauges when sensors are NA - don't test sensor outside range flags, as freezing outside (in Chicago, anyway) will become an error
      // master is part of the system - so if sensors are NA, they are NA for all members
      m_headerTempIndicator.Enabled = !master_status1_bits[BoilerStatus1Bit.HeaderSensorNA];
      m_supplyTempIndicator.Enabled = !boiler_status1_bits[BoilerStatus1Bit.SupplySensorNA];
      m_returnTempIndicator.Enabled = !boiler_status1_bits[BoilerStatus1Bit.ReturnSensorNA];
      // Delta is only meaningful when both of its sensors are available.
      m_deltaTempIndicator.Enabled = m_supplyTempIndicator.Enabled && m_returnTempIndicator.Enabled;
      m_outsideTempIndicator.Enabled = !master_status1_bits[BoilerStatus1Bit.OutsideAirSensorNA]; // master is part of the system - so if sensor is NA, it is NA for all members

      m_runningLed.Value = boiler_status2_bits.GetInteger(BoilerStatus2Bit.Running);
      m_localOverrideLed.Value = boiler_status2_bits.GetInteger(BoilerStatus2Bit.LocalOverride);
      m_localPumpLed.Value = boiler_status2_bits.GetInteger(BoilerStatus2Bit.LocalPump);
      m_alarmLed.Value = boiler_status2_bits.GetInteger(BoilerStatus2Bit.Alarm);
      m_failureLed.Value = boiler_status2_bits.GetInteger(BoilerStatus2Bit.Failed);

      m_damperLed.Value = boiler_status1_bits.GetInteger(BoilerStatus1Bit.CombustAirDamper);
      m_softwareOperatorLed.Value = boiler_status1_bits.GetInteger(BoilerStatus1Bit.SoftwareOperator);

      m_supplyTempIndicator.Enabled = !boiler_status1_bits[BoilerStatus1Bit.SupplySensorNA]; // this boiler present in this system?
      m_returnTempIndicator.Enabled = !boiler_status1_bits[BoilerStatus1Bit.ReturnSensorNA]; // this boiler present in this system?

      // Batch the button changes so the row is redrawn once after all 16 are set, not per
      // property.
      m_boilerButtons.BeginUpdate();
      // Covers all 16 button slots (0..15), whether or not a boiler is detected there, so stale
      // states from an earlier channel are overwritten.
      for (byte i = 0; i <= Boilers.Max; i++)
      {
        // The loop reuses the member's bit objects, so every member-specific read above must
        // happen before this point; after the loop they hold boiler 15's words.
        boiler_status1_bits.Value = (ulong)channel[MelveNixDataPointInfoList.BoilerNStatus1(i)].AsUInt32;
        boiler_status2_bits.Value = (ulong)channel[MelveNixDataPointInfoList.BoilerNStatus2(i)].AsUInt32;

        BoilerButtons.BoilerButton button = m_boilerButtons[i];

        // present?
        button.Present = boiler_status1_bits[BoilerStatus1Bit.Detected];
        // A button shows an error when either the alarm or the failed bit is set.
        button.Error = boiler_status2_bits[BoilerStatus2Bit.Alarm] || boiler_status2_bits[BoilerStatus2Bit.Failed];
        button.Running = boiler_status2_bits[BoilerStatus2Bit.Running];
        button.LocalOverride = boiler_status2_bits[BoilerStatus2Bit.LocalOverride];
        // Only the low byte of status word 3 is passed to the button.
        button.StageControlBits = (byte)channel[MelveNixDataPointInfoList.BoilerNStatus3(i)].AsUInt16;
      }
      m_boilerButtons.EndUpdate();
    }

    /// <exclude/>
    protected override void OnDataChannelChanged()
    {
      base.OnDataChannelChanged();
      // Buttons read the same channel as this panel, so it is handed on whenever it changes.
      m_boilerButtons.DataChannel = DataChannel;
    }

    /// <exclude/>
    protected override void OnDisplayUnitsChanged(UnitsCategory category, Units units)
    {
      base.OnDisplayUnitsChanged(category, units);
      // Any unit change rebuilds all temperature units from the list rather than applying just
      // this category.
      UpdateDisplayUnits();
    }

    /// <exclude/>
    protected override void OnDisplayUnitsListChanged()
    {
      base.OnDisplayUnitsListChanged();
      UpdateDisplayUnits();
    }

    /// <exclude/>
    protected override void OnMelveNixFormChanged()
    {
      base.OnMelveNixFormChanged();
      m_boilerButtons.SetMelveNixForm(MelveNixForm);
    }
  }
}
