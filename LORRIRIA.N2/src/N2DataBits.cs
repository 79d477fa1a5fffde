using System;

namespace LORRIRIA.N2
{
    /// <summary>
    /// Reads and writes bit fields of the N2 status and configuration bytes.
    /// </summary>
    public static class N2DataBits
    {
        /// <summary>
        /// Gets the field of <paramref name="length"/> bits that starts at bit <paramref name="start"/>.
        /// </summary>
        public static int GetBits(byte value, byte start, byte length)
        {
            int mask = (1 << length) - 1;
            return (value >> start) & mask;
        }

        /// <summary>
        /// Returns <paramref name="value"/> with the field at <paramref name="start"/> replaced by <paramref name="bits"/>.
        /// </summary>
        public static int SetBits(byte value, byte bits, byte start, byte length)
        {
            int mask = ((1 << length) - 1) << start;
            return (value & ~mask) | ((bits << start) & mask);
        }

        /// <summary>
        /// Returns the eight bits of the value, most significant first, e.g. "00010011".
        /// </summary>
        public static string ToString(byte value)
        {
            return Convert.ToString(value, 2).PadLeft(8, '0');
        }
    }
}
