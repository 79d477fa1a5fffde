/*
 * Three request priority levels, numbered Low 0, Normal 1 and High 2.
 */
namespace LORRIRIA.N2
{
    public enum N2RequestPriority
    {
        Low,
        Normal,
        High
    }
}
