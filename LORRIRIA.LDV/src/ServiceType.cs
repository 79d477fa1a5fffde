namespace LORRIRIA.LDV
{
    /// <summary>
    /// The service type specifies the message delivery semantics for network variables or the authentication option for explicit messages.
    /// </summary>
    public enum ServiceType : byte  // Must correspond with ServiceOptions_e in Sca.h
    {
        /// <summary>
        /// Values 0 to 3 must match the native service options; Invalid stays at 255 apart from
        /// them.
        /// </summary>
        Acknowleged = 0,
        UnacknowlegedRepeat = 1,
        Unacknowleged = 2,
        Request = 3,

        Invalid = 255
    }
}
