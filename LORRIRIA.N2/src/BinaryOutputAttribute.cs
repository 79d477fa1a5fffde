/*
 * Attribute numbers 1 to 7 for a binary output object, including its on/off timing limits.
 */
namespace LORRIRIA.N2
{
    public enum BinaryOutputAttribute : byte
    {
        Configuration = 1,
        Status = 2,
        MinOnTime = 3,
        MinOffTime = 4,
        MaxCyclesPerHour = 5,
        InterstageOnDelay = 6,
        InterstageOffDelay = 7
    }
}
