/*
 * Lists system-level warnings, each carrying its full user-facing message in a Description
 * attribute. By list order MixedSystems is 0 and NoProductID is 1.
 */
using System.ComponentModel;
using LORRIRIA;
using LORRIRIA.MelveNix;

namespace LORRIRIA.MelveNix.KNSX
{
	#region WarningMessages

	/// <summary>
	/// System level warnings.
	/// </summary>
	enum WarningMessages 
	{
		[System.ComponentModel.Description("This module does not completely support mixed systems.  It is currently assumed that all devices (boilers) on the MelveNix network are of the same make and model.  Mixed members will be detected, but some or all of the data may be incorrectly displayed.")]
		MixedSystems,

		[System.ComponentModel.Description("The selected member does not provide product identification. It will be assumed to be the same make and model as the Master.  Some or all of the data may be incorrectly displayed.")]
		NoProductID
	}
	#endregion
}
