/*
 * Names the bits of the second boiler status value by position and gives each one display text, in
 * the same list-order scheme as the first status enum. Counting starts at 1 here, so LocalOverride
 * is 1 and MainValve is 15.
 */
using LORRIRIA;

namespace LORRIRIA.MelveNix.KNSX
{
	/// <summary>
	/// Bit definition for BoilerStatus2.
	/// </summary>
	/// <remarks>
	/// Bits are in numerical order - do not change order.
	/// </remarks>
	enum BoilerStatus2Bit : byte
	{
		/// <summary>
		/// The explicit 1 leaves value 0 without a member, so Enum.ToString on a 0 value returns
		/// "0".
		/// </summary>
		[System.ComponentModel.Description("Local Override")]
		LocalOverride = 1,

		[System.ComponentModel.Description("Alarm")]
		Alarm,

		[System.ComponentModel.Description("Failure")]
		Failed,

		[System.ComponentModel.Description("Member Error")]
		MemberError,

		[System.ComponentModel.Description("Boiler Running")]
		Running,

		[System.ComponentModel.Description("Local Pump Running")]
		LocalPump,

		/// <summary>
		/// Previously Unused
		/// </summary>
		[System.ComponentModel.Description("Spare 3")]
		Spare3,

		/// <summary>
		/// Spare3 holds 7 just before this, so LWCO stays at 8; Spare4 likewise keeps GasProve at
		/// 10 and Operator at 12.
		/// </summary>
		[System.ComponentModel.Description("Low Water Cuttoff Interlock")]
		LWCO,

		[System.ComponentModel.Description("VFD Interlock")]
		VFD,

		[System.ComponentModel.Description("Gas Prove Interlock")]
		GasProve,

		/// <summary>
		/// Previously Unused
		/// </summary>
		[System.ComponentModel.Description("Spare 4")]
		Spare4,

		[System.ComponentModel.Description("Operator Interlock")]
		Operator,

		[System.ComponentModel.Description("Water Prove Interlock")]
		WaterProve,

		[System.ComponentModel.Description("UV Sensor Air Prove Interlock")]
		UvSensorAirProve,

		[System.ComponentModel.Description("Main Valve")]
		MainValve,
	}
}
