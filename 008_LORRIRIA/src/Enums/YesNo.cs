/*
 * Byte-sized answer where No is 0, the default, and Yes is 1.
 */
namespace LORRIRIA.Enums
{
	public enum YesNo : byte
	{
		No,
		Yes
	}
}
