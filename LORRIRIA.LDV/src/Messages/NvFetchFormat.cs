namespace LORRIRIA.LDV.Messages
{
    /// <summary>
    /// Specifies network variable index sizes.
    /// </summary>
    public enum NvFetchFormat : byte  // Must correspond NvFetchFormat_e in Sca.h
    {
        /// <summary>
        /// Index08 selects one-byte network variable indexes and Index16 two-byte ones.
        /// </summary>
        Index08     = 0x00,
        Index16     = 0x01
    }
}
