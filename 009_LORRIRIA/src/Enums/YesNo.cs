/*
 * Byte enum with No as 0 and Yes as 1.
 */
namespace LORRIRIA.Enums
{
	public enum YesNo : byte
	{
		No,
		Yes
	}
}
