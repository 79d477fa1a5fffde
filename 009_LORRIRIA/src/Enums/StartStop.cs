/*
 * Byte enum with Stop as 0 and Start as 1.
 */
namespace LORRIRIA.Enums
{
	public enum StartStop : byte
	{
		Stop,
		Start
	}
}
