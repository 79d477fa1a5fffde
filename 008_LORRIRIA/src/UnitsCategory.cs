/*
 * Physical quantity groups spaced 100 apart, giving each category a numeric block that Units
 * members fall into; UnitsConverter attributes attach converter types to None, Length and
 * Temperature.
 */
namespace LORRIRIA
{
	public enum UnitsCategory
	{
		[ UnitsConverter( typeof(NoUnitsConverter) ) ]
		None,
		Acceleration		= 100,
		Angle				= 200,
		Area				= 300,
		Density				= 400,
		Energy				= 500,
		Force				= 600,
		Frequency			= 700,
		Heat				= 800,
		[ UnitsConverter( typeof(LengthUnitsConverter) ) ]
		Length				= 900,
		Light				= 1000,
		MassFlowRate		= 1100,
		Power				= 1200,
		Pressure			= 1300,
		[ UnitsConverter( typeof(TemperatureUnitsConverter) ) ]
		Temperature			= 1400,
		Time				= 1500,
		Torque				= 1600,
		Velocity			= 1700,
		Viscosity			= 1800,
		Volume				= 1900,
		VolumeFlowRate		= 2000,
		Weight				= 2100,
		Work				= 2200
	}
}
