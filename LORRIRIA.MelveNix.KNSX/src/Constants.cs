/*
 * Collects the fixed minimum, maximum and default values for the controller's settings, along with
 * the numbering of the boilers and the form identifiers that mirror that numbering. Most range
 * groups use Values<T> to hold a matching triple in one object, while older settings spell out the
 * same three values as separate constants. Boilers numbers the master 0 and the members 1 to 15,
 * and turns an index into a display name. FormIDs copies each boiler index as an int and adds one
 * identifier for the control form, so reading FormIDs runs Boilers' static initialisation first,
 * which in turn reads MelveNixMember.MinMember.
 */
using System;

namespace LORRIRIA.MelveNix.KNSX
{
    internal static class Limits
    {
        /// <summary>
        /// Holds one range and its default as a triple whose fields are readonly and set once in
        /// the constructor, so a shared static instance can't be altered later. Being generic, the
        /// same shape serves byte, sbyte, ushort, Int16 and TimeSpan settings below.
        /// </summary>
        public class Values<T>
        {
            public readonly T Min;
            public readonly T Max;
            public readonly T Default;

            /// <summary>
            /// Stores the arguments exactly as given; nothing here checks that the default lies
            /// between the minimum and maximum.
            /// </summary>
            public Values( T minValue, T maxValue, T defaultValue )
            {
                Min = minValue;
                Max = maxValue;
                Default = defaultValue;
            }
        }

        public static readonly Values<byte> SystemSummerPumpJog = new Values<byte>( 0, 7, 7 );
        public static readonly Values<sbyte> LocalPumpDeltaTemp = new Values<sbyte>( 2, 50, 10 );
        public static readonly Values<ushort> FlowProveTime = new Values<ushort>( 10, 240, 10 );

        public const byte MinLeadBoiler = 0x01;
        public const byte MaxLeadBoiler = 0x10;
        public const byte DefaultLeadBoiler = 0x10;

        public const Int16 MinHeatBand = 2;
        public const Int16 MaxHeatBand = 50;
        public const Int16 DefaultHeatBand = 30;

        public const Int16 MinWaterSetpointF = 40;
        public const Int16 MaxWaterSetpointF = 220;
        public const Int16 MaxDhwWaterSetpointF = 200;
        public const Int16 MinSetpointF = 40;
        public const Int16 MaxSetpointF = 200;
        public const Int16 DefaultSetpointF = 160;
        public const UInt32 MinSetpointTimer = 0;
        /// <summary>
        /// 0xFFFF is the largest 16-bit value, 65535, even though the constant is a 32-bit unsigned
        /// type.
        /// </summary>
        public const UInt32 MaxSetpointTimer = 0xFFFF;

        public const byte MinSetpoint4maMappingF = 50;
        public const byte MaxSetpoint4maMappingF = 200;
        public const byte Default4maSetpointF = 50;
        public const byte MinSetpoint20maMappingF = 50;
        public const byte MaxSetpoint20maMappingF = 200;
        public const byte Default20maSetpointF = 200;

        public const double MinStartMaSetpoint = 3.708f;
        public const double MaxStartMaSetpoint = 5;
        public const double DefaultStartMaSetpoint = 4.11f;

        public const Int16 MinOperateLimitF = 45;
        public const Int16 MaxOperateLimitF = 220;
        public const Int16 DefaultOperateLimitF = 200;
        public const byte MinOperateLimitBandF = 1;
        public const byte MaxOperateLimitBandF = 50;
        public const byte DefaultOperateLimitBandF = 20;

        public const byte MinSystemPostPurgeTime = 1;
        public const byte MaxSystemPostPurgeTime = 60;
        public const byte DefaultSystemPostPurgeTime = 2;
        public const byte MinLocalPostPurgeTime = 1;
        /// <summary>
        /// 0x3C is 60, so the local post-purge time has the same ceiling as the system post-purge
        /// time above.
        /// </summary>
        public const byte MaxLocalPostPurgeTime = 0x3C;
        public const byte DefaultLocalPostPurgeTime = 2;

