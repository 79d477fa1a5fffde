/*
 * Calendar and clock units from Year down to Millisecond, numbered 0 to 6.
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
