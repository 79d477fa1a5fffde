/*
 * Names the status bits of a boiler by position and gives each one display text through a
 * Description attribute. Each value comes from list order, from PilotValve at 0 to Detected at 15,
 * so adding, removing or moving a member shifts every value after it.
 */
using LORRIRIA;

namespace LORRIRIA.MelveNix.KNSX
{
	/// <summary>
	/// Bits for device status 1 byte.
	/// </summary>
	/// <remarks>
	/// Bits are in numerical order - do not change order.
	/// </remarks>
	enum BoilerStatus1Bit : byte
	{
		[System.ComponentModel.Description("Pilot Valve")]
		PilotValve,
		
		[System.ComponentModel.Description("Blower")]
		Blower,
		
		[System.ComponentModel.Description("Ignition Alarm")]
		IgnitionAlarm,
		
		[System.ComponentModel.Description("Valve Alarm")]
		ValveAlarm,
		
		[System.ComponentModel.Description("High Limit")]
		HighLimit,
		
		[System.ComponentModel.Description("Air Prove")]
		AirProve,
		
		/// <summary>
		/// The display text differs from the member name, so text taken from the Description does
		/// not match the name used in code.
		/// </summary>
		[System.ComponentModel.Description("XS Contact Factory")]
		ExplosionSensor,
		
		[System.ComponentModel.Description("Software Operator")]
		SoftwareOperator,
		
		[System.ComponentModel.Description("Header Sensor Not Available")]
		HeaderSensorNA,
		
		[System.ComponentModel.Description("Supply Sensor Not Available")]
		SupplySensorNA,
		
		[System.ComponentModel.Description("Return Sensor Not Available")]
		ReturnSensorNA,
		
		[System.ComponentModel.Description("Outside Air Sensor Not Available")]
		OutsideAirSensorNA,
		
		[System.ComponentModel.Description("System Pump Running")]
		SystemPump,

		[System.ComponentModel.Description("Combust Air Damper")]
		CombustAirDamper,

		[System.ComponentModel.Description("Master Boiler")]
		Master,
		
		[System.ComponentModel.Description("Boiler Detected")]
		Detected,
	}
}
