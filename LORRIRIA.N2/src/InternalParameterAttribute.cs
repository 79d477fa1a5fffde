/*
 * Attribute numbers for an internal parameter: its status (1) and its value (2).
 */
namespace LORRIRIA.N2
{
    public enum InternalParameterAttribute : byte
    {
        Status = 1,
        Value = 2
    }
}
