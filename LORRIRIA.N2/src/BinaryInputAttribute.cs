/*
 * Attribute numbers 1 to 4 for a binary input object.
 */
namespace LORRIRIA.N2
{
    public enum BinaryInputAttribute : byte
    {
        Configuration = 1,
        Status = 2,
        DebouncingValue = 3,
        AccumulatorValue = 4
    }
}
