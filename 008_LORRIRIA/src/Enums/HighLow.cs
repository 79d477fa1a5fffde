/*
 * Byte-sized two-state level with High as 0 and Low as 1.
 */
namespace LORRIRIA.Enums
{
	public enum HighLow : byte
	{
		High,
		Low
	}
}
