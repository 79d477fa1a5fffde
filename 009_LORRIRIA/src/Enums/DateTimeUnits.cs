/*
 * Byte enum of calendar and clock units, Year through Millisecond.
 */
namespace LORRIRIA.Enums
{
	public enum DateTimeUnits : byte
	{
		Year,
		Month,
		Day,
		Hour,
		Minute,
		Second,
		Millisecond
	}
}
