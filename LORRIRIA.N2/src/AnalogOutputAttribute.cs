/*
 * Attribute numbers 1 to 5 for an analog output object.
 */
namespace LORRIRIA.N2
{
    public enum AnalogOutputAttribute : byte
    {
        Configuration = 1,
        Status = 2,
        AnalogValue = 3,
        LowLinearRanging = 4,
        HighLinearRanging = 5
    }
}
