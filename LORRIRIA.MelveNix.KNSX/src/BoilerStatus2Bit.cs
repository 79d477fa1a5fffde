/*
 * Names the sixteen status register 2 entries, numbered implicitly 0 to 15 in declaration order on
 * a byte base, with display text in Description attributes.
 */
using System.ComponentModel;


namespace LORRIRIA.MelveNix.KNSX
{
	/// <summary>
	/// Status Register 2 status message bit enumeration
	/// </summary>
	internal enum BoilerStatus2Bit : byte
	{
		[Description("Disabled (waiting)")]
		Disabled,

		[Description("Local Override")]
		LocalOverride,

		[Description("Alarm")]
		Alarm,

		[Description("Failure")]
		Failed,

		[Description("Member Error")]
		MemberError,

		[Description("Boiler Running")]
		Running,

		[Description("Local Pump Running")]
		LocalPump,

		/// <summary>
		/// Spare3 and Spare4 take values 7 and 11, which keeps each later member at its position.
		/// </summary>
		[Description("Spare 3")]
		Spare3,

		[Description("Low Water Cuttoff Interlock")]
		LWCO,

		[Description("VFD Interlock")]
		VFD,

		[Description("Gas Prove Interlock")]
		GasProve,

		[Description("Spare 4")]
		Spare4,

		[Description("Operator Interlock")]
		Operator,

		[Description("Water Prove Interlock")]
		WaterProve,

		[Description("UV Sensor Air Prove Interlock")]
		UvSensorAirProve,

		[Description("Main Valve")]
		MainValve
	}
}
