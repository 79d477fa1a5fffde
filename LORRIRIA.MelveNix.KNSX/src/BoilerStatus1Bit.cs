/*
 * Names the sixteen status register 1 entries, numbered implicitly 0 to 15 in declaration order on
 * a byte base, each with display text in its Description attribute.
 */
using System.ComponentModel;


namespace LORRIRIA.MelveNix.KNSX
{
	/// <summary>
	/// Status Register 1 status message bit enumeration
	/// </summary>
	internal enum BoilerStatus1Bit : byte
	{
		/// <summary>
		/// Numbering follows declaration order, so inserting or reordering a member renumbers every
		/// later one.
		/// </summary>
		[Description("Pilot Valve")]
		PilotValve,

		[Description("Blower")]
		Blower,

		[Description("Ignition Alarm")]
		IgnitionAlarm,

		[Description("Valve Alarm")]
		ValveAlarm,

		[Description("High Limit")]
		HighLimit,

		[Description("Air Prove")]
		AirProve,

		/// <summary>
		/// Display text need not match the member name: ExplosionSensor shows as XS Contact
		/// Factory.
		/// </summary>
		[Description("XS Contact Factory")]
		ExplosionSensor,

		[Description("Software Operator")]
		SoftwareOperator,

		[Description("Header Sensor Not Available")]
		HeaderSensorNA,

		[Description("Supply Sensor Not Available")]
		SupplySensorNA,

		[Description("Return Sensor Not Available")]
		ReturnSensorNA,

		[Description("Outside Air Sensor Not Available")]
		OutsideAirSensorNA,

		[Description("System Pump Running")]
		SystemPump,

		[Description("Combust Air Damper")]
		CombustAirDamper,

		[Description("Master Boiler")]
		Master,

		[Description("Boiler Detected")]
		Detected
	}
}