        public static class NightSetback
        {
            public static readonly Values<byte> Setback = new Values<byte>( 0, 50, 20 );
            public static readonly Values<byte> Day = new Values<byte>( 0, 11, 0 );
            public static readonly Values<byte> Hour = new Values<byte>( 0, 23, 0 );
            public static readonly Values<byte> Minute = new Values<byte>( 0, 59, 0 );
            public static readonly Values<byte> Enabled = new Values<byte>( 0, 1, 0 );
            /// <summary>
            /// Spans midnight through 23:59 with a default of midnight, the same window that the
            /// separate Hour (0 to 23) and Minute (0 to 59) triples describe.
            /// </summary>
            public static readonly Values<TimeSpan> Time = new Values<TimeSpan>( new TimeSpan( 0, 0, 0 ), new TimeSpan( 23, 59, 0 ), new TimeSpan( 0, 0, 0 ) );
        }

        public static class CADamper
        {
            public static readonly Values<byte> Type = new Values<byte>( 0, 1, 0 );
            /// <summary>
            /// Minimum, maximum and default are all 0, so the only value inside this range is 0.
            /// </summary>
            public static readonly Values<byte> Input = new Values<byte>( 0, 0, 0 );
            public static readonly Values<byte> Enabled = new Values<byte>( 0, 1, 0 );
            public static readonly Values<byte> ProofTime = new Values<byte>( 0, 240, 120 );
        }

        public static class FailSafe
        {
            public static readonly Values<byte> CommLost = new Values<byte>( 0, 1, 0 );
            public static readonly Values<byte> Sensor = new Values<byte>( 0, 4, 0 );
            public static readonly Values<Int16> SensorTemp = new Values<Int16>( 35, 200, 40 );
        }

        public static class DHW
        {
            public static readonly Values<Int16> Setpoint = new Values<Int16>( 40, 200, 160 );
            public static readonly Values<byte> Band = new Values<byte>( 1, 30, 5 );
            public static readonly Values<UInt16> PostPurge = new Values<UInt16>( 0, 600, 120 );    // Seconds
        }

        public static class Modular
        {
            public static readonly Values<UInt16> AddDelay = new Values<UInt16>( 0, 900, 600 );     // Seconds
            public static readonly Values<UInt16> ShedDelay = new Values<UInt16>( 0, 900, 120 );    // Seconds
            public static readonly Values<UInt16> ModulateDelay = new Values<UInt16>( 0, 3600, 10 );// Seconds
            public static readonly Values<byte> ModulateMax = new Values<byte>( 25, 100, 70 );
        }

        public static class AdaptiveModulation
        {
            /// <summary>
            /// Unlike the Modular delays, the default here is the bottom of the range.
            /// </summary>
            public static readonly Values<UInt16> ReleaseTime = new Values<UInt16>( 0, 600, 0 ); // 0 - 10 minutes, in seconds
        }

        public static class Clock
        {
            public const byte MinYear = 0;
            public const byte MaxYear = 99;
            public const byte MinMonth = 0;
            /// <summary>
            /// Months count from 0, so 0 to 11 covers the year, while days start at 1.
            /// </summary>
            public const byte MaxMonth = 11;
            public const byte MinDay = 1;
            public const byte MaxDay = 31;
            public const byte MinHour = 0;
            public const byte MaxHour = 23;
            public const byte MinMinute = 0;
            public const byte MaxMinute = 60;
            public const byte MinSecond = 0;
            public const byte MaxSecond = 60;
            /// <summary>
            /// Days of the week count from 1, giving seven values from 1 to 7.
            /// </summary>
            public const byte MinDayOfWeek = 1;
            public const byte MaxDayOfWeek = 7;
        }

        public static class Display
        {
            public const double MaxSensorTempF = 300;
            public const double MinSensorTempF = -50;
        }

        /// <summary>
        /// OAR constants with minimum and maximum values
        /// </summary>
        public static class OAR
        {
            /// <summary>
            /// Each high-air and low-air limit pairs an outdoor air temperature with a water
            /// temperature; the defaults pair 70 F air with 140 F water and 10 F air with 180 F
            /// water, so the colder default point gets the hotter water.
            /// </summary>
            public const Int16 MinSetpointF = 40;
            public const Int16 MaxSetpointF = 100;
            public const Int16 DefaultSetpointTempF = 68;
            public const Int16 MinHighAirTempF = 50;
            public const Int16 MaxHighAirTempF = 90;
            public const Int16 DefaultHighAirTempF = 70;
            public const Int16 MinWaterAtHighAirTempF = 60;
            public const Int16 MaxWaterAtHighAirTempF = 150;
            public const Int16 DefaultWaterAtHighAirTempF = 140;
            public const Int16 MinLowAirTempF = -35;
            public const Int16 MaxLowAirTempF = 40;
            public const Int16 DefaultLowAirTempF = 10;
            public const Int16 MinWaterAtLowAirTempF = 70;
            public const Int16 MaxWaterAtLowAirTempF = 220;
            public const Int16 DefaultWaterAtLowAirTempF = 180;
        }
    }


