using LORRIRIA.MelveNix;

namespace LORRIRIA.MelveNix.PELTARIA
{
    /// <summary>
    /// Boiler addresses on the MelveNix network (the same as KNSX's Boilers).
    /// </summary>
    internal static class Boilers
    {
        /// <summary>
        /// Read from MelveNixMember when the type initializes, which is why this is static readonly
        /// and not const. IsMember and Name depend on it.
        /// </summary>
        public static readonly byte MinMember = MelveNixMember.MinMember;
        public static readonly byte Master = 0;
        public static readonly byte Member01 = 1;
        public static readonly byte Member02 = 2;
        public static readonly byte Member03 = 3;
        public static readonly byte Member04 = 4;
        public static readonly byte Member05 = 5;
        public static readonly byte Member06 = 6;
        public static readonly byte Member07 = 7;
        public static readonly byte Member08 = 8;
        public static readonly byte Member09 = 9;
        public static readonly byte Member10 = 10;
        public static readonly byte Member11 = 11;
        public static readonly byte Member12 = 12;
        public static readonly byte Member13 = 13;
        public static readonly byte Member14 = 14;
        public static readonly byte Member15 = 15;

        public const byte Min = 0;
        public const byte Max = 15;
        public const byte MaxMember = 0x0F;

        public static bool IsMaster( byte member )
        {
            return MelveNixMember.IsMaster( member );
        }
        public static bool IsMember( byte member )
        {
            // Bounds are MinMember..MaxMember, which is not the same pair that Name uses
            // (MinMember..Max).
            return member >= Boilers.MinMember && member <= Boilers.MaxMember;
        }

        /// <summary>
        /// Returns "Master" for Boilers.Master, a two-digit label for MinMember..Max, and an empty
        /// string otherwise.
        /// </summary>
        public static string Name( byte boiler )
        {
            // The Master check runs first, so 0 gets "Master" even if MinMember also covers 0.
            if ( boiler == Boilers.Master )
            {
                return "Master";
            }
            else if ( boiler >= MinMember && boiler <= Max )
            {
                // The label number is boiler + 1, so 1 gives "Member 02" and 15 gives "Member 16".
                return string.Format( "Member {0:00}", boiler + 1 );
            }
            else
                return string.Empty;

        }
    }
}
