namespace LORRIRIA
{
	/// <summary>
	/// This is a list of SI unit standard values without units and without acronyms.
	/// Please do not add new values unless they are part of the SI units standard list.
	/// </summary>
	[UnitsSystemAttribute(UnitsSystem.Metric | UnitsSystem.SI)]
	public enum SIUnitsPrefix
	{
		/// <summary>
		/// Each member's value is the base-10 exponent of its factor, so Kilo = 3 matches 1000.0
		/// and Micro = -6 matches 0.000001. None has an empty name and symbol and a factor of 1.
		/// Micro uses the plain letter "u" as its symbol.
		/// </summary>
		[SIUnitsPrefixInfo("yocto", "y", 1e-24)]
		Yocto = -24,

		[SIUnitsPrefixInfo("zepto", "z", 1e-21)]
		Zepto = -21,

		[SIUnitsPrefixInfo("atto", "a", 1e-18)]
		Atto = -18,

		[SIUnitsPrefixInfo("femto", "f", 0.000000000000001)]
		Femto = -15,

		[SIUnitsPrefixInfo("pico", "p", 0.000000000001)]
		Pico = -12,

		[SIUnitsPrefixInfo("nano", "n", 0.000000001)]
		Nano = -9,

		[SIUnitsPrefixInfo("micro", "u", 0.000001)]
		Micro = -6,

		[SIUnitsPrefixInfo("milli", "m", 0.001)]
		Milli = -3,

		[SIUnitsPrefixInfo("centi", "c", 0.01)]
		Centi = -2,

		[SIUnitsPrefixInfo("deci", "d", 0.1)]
		Deci = -1,

		[SIUnitsPrefixInfo("", "", 1.0)]
		None = 0,

		[SIUnitsPrefixInfo("deka", "da", 10.0)]
		Deka = 1,

		[SIUnitsPrefixInfo("hecto","h", 100.0)]
		Hecto = 2,

		[SIUnitsPrefixInfo("kilo", "k", 1000.0)]
		Kilo = 3,

		[SIUnitsPrefixInfo("mega", "M", 1000000.0)]
		Mega = 6,

		[SIUnitsPrefixInfo("giga", "G", 1000000000.00)]
		Giga = 9,

		[SIUnitsPrefixInfo("tera", "T", 1000000000000.0)]
		Tera = 12,

		[SIUnitsPrefixInfo("peta", "P", 1000000000000000.0)]
		Peta = 15,

		[SIUnitsPrefixInfo("exa", "E", 1000000000000000000.0)]
		Exa = 18,

		[SIUnitsPrefixInfo("zetta", "Z", 1000000000000000000000.0)]
		Zetta = 21,
	
		[SIUnitsPrefixInfo("yotta", "Y", 1000000000000000000000000.0)]
		Yotta = 24,
	}
}
