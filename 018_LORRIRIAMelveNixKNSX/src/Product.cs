using LORRIRIA;
using LORRIRIA.MelveNix;

namespace LORRIRIA.MelveNix.KNSX
{
	/// <summary>
	/// Product identification.
	/// </summary>
	static class Product
	{
		#region Constants

		/// <summary>
		/// Product family ID.
		/// </summary>
		public const MelveNixProductFamily
			ProductFamily = MelveNixProductFamily.KNSX;

		/// <summary>
		/// These strings identify the product line in the module's user interface.
		/// </summary>
		public const string
			WebSite = "http://www.kn-boilers.example",
			Company = "Cybenor",
			Name = "KN Series";

		#endregion
	}
}
