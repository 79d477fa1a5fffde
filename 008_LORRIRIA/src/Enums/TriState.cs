/*
 * Three-valued flag over a short: Off 0, On 1, Indeterminate 2.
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
