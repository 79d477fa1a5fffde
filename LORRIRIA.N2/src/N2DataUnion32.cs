/*
 * Places an unsigned, a signed and a floating-point 32-bit field over the same four bytes, so a
 * raw word can be read as any of them with no numeric conversion.
 */
using System.Runtime.InteropServices;

namespace LORRIRIA.N2
{
    [StructLayout(LayoutKind.Explicit)]
    internal struct N2DataUnion32
    {
        [FieldOffset(0)]
        public uint AsUInt;
        [FieldOffset(0)]
        public int AsInt;
        [FieldOffset(0)]
        public float AsFloat;
    }
}
