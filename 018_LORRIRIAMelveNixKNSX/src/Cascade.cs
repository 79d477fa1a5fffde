using System;

namespace LORRIRIA.MelveNix.KNSX
{
	#region Limits

	/// <summary>
	/// Cascade limits and defaults.
	/// </summary>
	static class Limits
	{
		#region Settings

		/// <summary>
		/// The lead boiler default is the maximum, 16.
		/// </summary>
		public const byte MinLeadBoiler = 1, MaxLeadBoiler = 16, DefaultLeadBoiler = 16;
		public const Int16 MinHeatBand = 2, MaxHeatBand = 50, DefaultHeatBand = 30;

		#endregion

		#region Setpoints

		public const Int16
			MinWaterSetpointF = 40,
			MaxWaterSetpointF = 220,
			MaxDhwWaterSetpointF = 200;

		public const Int16
			MinSetpointF = 40,
			MaxSetpointF = 200,
			DefaultSetpointF = 160;

		/// <summary>
		/// The 0 to 65535 range fits in 16 bits even though the type is UInt32.
		/// </summary>
		public const UInt32
			MinSetpointTimer = 0,
			MaxSetpointTimer = 65535;

		public const byte
			MinSetpoint4maMappingF = 50,
			MaxSetpoint4maMappingF = 200,
			Default4maSetpointF = 50;

		public const byte
			MinSetpoint20maMappingF = 50,
			MaxSetpoint20maMappingF = 200,
			Default20maSetpointF = 200;

		/// <summary>
		/// These are double constants, but two are written as float literals, so they hold the
		/// float approximation widened to double rather than exactly 3.708 and 4.110.
		/// </summary>
		public const double
			MinStartMaSetpoint = 3.708f,
			MaxStartMaSetpoint = 5.000,
			DefaultStartMaSetpoint = 4.110f;

		public const Int16
			MinOperateLimitF = 45,
			MaxOperateLimitF = 220,
			DefaultOperateLimitF = 200;

		public const byte
			MinOperateLimitBandF = 1,
			MaxOperateLimitBandF = 50,
			DefaultOperateLimitBandF = 20;

		public const byte
			MinSystemPostPurgeTime = 1,
			MaxSystemPostPurgeTime = 60,
			DefaultSystemPostPurgeTime = 2;

		public const byte
			MinLocalPostPurgeTime = 1,
			MaxLocalPostPurgeTime = 60,
			DefaultLocalPostPurgeTime = 2;


		/// <summary>
		/// Values&lt;T&gt; gives min, max and default in that order; here a summer pump jog of 0 to
		/// 7 defaults to 7.
		/// </summary>
		public static readonly
			Values<byte>
			SystemSummerPumpJog = new Values<byte>(0, 7, 7);

		public static readonly
			Values<SByte>
			LocalPumpDeltaTemp = new Values<SByte>(2, 50, 10);

		/// <summary>
		/// Flow prove time runs from 10 to 240, and its default equals its minimum.
		/// </summary>
		public static readonly
			Values<UInt16>
			FlowProveTime = new Values<UInt16>(10, 240, 10);
		#endregion

		#region Schedules

		/// <summary>
		/// Values<byte> helper class.
		/// </summary>
		public class Values<T>
		{
			/// <summary>
			/// Minimum value.
			/// </summary>
			public readonly T Min;

			/// <summary>
			/// Maximum value.
			/// </summary>
			public readonly T Max;

			/// <summary>
			/// Default value.
			/// </summary>
			public readonly T Default;

			/// <summary>
			/// Create an instance of this class.
			/// </summary>
			/// <param name="minValue">Minimum value</param>
			/// <param name="maxValue">Maximum value</param>
			/// <param name="defaultValue">Default value</param>
			public Values(T minValue, T maxValue, T defaultValue)
			{
				Min = minValue;
				Max = maxValue;
				Default = defaultValue;
			}
		}

		#region NightSetback

		/// <summary>
		/// NightSetback limits defintion for Timclock items.
		/// </summary>
		public static class NightSetback
		{
			/// <summary>
			/// Limits for NightSetback.Setback.
			/// </summary>
			public static readonly Values<byte> Setback = new Values<byte>(0, 50, 20);

			/// <summary>
			/// Limits for NightSetback.Day.
			/// </summary>
			public static readonly Values<byte> Day = new Values<byte>(0, 11, 0);

			/// <summary>
			/// Limits for NightSetback.Hour.
			/// </summary>
			public static readonly Values<byte> Hour = new Values<byte>(0, 23, 0);

