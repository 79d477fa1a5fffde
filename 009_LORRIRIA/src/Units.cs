/*
 * Enum of measurement units whose numeric values are built from UnitsCategory bases, so a unit's
 * category is its value rounded down to a hundred. Each member is tagged with a UnitsText
 * attribute and, apart from the uncategorised entries, a UnitsInfo attribute giving its system and
 * category. Metric members start at the category base and US members at base plus 50.
 */
namespace LORRIRIA
{
	public enum Units
	{
		/// <summary>
		/// No units at all.
		/// </summary>
		[UnitsText("None")]
		None = (int)UnitsCategory.None,
		
		/// <summary>
		/// A count of something (1 nut, 2 nuts, etc.)
		/// </summary>
		[UnitsText("Count", "", null, "")]
		Count = (int)UnitsCategory.None + 1,

		/// <summary>
		/// A percentage (1 percent, 42 percent, etc.)
		/// </summary>
		[UnitsText("Percent", "percent", null, "%")]
		Percent = (int)UnitsCategory.None + 2,

		#region Length

		/// <summary>
		/// Meters is 900, and offsets 1 to 3 give Millimeters 901, Centimeters 902 and Kilometers
		/// 903.
		/// </summary>
		[UnitsText("Meters", "meter", "meters", "m")]
		[UnitsInfo(UnitsSystem.Metric, UnitsCategory.Length)]
		Meters = (int)UnitsCategory.Length,

		[UnitsText("Millimeters", "millimeter", "millimeters", "mm")]
		[UnitsInfo(UnitsSystem.Metric, UnitsCategory.Length)]
		Millimeters = (int)UnitsCategory.Length + 1,

		[UnitsText("Centimeters", "centimeter", "centimeters", "cm")]
		[UnitsInfo(UnitsSystem.Metric, UnitsCategory.Length)]
		Centimeters = (int)UnitsCategory.Length + 2,

		[UnitsText("Kilometers", "kilometer", "kilometers", "km")]
		[UnitsInfo(UnitsSystem.Metric, UnitsCategory.Length)]
		Kilometers = (int)UnitsCategory.Length + 3,

		/// <summary>
		/// US length units start at offset 50, so Mils is 950 and Miles is 954, which leaves 904 to
		/// 949 free for more metric entries.
		/// </summary>
		[UnitsText("Mils", "mil", "mils", "mil")]
		[UnitsInfo(UnitsSystem.US, UnitsCategory.Length)]
		Mils = (int)UnitsCategory.Length + 50,

		[UnitsText("Inches", "inch", "inches", "in")]
		[UnitsInfo(UnitsSystem.US, UnitsCategory.Length)]
		Inches = (int)UnitsCategory.Length + 51,

		[UnitsText("Feet", "foot", "feet", "ft")]
		[UnitsInfo(UnitsSystem.US, UnitsCategory.Length)]
		Feet = (int)UnitsCategory.Length + 52,

		[UnitsText("Yards", "yard", "yards", "yd")]
		[UnitsInfo(UnitsSystem.US, UnitsCategory.Length)]
		Yards = (int)UnitsCategory.Length + 53,

		[UnitsText("Miles", "mile", "miles", "mi")]
		[UnitsInfo(UnitsSystem.US, UnitsCategory.Length)]
		Miles = (int)UnitsCategory.Length + 54,
		#endregion Length

		#region Temperature

		/// <summary>
		/// The temperature base is 1400: DegreesCelcious is 1400, DegreesFahrenheit 1401 and Kelvin
		/// 1402, and Kelvin is tagged with the SI system rather than Metric.
		/// </summary>
		[UnitsText("Degrees Celcious", "degree Celcious", "degrees Celcious", "\x00b0C")]
		[UnitsInfo(UnitsSystem.Metric, UnitsCategory.Temperature)]
		DegreesCelcious = (int)UnitsCategory.Temperature,

		[UnitsText("Degrees Fahrenheit","degree Fahrenheit","degrees Fahrenheit","\x00b0F")]
		[UnitsInfo(UnitsSystem.US, UnitsCategory.Temperature)]
		DegreesFahrenheit = (int)UnitsCategory.Temperature + 1,

		[UnitsText("Kelvins", "Kelvin", "Kelvins", "K")]
		[UnitsInfo(UnitsSystem.SI, UnitsCategory.Temperature)]
		Kelvin = (int)UnitsCategory.Temperature + 2
		#endregion Temperature
	}
}
