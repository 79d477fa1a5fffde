using LORRIRIA;

namespace LORRIRIA.MelveNix.KNSX
{
	/// <summary>
	/// Bits for device status 3 byte.
	/// </summary>
	/// <remarks>
	/// Bits are in numerical order - do not change order.
	/// </remarks>
	enum BoilerStatus3Bit : byte
	{
		/// <summary>
		/// Ordinals 0 to 7 fill one byte; each is a bit position in the status 3 value.
		/// </summary>
		[System.ComponentModel.Description("AA/High Fire")]
		AA,

		[System.ComponentModel.Description("Heat Demand")]
		HeatDemand,

		[System.ComponentModel.Description("Remote Enable")]
		RemoteEnable,

		[System.ComponentModel.Description("Outside Air Reset Override")]
		OAROverride,

		[System.ComponentModel.Description("T1")]
		T1,

		[System.ComponentModel.Description("T2")]
		T2,

		[System.ComponentModel.Description("T3")]
		T3,

		[System.ComponentModel.Description("T4")]
		T4
	}
}
