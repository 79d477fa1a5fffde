namespace LORRIRIA.LDV.Messages
{
    /// <summary>
    /// Specifies node control modes.
    /// </summary>
    public enum NodeMode : byte  // Must correspond NmNodeModes_e in Sca.h
    {
        /// <summary>
        /// Values 0 to 3 by position must match the native node mode values.
        /// </summary>
        AppOffline,
        AppOnline,
        AppReset,
        ChangeState
    }
}
