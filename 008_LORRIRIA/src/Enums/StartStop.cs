/*
 * Byte-sized command pair where Stop is 0, the default, and Start is 1.
 */
namespace LORRIRIA.Enums
{
	public enum StartStop : byte
	{
		Stop,
		Start
	}
}
