namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// MelveNix member
    /// </summary>
    public static class MelveNixMember
    {
        /// <summary>
        /// MelveNix master address
        /// </summary>
        public const byte Master = 0;

        /// <summary>
        /// Minimum MelveNix member address.
        /// </summary>
        public static byte MinMember = 1;

        /// <summary>
        /// Maximum MelveNix member address.
        /// </summary>
        public static byte MaxMember = 247;

        /// <summary>
        /// MelveNix member address 1
        /// </summary>
        public const byte Member01 = 1;

        /// <summary>
        /// MelveNix member address 2
        /// </summary>
        public const byte Member02 = 2;

        /// <summary>
        /// MelveNix member address 3
        /// </summary>
        public const byte Member03 = 3;

        /// <summary>
        /// MelveNix member address 4
        /// </summary>
        public const byte Member04 = 4;

        /// <summary>
        /// MelveNix member address 5
        /// </summary>
        public const byte Member05 = 5;

        /// <summary>
        /// MelveNix member address 6
        /// </summary>
        public const byte Member06 = 6;

        /// <summary>
        /// MelveNix member address 7
        /// </summary>
        public const byte Member07 = 7;

        /// <summary>
        /// MelveNix member address 8
        /// </summary>
        public const byte Member08 = 8;

        /// <summary>
        /// MelveNix member address 9
        /// </summary>
        public const byte Member09 = 9;

        /// <summary>
        /// MelveNix member address 10
        /// </summary>
        public const byte Member10 = 10;

        /// <summary>
        /// MelveNix member address 11
        /// </summary>
        public const byte Member11 = 11;

        /// <summary>
        /// MelveNix member address 12
        /// </summary>
        public const byte Member12 = 12;

        /// <summary>
        /// MelveNix member address 13
        /// </summary>
        public const byte Member13 = 13;

        /// <summary>
        /// MelveNix member address 14
        /// </summary>
        public const byte Member14 = 14;

        /// <summary>
        /// MelveNix member address 15
        /// </summary>
        public const byte Member15 = 15;

        /// <summary>
        /// Returns true if the specified member is the master address.
        /// </summary>
        /// <param name="member">Member address.</param>
        /// <returns>True if the specified member is the master address.</returns>
        public static bool IsMaster(byte member)
        {
            return member == MelveNixMember.Master;
        }

        /// <summary>
        /// Returns true if the specified member is a valid member address.
        /// </summary>
        /// <param name="member">Member address.</param>
        /// <returns>True if the specified member is a valid member address.</returns>
        public static bool IsMember(byte member)
        {
            // Inclusive on both ends; with the defaults 0 and 248..255 are rejected.
            return (MelveNixMember.MinMember <= member) && (member <= MelveNixMember.MaxMember);
        }

        /// <summary>
        /// Returns the member name for the specified member.
        /// </summary>
        /// <returns>Member name for the specified member.</returns>
        public static string Name(byte member)
        {
            // Master is checked first, so address 0 is named "Master" even if MinMember is lowered
            // to 0.
            if (IsMaster(member))
            {
                return "Master";
            }
            else if (IsMember(member))
            {
                if (member > MelveNixMember.MaxMember) throw new System.ArgumentOutOfRangeException();
                // The displayed number is the address plus one, e.g. address 1 is shown as "Member
                // 02" and 247 as "Member 248".
                return string.Format("Member {0:00}", member + 1);
            }
            else return string.Empty;
        }
    }
}
