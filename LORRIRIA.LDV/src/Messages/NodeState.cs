namespace LORRIRIA.LDV.Messages
{
    /// <summary>
    /// Specifies node states.
    /// </summary>
    public enum NodeState : byte
    {
        /// <summary>
        /// Numbers are fixed by the native state codes; 0x05 is not used.
        /// </summary>
        AppUnconfigured = 0x02,
        NoAppUnconfigured = 0x03,

        ConfiguredOnline = 0x04, // No explicit name in Sca.h
        ConfiguredOffline = 0x06,
    }
}
