namespace LORRIRIA.MelveNix
{
  /// <summary>The MelveNixMember static class defines constants used for MelveNix member numbers and
  /// methods that support operations on MelveNix member numbers.</summary>
  public static class MelveNixMember
  {
    /// <summary>
    /// These are static fields, not const, so they can be reassigned at run time, and IsMaster and
    /// IsMember follow whatever the current values are.
    /// </summary>
    public    static  byte	Master       = 0;
    public    static  byte	Member01     = 1;
    public    static  byte	Member02     = 2;
    public    static  byte	Member03     = 3;
    public    static  byte	Member04     = 4;
    public    static  byte	Member05     = 5;
    public    static  byte	Member06     = 6;
    public    static  byte	Member07     = 7;
    public    static  byte	Member08     = 8;
    public    static  byte Member09     = 9;
    public    static  byte Member10     = 10;
    public    static  byte Member11     = 11;
    public    static  byte Member12     = 12;
    public    static  byte Member13     = 13;
    public    static  byte Member14     = 14;
    public    static  byte Member15     = 15;
    public    static  byte MinMember    = 1;
    public    static  byte MaxMember    = 247;

    /// <summary>This method determines if the specified member number is the MelveNix device in
    /// a MelveNix network configured as the master device.</summary>
    /// <param name="member">The member number to be evaluated.</param>
    public    static    bool                        IsMaster              (byte               member)
    {
      return member == Master;
    }

    /// <summary>This method determines if the specified member number is an MelveNix device in
    /// a MelveNix network configured as a member device.  This method does not evaluate
    /// whether a device is actually present in the network at the specified member.</summary>
    /// <param name="member">The member number to be evaluated.</param>
    public    static    bool                        IsMember              (byte               member)
    {
      // This covers the whole range from 1 to 247. Member01 to Member15 name only the first few
      // numbers in it.
      return MinMember <= member && member <= MaxMember;
    }

    /// <summary>This method converts a member number to the corresponding member name.</summary>
    /// <param name="member">The member number to be converted.</param>
    public    static    string                      Name                  (byte               member)
    {
      if  (IsMaster (member))                                                 return "Master";
      // The displayed number is one more than the member number, so member 1 is shown as "Member
      // 02". Any value outside both ranges gives an empty string.
      if  (IsMember (member))                                                 return string.Format ("Member {0:00}", member + 1);
      else                                                                    return string.Empty;
    }
  }
}
