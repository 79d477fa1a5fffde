namespace LORRIRIA
{
	/// <summary>
	/// This enum is a list of Unit categories.  Each category can have up to 100 units defined.
	/// The minimum difference between categories is 100, so the maximum number of items that can be defined
	/// within a category is 100.
	/// For Example:
	/// 
	/// Units.Meters = 900
	/// Units.Millimeters = 901
	/// Units.DegreesCelcious = 1400
	/// Units.DegreesFahrenheit = 1401
	/// 
	/// If you need to enumerate all values defined in a category, use this example code:
	/// 
	/// for(UnitsCategory value = UnitsCategory.Length; value < UnitsCategory.Length + 100; value++)
	/// {
	///		//Do something with value
	///		//This code enumerates all Length unit values defined.
	/// }
	/// 
	/// </summary>
	public enum UnitsCategory
	{
		/// <summary>
		/// Units take their values from these bases, so changing a base renumbers every unit in
		/// that category, along with any value stored as a number. Only None, Length and
		/// Temperature carry a converter, matching the categories that have units defined.
		/// </summary>
		[UnitsConverter(typeof(NoUnitsConverter))]
		None = 0,
		Acceleration = 100,
		Angle = 200,
		Area = 300,
		Density = 400,
		Energy = 500,
		Force = 600,
		Frequency = 700,
		Heat = 800,
		[UnitsConverter(typeof(LengthUnitsConverter))]
		Length = 900,
		Light = 1000,
		MassFlowRate = 1100,
		Power = 1200,
		Pressure = 1300,
		[UnitsConverter(typeof(TemperatureUnitsConverter))]
		Temperature = 1400,
		Time = 1500,
		Torque = 1600,
		Velocity = 1700,
		Viscosity = 1800,
		Volume = 1900,
		VolumeFlowRate = 2000,
		Weight = 2100,
		Work = 2200
	}
}
