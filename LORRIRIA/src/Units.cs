namespace LORRIRIA
{
	/// <summary>
	/// Provides enumeration of physical units of measurement in support of
	/// length conversions.
	/// </summary>
	public enum Units
	{
		/// <summary>
		/// No units provided.
		/// </summary>
		[UnitsText( "None" )]
		None = 0,

		/// <summary>
		/// Count, no units provided.
		/// </summary>
		[UnitsText( "Count", "", null, "" )]
		Count,

		/// <summary>
		/// Percent.
		/// <para><example>
		/// A percent unit.
		/// <code>
		/// //creates a new units object
		/// Units unit = Units.Percent;
		/// </code>
		/// </example></para>
		/// </summary>
		[UnitsText( "Percent", "percent", null, "%" )]
		Percent,

		//
		// Metric Section
		//

		/// <summary>
		/// Meters.
		/// </summary>
		[UnitsInfo(UnitsSystem.Metric, UnitsCategory.Length )]
		[UnitsText( "Meters", "meter", "meters",  "m" )]
		Meters = 900,

		/// <summary>
		/// Millimeters.
		/// </summary>
		[UnitsInfo( UnitsSystem.Metric, UnitsCategory.Length )]
		[UnitsText( "Millimeters", "millimeter", "millimeters",  "mm" )]
		Millimeters,

		/// <summary>
		/// Centimeters.
		/// </summary>
		[UnitsText( "Centimeters", "centimeter", "centimeters",  "cm" )]
		[UnitsInfo( UnitsSystem.Metric, UnitsCategory.Length )]
		Centimeters,

		/// <summary>
		/// Kilometers.
		/// </summary>
		[UnitsInfo( UnitsSystem.Metric, UnitsCategory.Length )]
		[UnitsText( "Kilometers", "kilometer", "kilometers", "km" )]
		Kilometers,
		
		//
		// US Section
		//

		/// <summary>
		/// Mils.
		/// </summary>
		[UnitsText( "Mils", "mil", "mils", "mil" )]
		[UnitsInfo( UnitsSystem.US, UnitsCategory.Length )]
		Mils = 950,

		/// <summary>
		/// Inches.
		/// </summary>
		[UnitsText( "Inches", "inch", "inches", "in" )]
		[UnitsInfo( UnitsSystem.US, UnitsCategory.Length )]
		Inches,

		/// <summary>
		/// Feet.
		/// </summary>
		[UnitsText( "Feet", "foot", "feet", "ft" )]
		[UnitsInfo( UnitsSystem.US, UnitsCategory.Length )]
		Feet,

		/// <summary>
		/// Yards.
		/// </summary>
		[UnitsInfo( UnitsSystem.US, UnitsCategory.Length )]
		[UnitsText( "Yards", "yard", "yards", "yd" )]
		Yards,

		/// <summary>
		/// Miles.
		/// </summary>
		[UnitsText( "Miles", "mile", "miles", "mi" )]
		[UnitsInfo( UnitsSystem.US, UnitsCategory.Length )]
		Miles,

		/// <summary>
		/// Inches Water Gauge.
		/// </summary>
		[UnitsInfo( UnitsSystem.US, UnitsCategory.Pressure )]
		[UnitsText( "Inches Water Gauge", "inch water gauge", "inches water gauge", "in wg" )]
		InchesWaterGauge = 1310,

		//
		// Temperature
		//

		/// <summary>
		/// Temperature: Degrees Celcious.
		/// </summary>
		[UnitsText( "Degrees Celcious", "degree Celcious", "degrees Celcious", "°C" )]
		[UnitsInfo( UnitsSystem.Metric, UnitsCategory.Temperature )]
		DegreesCelcious = 1400,

		/// <summary>
		/// Temperature: Degrees Fahrenheit.
		/// </summary>
		[UnitsText( "Degrees Fahrenheit", "degree Fahrenheit", "degrees Fahrenheit", "°F" )]
		[UnitsInfo( UnitsSystem.US, UnitsCategory.Temperature )]
		DegreesFahrenheit,

		/// <summary>
		/// Temperature: Kelvin.
		/// </summary>
		[UnitsInfo( UnitsSystem.SI, UnitsCategory.Temperature )]
		[UnitsText( "Kelvins", "Kelvin", "Kelvins", "K" )]
		Kelvin,
	};

	/// <summary>
	/// Determines the types of units systems.
	/// </summary>
	[System.Flags]
	public enum UnitsSystem : uint
	{
		/// <summary>
		/// No units system. 
		/// <para><remarks>Usually a compound unit.</remarks></para>
		/// </summary>
		None = 0x00,

		/// <summary>
		/// United States.
		/// </summary>
		US = 0x01,

		/// <summary>
		/// Metric.
		/// </summary>
		Metric = 0x02,

		/// <summary>
		/// International System of Units.
		/// </summary>
		SI = 0x04
	};

	/// <summary>
	/// Determines the units for measuring category.
	/// </summary>
	public enum UnitsCategory
	{
		/// <summary>
		/// No dimension.
		/// </summary>
		[UnitsConverterAttribute(typeof(NoUnitsConverter))]
		None = 0,

		/// <summary>
		/// Acceleration.
		/// </summary>
		Acceleration = 100,

		/// <summary>
		/// Angle.
		/// </summary>
		Angle = 200,

		/// <summary>
		/// Area.
		/// </summary>
		Area = 300,

		/// <summary>
		/// Density.
		/// </summary>
		Density = 400,

		/// <summary>
		/// Energy.
		/// </summary>
		Energy = 500,
		
		/// <summary>
		/// Force.
		/// </summary>
		Force = 600,
		
		/// <summary>
		/// Frequency.
		/// </summary>
		Frequency = 700,

		/// <summary>
		/// Heat transfer.
		/// </summary>
		Heat = 800,

		/// <summary>
		/// Length.
		/// </summary>
		[UnitsConverterAttribute(typeof(LengthUnitsConverter))]
		Length = 900,

		/// <summary>
		/// Light.
		/// </summary>
		Light = 1000,
		
		/// <summary>
		/// Mass flow rate.
		/// </summary>
		MassFlowRate = 1100,
		
		/// <summary>
		/// Power.
		/// </summary>
		Power = 1200,
		
		/// <summary>
		/// Pressure.
		/// </summary>
		Pressure = 1300,

		/// <summary>
		/// Temperature.
		/// </summary>
		[UnitsConverterAttribute(typeof(TemperatureUnitsConverter))]
		Temperature = 1400,

		/// <summary>
		/// Time.
		/// </summary>
		Time = 1500,
		
		/// <summary>
		/// Torque.
		/// </summary>
		Torque = 1600,
		
		/// <summary>
		/// Velocity.
		/// </summary>
		Velocity = 1700,
		
		/// <summary>
		/// Viscosity.
		/// </summary>
		Viscosity = 1800,
		
		/// <summary>
		/// Volume.
		/// </summary>
		Volume = 1900,

		/// <summary>
		/// Volume flow rate.
		/// </summary>
		VolumeFlowRate = 2000,

		/// <summary>
		/// Weight.
		/// </summary>
		Weight = 2100,

		/// <summary>
		/// Work.
		/// </summary>
		Work = 2200,
	}
}
