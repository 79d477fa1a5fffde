/*
 * Holds compile-time product identity constants: the product family and the web site, company and
 * name strings.
 */
using LORRIRIA.MelveNix;

namespace LORRIRIA.MelveNix.KNSX
{
	static class Product
	{
		public const MelveNixProductFamily ProductFamily	= MelveNixProductFamily.WallhungGasFiredBoilerChiller;

		public const string WebSite						= "http://www.boilermaker.example/";
		public const string Company						= "Example Heating Co";
		public const string Name						= "KN Series Boiler";
	}
}