    internal static class Boilers
    {
        /// <summary>
        /// Read from MelveNixMember when the type initializes, which is why this is static readonly
        /// and not const. IsMember and Name depend on it.
        /// </summary>
        public static readonly byte MinMember = MelveNixMember.MinMember;
        /// <summary>
        /// Declared static readonly rather than const, so these indices can't serve as case labels
        /// in a switch statement or as other compile-time constants.
        /// </summary>
        public static readonly byte Master = 0;
        public static readonly byte Member01 = 1;
        public static readonly byte Member02 = 2;
        public static readonly byte Member03 = 3;
        public static readonly byte Member04 = 4;
        public static readonly byte Member05 = 5;
        public static readonly byte Member06 = 6;
        public static readonly byte Member07 = 7;
        public static readonly byte Member08 = 8;
        public static readonly byte Member09 = 9;
        public static readonly byte Member10 = 10;
        public static readonly byte Member11 = 11;
        public static readonly byte Member12 = 12;
        public static readonly byte Member13 = 13;
        public static readonly byte Member14 = 14;
        public static readonly byte Member15 = 15;

        /// <summary>
        /// Min and Max span the whole index range, master included, from 0 to 15; MaxMember has the
        /// same value of 15, written in hex.
        /// </summary>
        public const byte Min = 0;
        public const byte Max = 15;
        public const byte MaxMember = 0x0F;

        /// <summary>
        /// Hands the decision to MelveNixMember.IsMaster instead of comparing with the Master field
        /// defined here.
        /// </summary>
        public static bool IsMaster( byte member )
        {
            return MelveNixMember.IsMaster( member );
        }
        /// <summary>
        /// Both bounds are inclusive, so with the upper bound at 15 an index of 16 or more is never
        /// a member.
        /// </summary>
        public static bool IsMember( byte member )
        {
            return member >= Boilers.MinMember && member <= Boilers.MaxMember;
        }

        /// <summary>
        /// Master is tested before the member range, so index 0 always yields "Master" whatever
        /// MinMember holds. Inside MinMember to Max the shown number is the index plus one, padded
        /// to two digits: index 1 gives "Member 02" and index 15 gives "Member 16". Any other index
        /// gives an empty string rather than an exception.
        /// </summary>
        public static string Name( byte boiler )
        {
            if ( boiler == Boilers.Master )
            {
                return "Master";
            }
            else if ( boiler >= MinMember && boiler <= Max )
            {
                return string.Format( "Member {0:00}", boiler + 1 );
            }
            else
                return string.Empty;

        }
    }

    internal static class FormIDs
    {
        /// <summary>
        /// At -1 this lies outside the boiler index range of 0 to 15, so it can't collide with any
        /// boiler form identifier.
        /// </summary>
        public const int ControlForm = -1;
        /// <summary>
        /// Each of these widens the matching byte index in Boilers to int, so form identifiers and
        /// boiler indices stay numerically equal and one can be used as the other.
        /// </summary>
        public static readonly int Master = Boilers.Master;
        public static readonly int Member01 = Boilers.Member01;
        public static readonly int Member02 = Boilers.Member02;
        public static readonly int Member03 = Boilers.Member03;
        public static readonly int Member04 = Boilers.Member04;
        public static readonly int Member05 = Boilers.Member05;
        public static readonly int Member06 = Boilers.Member06;
        public static readonly int Member07 = Boilers.Member07;
        public static readonly int Member08 = Boilers.Member08;
        public static readonly int Member09 = Boilers.Member09;
        public static readonly int Member10 = Boilers.Member10;
        public static readonly int Member11 = Boilers.Member11;
        public static readonly int Member12 = Boilers.Member12;
        public static readonly int Member13 = Boilers.Member13;
        public static readonly int Member14 = Boilers.Member14;
        public static readonly int Member15 = Boilers.Member15;
    }
}
