/*
 * Names the eight status register 3 entries, numbered implicitly 0 to 7 in declaration order on a
 * byte base, with Description display text.
 */
using System.ComponentModel;


namespace LORRIRIA.MelveNix.KNSX
{
	/// <summary>
	/// Status Register 3 status message bit enumeration
	/// </summary>
	internal enum BoilerStatus3Bit : byte
	{
		[Description("AA/High Fire")]
		AA,

		[Description("Heat Demand")]
		HeatDemand,

		[Description("Remote Enable")]
		RemoteEnable,

		[Description("Outside Air Reset Override")]
		OAROverride,

		[Description("T1")]
		T1,

		[Description("T2")]
		T2,

		[Description("T3")]
		T3,

		[Description("T4")]
		T4
	}
}