			/// <summary>
			/// Limits for NightSetback.Minute.
			/// </summary>
			public static readonly Values<byte> Minute = new Values<byte>(0, 59, 0);

			/// <summary>
			/// Limits for NightSetback.Enabled.
			/// </summary>
			public static readonly Values<byte> Enabled = new Values<byte>(0, 1, 0);

			/// <summary>
			/// Limits for NightSetback.Time.
			/// </summary>
			public static readonly Values<TimeSpan>
				Time = new Values<TimeSpan>(
					new TimeSpan(0, 0, 0),
					new TimeSpan(23, 59, 0),
					new TimeSpan(0, 0, 0));
		}

		#endregion

		#region CADamper

		public static class CADamper
		{
			/// <summary>
			/// 0 to 1 matches the two members of CADamperTypeItems, Linked and Independent.
			/// </summary>
			public static readonly Values<byte>
				Type = new Values<byte>(0, 1, 0);

			/// <summary>
			/// Min, max and default are all 0, so this input allows only its first choice.
			/// </summary>
			public static readonly Values<byte>
				Input = new Values<byte>(0, 0, 0);

			public static readonly Values<byte>
				Enabled = new Values<byte>(0, 1, 0);

			public static readonly Values<byte>
				ProofTime = new Values<byte>(0, 240, 120);
		}
		#endregion

		#region FailSafe

		public static class FailSafe
		{
			public static readonly Values<byte>
				CommLost = new Values<byte>(0, 1, 0);

			/// <summary>
			/// Sensor takes a value from 0 to 4.
			/// </summary>
			public static readonly Values<byte>
				Sensor = new Values<byte>(0, 4, 0);

			/// <summary>
			/// Fail-safe sensor temperature runs from 35 to 200 F with a default of 40.
			/// </summary>
			public static readonly Values<Int16>
				SensorTemp = new Values<Int16>(35, 200, 40);
		}

		#endregion

		#region DHW

		public static class DHW
		{
			public static readonly Values<Int16>
				Setpoint = new Values<Int16>(40, 200, 160);

			public static readonly Values<byte>
				Band = new Values<byte>(1, 30, 5);

			/// <summary>
			/// Post purge is a ushort, since its maximum of 600 does not fit in a byte.
			/// </summary>
			public static readonly Values<ushort>
				PostPurge = new Values<ushort>(0, 600, 120);
		}

		#endregion

		#region Modular

		public static class Modular
		{
			public static readonly Values<UInt16>
				AddDelay = new Values<UInt16>(0, 900, 600);

			public static readonly Values<UInt16>
				ShedDelay = new Values<UInt16>(0, 900, 120);

			/// <summary>
			/// A modulate delay of up to 3600 needs UInt16.
			/// </summary>
			public static readonly Values<UInt16>
				ModulateDelay = new Values<UInt16>(0, 3600, 10);

			/// <summary>
			/// Maximum modulation is limited to 25 through 100, with a default of 70.
			/// </summary>
			public static readonly Values<byte>
				ModulateMax = new Values<byte>(25, 100, 70);
		}

		#endregion

		#region AdaptiveModulation

		public static class AdaptiveModulation
		{
			public static readonly Values<UInt16>
				ReleaseTime = new Values<UInt16>(0, 600, 0);
		}

		#endregion

		#region Clock

		public static class Clock
		{
			/// <summary>
			/// Year 0 to 99 is a two-digit year and months run 0 to 11, while days run 1 to 31.
			/// </summary>
			public const byte MinYear = 0, MaxYear = 99;
			public const byte MinMonth = 0, MaxMonth = 11;
			public const byte MinDay = 1, MaxDay = 31;
			public const byte MinHour = 0, MaxHour = 23;
			/// <summary>
			/// Minute and second allow 60 as a maximum, one more than the 59 allowed in
			/// NightSetback.Minute.
			/// </summary>
			public const byte MinMinute = 0, MaxMinute = 60;
			public const byte MinSecond = 0, MaxSecond = 60;
			public const byte MinDayOfWeek = 1, MaxDayOfWeek = 7;
		}

		#endregion

		#region Display

		public static class Display
		{
			/// <summary>
			/// Maximum display sensor temperature in F.
			/// </summary>
			public const double MaxSensorTempF = 300.0;

			/// <summary>
			/// Minimum display sensor temperature in F.
			/// </summary>
			public const double MinSensorTempF = -50.0;
		}

		#endregion

		#region OAR

		/// <summary>
		/// These values match the ranges set on the outdoor air reset settings page; keep the two
		/// in step.
		/// </summary>
		public static class OAR
		{
			public const Int16
				MinSetpointF = 40,
				MaxSetpointF = 100,

