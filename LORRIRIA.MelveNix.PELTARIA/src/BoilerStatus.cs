/*
 * Names the bits of four boiler status words and gives each a display label, and holds the numeric
 * bounds and defaults for setpoints, the clock, sensor display and outside-air reset. It also
 * holds two warning texts for networks whose members differ from the Master. Every label is
 * carried in a Description attribute, so code that reads the attribute shows that text, not the
 * member name. The enums and constants are independent; none depends on another except one OAR
 * bound, which reuses a private Limits value.
 */
using System;
using LORRIRIA.Modbus;
using System.ComponentModel;

namespace LORRIRIA.MelveNix.PELTARIA
{
    #region Enums
    /// <summary>
    /// Members run from 0 to 15, the sixteen positions of a 16-bit Modbus register. The byte base
    /// type is wide enough for these positions.
    /// </summary>
    internal enum BoilerStatus1Bit : byte
    {
        [Description("Pilot Valve")]
        PilotValve        = 0,
        [Description("Blower")]
        Blower            = 1,
        [Description("Ignition Alarm")]
        IgnitionAlarm     = 2,
        [Description("Valve Alarm")]
        ValveAlarm        = 3,
        [Description("High Limit")]
        HighLimit         = 4,
        [Description("Air Prove")]
        AirProve          = 5,
        /// <summary>
        /// Label and member name differ here, so text read from the attribute shows the label.
        /// </summary>
        [Description("XS Contact Factory")]
        ExplosionSensor   = 6,
        [Description("Software Operator")]
        SoftwareOperator  = 7,
        [Description("Header Sensor Not Available")]
        HeaderSensorNA     = 8,
        [Description("Supply Sensor Not Available")]
        SupplySensorNA    = 9,
        [Description("Return Sensor Not Available")]
        ReturnSensorNA    = 10,
        [Description("Outside Air Sensor Not Available")]
        OutsideAirSensorNA= 11,
        [Description("System Pump Running")]
        SystemPump        = 12,
        [Description("Combust Air Damper")]
        CombustAirDamper  = 13,
        [Description("Master Boiler")]
        Master            = 14,
        [Description("Boiler Detected")]
        Detected          = 15,
    }
    /// <summary>
    /// No member has value 0, so the numbering starts at 1 and ToString on 0 gives "0" rather than
    /// a name.
    /// </summary>
    internal enum BoilerStatus2Bit : byte
    {
        [Description("Local Override")]
        LocalOverride    = 1,
        [Description("Alarm")]
        Alarm            = 2,
        [Description("Failure")]
        Failed           = 3,
        [Description("Member Error")]
        MemberError      = 4,
        [Description("Boiler Running")]
        Running          = 5,
        [Description("Local Pump Running")]
        LocalPump        = 6,
        [Description("Spare 3")]
        Spare3           = 7,
        [Description("Low Water Cuttoff Interlock")]
        LWCO             = 8,
        [Description("VFD Interlock")]
        VFD              = 9,
        [Description("Gas Prove Interlock")]
        GasProve         = 10,
        [Description("Spare 4")]
        Spare4           = 11,
        [Description("Operator Interlock")]
        Operator         = 12,
        [Description("Water Prove Interlock")]
        WaterProve       = 13,
        [Description("UV Sensor Air Prove Interlock")]
        UvSensorAirProve = 14,
        [Description("Main Valve")]	
        MainValve        = 15,
    }
    /// <summary>
    /// Only positions 0 to 7 are named.
    /// </summary>
    internal enum BoilerStatus3Bit : byte
    {
        [Description("AA/High Fire")]
        AA       = 0,
        [Description("Heat Demand")]
        HeatDemand   = 1,
        [Description("Remote Enable")]
        RemoteEnable = 2,
        [Description("Outside Air Reset Override")]
        OAROverride  = 3,
        [Description("T1")]
        T1           = 4,
        [Description("T2")]
        T2           = 5,
        [Description("T3")]
        T3           = 6,
        [Description("T4")]
        T4           = 7,
    }
    /// <summary>
    /// Nine members, positions 0 to 8.
    /// </summary>
    internal enum BoilerStatus4Bit : byte
    {
        [Description("DHW Enabled")]
        DhwEnabled        = 0,
        [Description("Damper Prove")]
        DamperProve       = 1,
        [Description("Blowout Fault")]
        BlowoutFault      = 2,
        /// <summary>
        /// Member name and label differ; text read from the attribute shows "Blower Fault".
        /// </summary>
        [Description("Blower Fault")]
        BlowerProve       = 3,
        [Description("Blocked Inlet")]
        BlockedInlet      = 4,
        [Description("Blocked FLue")]
        BlockedFlue       = 5,
        [Description("DHW Demand")]
        DhwDemand         = 6,
        [Description("Low Fire")]
        LowFire           = 7,
        [Description("DHW Fault")]
        DhwFault          = 8,
    }

