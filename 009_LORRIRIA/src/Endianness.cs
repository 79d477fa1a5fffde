/*
 * Two-value byte enum naming little-endian and big-endian byte order.
 */
namespace LORRIRIA
{
	public enum Endianness : byte
	{
		Little,
		Big
	};
}
