/*
 * Defines byte-sized choice lists for settings controls, each numbered from 0 in list order.
 * Description text is given where the label differs from the member name. DHWFlags1Bits gives bit
 * positions for the DHW flags byte.
 */
using System.ComponentModel;

namespace LORRIRIA.MelveNix.KNSX.Settings
{
	enum CADamperTypeItems : byte
	{
		[Description("Linked/Common")]
		Linked,

		Independent,
	};

	enum CADamperInputItems : byte
	{
		[Description("J10B 1-2")]
		J10B_1and2,

		[Description("J12B 7-8")]
		J12B_7and8,
	};

	enum AlarmSilenceInputItems : byte
	{ 
		[Description("J10B Spare 2")]
		J10B_Spare2,
	};

	enum AdaptiveModulationWhenItems : byte
	{
		[Description("On Call")]
		OnCall,

		[Description("On Pilot")]
		OnPilot,
	};

	enum AdaptiveModulationModeItems : byte
	{
		[Description("Original (KN)")]
		KN,

		Adaptive,
	}

	#region Bit Enumerations

	#region DHWFlags1Bit

	/// <summary>
	/// Bit enumeration for "DHWFlags1".
	/// </summary>
	static class DHWFlags1Bits
	{
		/// <summary>
		/// Read as bit positions, Band = 3 corresponds to mask 1 &lt;&lt; 3 = 8.
		/// </summary>
		public const byte
			Enabled = 0,
			UseSensor = 1,
			SystemPumpPriority = 2,
			Band = 3;
	}
	#endregion

	#endregion
}