    /// <summary>
    /// Ranges pair a Min and a Max constant. Every default lies inside its range, for example
    /// DefaultSetpoint 160 between 40 and 220.
    /// </summary>
    internal static class Limits
    {
      
        /// <summary>
        /// Private, but the nested OAR class can read it, and OAR.MaxWaterAtLowAirTemp does.
        /// </summary>
        private const Int16 MaxWaterSetpoint = 220;
        public const Int16 MinSetpoint = 40;
        public const Int16 MaxSetpoint = 220;
        public const Int16 DefaultSetpoint = 160; //Default: 160 Deg F
        public const UInt32 MinSetpointTimer = 0;
        /// <summary>
        /// 65535 is the largest 16-bit unsigned value, although the type is UInt32.
        /// </summary>
        public const UInt32 MaxSetpointTimer = 65535;
        #region Clock Limits
        public static class Clock
        {
            /// <summary>
            /// A year from 0 to 99 holds only the last two digits.
            /// </summary>
            public const byte MinYear = 0;
            public const byte MaxYear = 99;
            public const byte MinMonth = 0;
            /// <summary>
            /// Months start at 0, so 0 to 11 covers the twelve months.
            /// </summary>
            public const byte MaxMonth = 11;
            public const byte MinDay = 1;
            public const byte MaxDay = 31;
            public const byte MinHour = 0;
            public const byte MaxHour = 23;
            public const byte MinMinute = 0;
            /// <summary>
            /// Minute and second bounds both end at 60 rather than 59.
            /// </summary>
            public const byte MaxMinute = 60;
            public const byte MinSecond = 0;
            public const byte MaxSecond = 60;
            /// <summary>
            /// Days of the week start at 1, giving seven values from 1 to 7.
            /// </summary>
            public const byte MinDayOfWeek = 1;
            public const byte MaxDayOfWeek = 7;
        }
        #endregion

        #region Display Units Limits
        public static class Display
        {
            /// <summary>
            /// Degrees Fahrenheit stored as double, spanning -50 to 300.
            /// </summary>
            public const double MaxSensorTempF = 300;
            public const double MinSensorTempF = -50;
        }
        #endregion

        #region OAR Limits
        /// <summary>
        /// Bounds for the two points that define outside-air reset, a high air temperature and a
        /// low air temperature, each with its water temperature. Default high air 70 gives water
        /// 140, and default low air 10 gives water 180.
        /// </summary>
        public static class OAR
        {
            public const Int16 MinSetpointTemp = 40;
            public const Int16 MaxSetpointTemp = 100;

            public const Int16 MinHighAirTemp = 50;
            public const Int16 MaxHighAirTemp = 90;
            public const Int16 DefaultHighAirTemp = 70;

            public const Int16 MinWaterAtHighAirTemp = 60;
            public const Int16 MaxWaterAtHighAirTemp = 150;
            public const Int16 DefaultWaterAtHighAirTemp = 140;

            public const Int16 MinLowAirTemp = -35;
            public const Int16 MaxLowAirTemp = 40;
            public const Int16 DefaultLowAirTemp = 10;

            public const Int16 MinWaterAtLowAirTemp = 70;
            /// <summary>
            /// Takes its value from the private outer constant, 220, the same value as MaxSetpoint.
            /// </summary>
            public const Int16 MaxWaterAtLowAirTemp = MaxWaterSetpoint;
            public const Int16 DefaultWaterAtLowAirTemp = 180;
            
            public const Int16 DefaultSetpointTemp = 68;
        }
        #endregion
    }

    /// <summary>
    /// Members have no explicit values, so MixedSystems is 0 and NoProductID is 1.
    /// </summary>
    internal enum WarningMessages
    {
        [Description("This module does not completely support mixed systems.  It is currently assumed that all devices (boilers) on the MelveNix network are of the same make and model.  Mixed members will be detected, but some or all of the data may be incorrectly displayed.")]
        MixedSystems,
        [Description("The selected member does not provide product identification. It will be assumed to be the same make and model as the Master.  Some or all of the data may be incorrectly displayed.")]
        NoProductID
    }
    #endregion
}
