/*
 * Command codes, each written as a four-bit field straight after the request address.
 */
namespace LORRIRIA.N2
{
    public enum N2Command : byte
    {
        System = 0x0,
        Read = 0x1,
        Write = 0x2,
        General = 0x7,
        Upload = 0x8,
        Download = 0x9,
        Identify = 0xF
    }
}
