/*
 * Byte-sized switch where Off is 0, so a default value reads Off.
 */
namespace LORRIRIA.Enums
{
	public enum OnOff : byte
	{
		Off,
		On
	}
}
