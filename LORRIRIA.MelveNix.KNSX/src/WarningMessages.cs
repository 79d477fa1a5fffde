using System.Collections.Generic;
using System.ComponentModel;

namespace LORRIRIA.MelveNix.KNSX
{
	/// <summary>
	/// List of the warning messages that this module might send to the front-end.
	/// </summary>
	enum WarningMessages
	{	
		/// <summary>
		/// Description text is what the front-end shows. It is shown when devices on the network
		/// differ, because decoding assumes one make and model.
		/// </summary>
		[Description("This module does not completely support mixed systems.  It is currently assumed that all devices (boilers) on the MelveNix network are of the same make and model.  Mixed members will be detected, but some or all of the data may be incorrectly displayed.")]
		MixedSystems,

		/// <summary>
		/// Used when a member gives no identity, in which case it is decoded as if it matched the
		/// Master.
		/// </summary>
		[Description("The selected member does not provide product identification. It will be assumed to be the same make and model as the Master.  Some or all of the data may be incorrectly displayed.")]
		NoProductID
	}
}
