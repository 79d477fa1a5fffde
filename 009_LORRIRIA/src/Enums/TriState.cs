/*
 * Short-backed enum where Off is 0, On is 1 and Indeterminate is 2.
 */
namespace LORRIRIA.Enums
{
	public enum TriState : short
	{
		Off,
		On,
		Indeterminate
	}
}
