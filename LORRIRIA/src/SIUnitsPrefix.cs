namespace LORRIRIA {
	/// <summary>
	/// <para>
	/// This enum member encapsulates the SI units system (standard metric) <see href="http://en.wikipedia.org/wiki/SI"/>.
	/// SI units factor values go from yocto (10 to the minus twenty-four) to
	/// yotta (10 to the twenty-four).
	/// </para>
	/// </summary>
	/// <remarks>
	/// This enum was designed to support easy conversion from a small number to a large number. You determine the factor
	/// needed by subtracting the your from the desired.
	/// Example, to convert from centimeters (.01) to meters (1) subtract -2 (centi) from 0 (none) to get 2. 
	/// Then use 2 to convert from one to the other 
	/// (centimeters / 10 to the 2 power = meters).
	/// </remarks>
	[UnitsSystem( LORRIRIA.UnitsSystem.Metric | LORRIRIA.UnitsSystem.SI )]
	public enum SIUnitsPrefix: int {

		/// <summary>
		/// Yocto: 1e-24
		/// </summary>
		[SIUnitsPrefixInfo( "yocto", "y", 0.000000000000000000000001 )]
		Yocto 	= -24,
		
		/// <summary>
		/// Zepto: 1e-21
		/// </summary>
		[SIUnitsPrefixInfo( "zepto", "z", 0.000000000000000000001 )]
		Zepto 	= -21,
		
		/// <summary>
		/// Atto: 1e-18
		/// </summary>
		[SIUnitsPrefixInfo( "atto", "a", 0.000000000000000001 )]
		Atto	= -18,
		
		/// <summary>
		/// Femto: 1e-15
		/// </summary>
		[SIUnitsPrefixInfo( "femto", "f", 0.000000000000001 )]
		Femto	= -15,
		
		/// <summary>
		/// Pico: 1e-12
		/// </summary>
		[SIUnitsPrefixInfo( "pico", "p", 0.000000000001 )]
		Pico	= -12,
		
		/// <summary>
		/// Nano: 1e-9
		/// </summary>
		[SIUnitsPrefixInfo( "nano", "n", 0.000000001 )]
		Nano	= -9,
		
		/// <summary>
		/// Micro: 1e-6
		/// </summary>
		[SIUnitsPrefixInfo( "micro", "u", 0.000001 )]
		Micro	= -6,
		
		/// <summary>
		/// Milli: .001
		/// </summary>
		[SIUnitsPrefixInfo( "milli", "m", 0.001 )]
		Milli	= -3,
		
		/// <summary>
		/// Centi: .01
		/// </summary>
		[SIUnitsPrefixInfo( "centi", "c", 0.01 )]
		Centi 	= -2,
		
		/// <summary>
		/// Deci: .1
		/// </summary>
		[SIUnitsPrefixInfo( "deci", "d", 0.1 )]
		Deci 	= -1,

		/// <summary>
		/// None
		/// <para>
		/// 1
		/// </para>
		/// </summary>
		[SIUnitsPrefixInfo( "", "", 1 )]
		None 	= 0,
		
		/// <summary>
		/// Deka: 10.
		/// </summary>
		[SIUnitsPrefixInfo( "deka", "da", 10 )]
		Deka 	= 1,

		/// <summary>
		/// Hecto: 100.
		/// </summary>
		[SIUnitsPrefixInfo( "hecto", "h", 100 )]
		Hecto 	= 2,

		/// <summary>
		/// Kilo: 1000.
		/// </summary>
		[SIUnitsPrefixInfo( "kilo", "k", 1000 )]
		Kilo	= 3,
		
		/// <summary>
		/// Mega: 1e6
		/// </summary>
		[SIUnitsPrefixInfo( "mega", "M", 1000000 )]
		Mega	= 6,

		/// <summary>
		/// Giga: 1e9
		/// </summary>
		[SIUnitsPrefixInfo( "giga", "G", 1000000000 )]
		Giga	= 9,

		/// <summary>
		/// Tera: 1e12
		/// </summary>
		[SIUnitsPrefixInfo( "tera", "T", 1000000000000 )]
		Tera	= 12,

		/// <summary>
		/// Peta: 1e15
		/// </summary>
		[SIUnitsPrefixInfo( "peta", "P", 1000000000000000 )]
		Peta	= 15,

		/// <summary>
		/// Exa: 1e18
		/// </summary>
		[SIUnitsPrefixInfo( "exa", "E", 1000000000000000000 )]
		Exa		= 18,

		/// <summary>
		/// Zetta: 1e21
		/// </summary>
		[SIUnitsPrefixInfo( "zetta", "Z", 1e21 )]
		Zetta	= 21,

		/// <summary>
		/// Yotta: 1e24
		/// </summary>
		[SIUnitsPrefixInfo( "yotta", "Y", 1e24 )]
		Yotta	= 24
	}
}
