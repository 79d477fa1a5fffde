/*
 * Byte enum with Off as 0 and On as 1.
 */
namespace LORRIRIA.Enums
{
	public enum OnOff : byte
	{
		Off,
		On
	}
}
