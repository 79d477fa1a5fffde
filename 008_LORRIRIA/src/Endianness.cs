/*
 * Byte order selector, with Little as 0 and Big as 1.
 */
namespace LORRIRIA
{
	public enum Endianness : byte
	{
		Little,
		Big
	}
}
