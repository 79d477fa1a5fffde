/*
 * Enumerates measurement units, numbering each block from its UnitsCategory value so that a unit's
 * number falls inside its category's range. Metric length starts at 900, US length at 950 and
 * temperature at 1400. Members without an explicit value continue by one, so Inches is 951 and
 * Kelvin is 1402. Each member carries UnitsText display strings, and measured units also carry a
 * UnitsInfo naming their system and category.
 */
namespace LORRIRIA
{
	public enum Units
	{
		[ UnitsText( "None" ) ]
		None,
		[ UnitsText( "Count", "", null, "" ) ]
		Count							= 1,
		[ UnitsText( "Percent", "percent", null, "%" ) ]
		Percent							= 2,
		[ UnitsInfo( UnitsSystem.Metric, UnitsCategory.Length ) ][ UnitsText( "Meters", "meter", "meters", "m" ) ]
		Meters						= (int)UnitsCategory.Length,
		[ UnitsInfo( UnitsSystem.Metric, UnitsCategory.Length ) ][ UnitsText( "Millimeters", "millimeter", "millimeters", "mm" ) ]
		Millimeters,
		[ UnitsInfo( UnitsSystem.Metric, UnitsCategory.Length ) ][ UnitsText( "Centimeters", "centimeter", "centimeters", "cm" ) ]
		Centimeters,
		[ UnitsInfo( UnitsSystem.Metric, UnitsCategory.Length ) ][ UnitsText( "Kilometers", "kilometer", "kilometers", "km" ) ]
		Kilometers,
		[ UnitsInfo( UnitsSystem.US, UnitsCategory.Length ) ][ UnitsText( "Mils", "mil", "mils", "mil" ) ]
		Mils						= (int)UnitsCategory.Length + 50,
		[ UnitsInfo( UnitsSystem.US, UnitsCategory.Length ) ][ UnitsText( "Inches", "inch", "inches", "in" ) ]
		Inches,
		[ UnitsInfo( UnitsSystem.US, UnitsCategory.Length ) ][ UnitsText( "Feet", "foot", "feet", "ft" ) ]
		Feet,
		[ UnitsInfo( UnitsSystem.US, UnitsCategory.Length ) ][ UnitsText( "Yards", "yard", "yards", "yd" ) ]
		Yards,
		[ UnitsInfo( UnitsSystem.US, UnitsCategory.Length ) ][ UnitsText( "Miles", "mile", "miles", "mi" ) ]
		Miles,
		[ UnitsInfo( UnitsSystem.Metric, UnitsCategory.Temperature ) ][ UnitsText( "Degrees Celcious", "degree Celcious", "degrees Celcious", "°C" ) ]
		DegreesCelcious				= (int)UnitsCategory.Temperature,
		[ UnitsInfo( UnitsSystem.US, UnitsCategory.Temperature ) ][ UnitsText( "Degrees Fahrenheit", "degree Fahrenheit", "degrees Fahrenheit", "°F" ) ]
		DegreesFahrenheit,
		[ UnitsInfo( UnitsSystem.SI, UnitsCategory.Temperature ) ][ UnitsText( "Kelvins", "Kelvin", "Kelvins", "K" ) ]
		Kelvin
	}
}
