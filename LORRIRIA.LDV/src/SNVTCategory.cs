namespace LORRIRIA.LDV
{
    /// <summary>
    /// Identifies the category of a given <see cref="SNVTType"/> value.
    /// </summary>
    public enum SNVTCategory
    {
        /// <summary>
        /// Information is 0 and Value is 1 by position.
        /// </summary>
        Information,
        Value
    }
}