				DefaultSetpointTempF = 68,
				MinHighAirTempF = 50,
				MaxHighAirTempF = 90,

				DefaultHighAirTempF = 70,
				MinWaterAtHighAirTempF = 60,
				MaxWaterAtHighAirTempF = 150,

				DefaultWaterAtHighAirTempF = 140,
				MinLowAirTempF = -35,
				MaxLowAirTempF = 40,

				DefaultLowAirTempF = 10,
				MinWaterAtLowAirTempF = 70,
				MaxWaterAtLowAirTempF = 220,

				DefaultWaterAtLowAirTempF = 180;
			
		}
		#endregion
		#endregion
	}
	#endregion

	#region Boilers

	/// <summary>
	/// Boiler enumerations and utilities.
	/// </summary>
	static class Boilers
	{
		/// <summary>
		/// Minimum boiler ID number.
		/// </summary>
		public const byte Min = 0;

		/// <summary>
		/// Maximum boiler ID number.
		/// </summary>
		public const byte Max = 15;

		/// <summary>
		/// Minimum member ID number.
		/// </summary>
		public static readonly byte MinMember = MelveNixMember.MinMember;

		/// <summary>
		/// Maximum member ID number.
		/// </summary>
		public const byte MaxMember = 15;

		/// <summary>
		/// ID of the master boiler.
		/// </summary>
		public static readonly byte Master = MelveNixMember.Master;

		public static readonly byte
			Member01 = MelveNixMember.Member01,
			Member02 = MelveNixMember.Member02,
			Member03 = MelveNixMember.Member03,
			Member04 = MelveNixMember.Member04,
			Member05 = MelveNixMember.Member05,
			Member06 = MelveNixMember.Member06,
			Member07 = MelveNixMember.Member07,
			Member08 = MelveNixMember.Member08,
			Member09 = MelveNixMember.Member09,
			Member10 = MelveNixMember.Member10,
			Member11 = MelveNixMember.Member11,
			Member12 = MelveNixMember.Member12,
			Member13 = MelveNixMember.Member13,
			Member14 = MelveNixMember.Member14,
			Member15 = MelveNixMember.Member15;

		/// <summary>
		/// Determines if the supplied value is the master boiler.
		/// </summary>
		/// <param name="member">Boiler member ID number</param>
		/// <returns>True for master</returns>
		public static bool IsMaster(byte member)
		{
			return MelveNixMember.IsMaster(member);
		}

		/// <summary>
		/// Determines if the supplied value is a valid boiler or member number.
		/// </summary>
		/// <param name="member">Boiler member ID number</param>
		/// <returns>True for member 1-15</returns>
		public static bool IsMember(byte member)
		{
			// MinMember comes from MelveNixMember, and this check does not test whether Master
			// falls in the same range.
			return member >= MinMember && member <= MaxMember;
		}

		/// <summary>
		/// Gets the name of a single boiler by it's index.
		/// </summary>
		/// <param name="boiler">Boiler ID number</param>
		/// <returns>The display name</returns>
		public static string Name(byte boiler)
		{
			// Master is tested first, so a Master ID in the member range is still named "Master".
			if (boiler == Master)
				return "Master";
			else if (MinMember <= boiler && boiler <= MaxMember)
				return String.Format("Member {0:00}", boiler + 1);
			else
				return String.Empty;
		}
	}
	#endregion

	#region FormIDs

	/// <summary>
	/// ControlForm is -1, so it can never be equal to a boiler ID taken from a byte.
	/// </summary>
	static class FormIDs
	{
		/// <summary>
		/// Control form ID number.
		/// </summary>
		public const int ControlForm = -1;

		/// <summary>
		/// Form IDs reuse the boiler IDs widened to int, so a boiler's form ID is its member
		/// number.
		/// </summary>
		public static readonly int
			Master = Boilers.Master,
			Member01 = Boilers.Member01,
			Member02 = Boilers.Member02,
			Member03 = Boilers.Member03,
			Member04 = Boilers.Member04,
			Member05 = Boilers.Member05,
			Member06 = Boilers.Member06,
			Member07 = Boilers.Member07,
			Member08 = Boilers.Member08,
			Member09 = Boilers.Member09,
			Member10 = Boilers.Member10,
			Member11 = Boilers.Member11,
			Member12 = Boilers.Member12,
			Member13 = Boilers.Member13,
			Member14 = Boilers.Member14,
			Member15 = Boilers.Member15;

	}
	#endregion
}
