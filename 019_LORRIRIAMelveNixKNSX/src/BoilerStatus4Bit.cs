using System.ComponentModel;


namespace LORRIRIA.MelveNix.KNSX
{
	/// <summary>
	/// Status Register 4 status message bit enumeration (the same bits as PELTARIA's BoilerStatus4Bit)
	/// </summary>
	internal enum BoilerStatus4Bit : byte
	{
		[Description("DHW Enabled")]
		DhwEnabled,

		[Description("Damper Prove")]
		DamperProve,

		[Description("Blowout Fault")]
		BlowoutFault,

		[Description("Blower Fault")]
		BlowerProve,

		[Description("Blocked Inlet")]
		BlockedInlet,

		[Description("Blocked FLue")]
		BlockedFlue,

		[Description("DHW Demand")]
		DhwDemand,

		[Description("Low Fire")]
		LowFire,

		[Description("DHW Fault")]
		DhwFault
	}
}
