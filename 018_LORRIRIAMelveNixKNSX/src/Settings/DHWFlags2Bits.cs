
/*
 * Bit positions for a DHW flags byte, where only bit 0 has a name other than UnusedN.
 */
namespace LORRIRIA.MelveNix.KNSX.Settings {
    internal static class DHWFlags2Bits {
        public const byte Master = 0;
        public const byte Unused1 = 1;
        public const byte Unused2 = 2;
        public const byte Unused3 = 3;
        public const byte Unused4 = 4;
        public const byte Unused5 = 5;
        public const byte Unused6 = 6;
        public const byte Unused7 = 7;
    }
}
