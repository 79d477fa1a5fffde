namespace LORRIRIA.LDV
{
    /// <summary>
    /// Identifies the various formats of <see cref="Msg"/> messages.
    /// </summary>
    public enum MsgDataType : byte
    {
        /// <summary>
        /// None is zero so a default-initialized field reads as no data; the other members number 1
        /// to 3 by position.
        /// </summary>
        None = 0,
        UnprocessedNV,
        ProcessedNV,
        Explicit
    }
}
