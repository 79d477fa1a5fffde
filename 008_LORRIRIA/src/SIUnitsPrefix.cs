/*
 * Lists SI decimal prefixes whose numeric value is the power-of-ten exponent, for example Kilo is
 * 3 and Milli is -3. Each member's name, symbol and multiplier sit in an SIUnitsPrefixInfo
 * attribute, and the enum is tagged with the combined SI and Metric flags.
 */
namespace LORRIRIA
{
	[UnitsSystem( UnitsSystem.SI | UnitsSystem.Metric )]
	public enum SIUnitsPrefix
	{
		[ SIUnitsPrefixInfo( "yocto", "y", 1e-24 ) ]	Yocto	= -24,
		[ SIUnitsPrefixInfo( "zepto", "z", 1e-21 ) ]	Zepto	= -21,
		[ SIUnitsPrefixInfo( "atto", "a", 1e-18 ) ]		Atto	= -18,
		[ SIUnitsPrefixInfo( "femto", "f", 1e-15 ) ]	Femto	= -15,
		[ SIUnitsPrefixInfo( "pico", "p", 1e-12 ) ]		Pico	= -12,
		[ SIUnitsPrefixInfo( "nano", "n", 1e-9 ) ]		Nano	= -9,
		/// <summary>
		/// The symbol is the ASCII letter u, not the Greek mu.
		/// </summary>
		[ SIUnitsPrefixInfo( "micro", "u", 1e-6 ) ]		Micro	= -6,
		[ SIUnitsPrefixInfo( "milli", "m", 1e-3 ) ]		Milli	= -3,
		[ SIUnitsPrefixInfo( "centi", "c", 1e-2 ) ]		Centi	= -2,
		[ SIUnitsPrefixInfo( "deci", "d", 1e-1 ) ]		Deci	= -1,
		[ SIUnitsPrefixInfo( "", "", 1) ]				None	=  0,
		[ SIUnitsPrefixInfo( "deka", "da", 1e1 ) ]		Deka	=  1,
		[ SIUnitsPrefixInfo( "hecto", "h", 1e2 ) ]		Hecto	=  2,
		[ SIUnitsPrefixInfo( "kilo", "k", 1e3 ) ]		Kilo	=  3,
		[ SIUnitsPrefixInfo( "mega", "M", 1e6 ) ]		Mega	=  6,
		[ SIUnitsPrefixInfo( "giga", "G", 1e9 ) ]		Giga	=  9,
		[ SIUnitsPrefixInfo( "tera", "T", 1e12 ) ]		Tera	= 12,
		[ SIUnitsPrefixInfo( "peta", "P", 1e15 ) ]		Peta	= 15,
		[ SIUnitsPrefixInfo( "exa", "E", 1e18 ) ]		Exa		= 18,
		[ SIUnitsPrefixInfo( "zetta", "Z", 1e21 ) ]		Zetta	= 21,
		[ SIUnitsPrefixInfo( "yotta", "Y", 1e24 ) ]		Yotta	= 24
	}
}
