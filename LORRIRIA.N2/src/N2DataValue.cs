namespace LORRIRIA.N2
{
    /// <summary>
    /// Checks of N2 data field values.
    /// </summary>
    public static class N2DataValue
    {
        /// <summary>
        /// True when <paramref name="value"/> lies from <paramref name="min"/> to <paramref name="max"/>, both included.
        /// </summary>
        public static bool InRange(int value, int min, int max)
        {
            return (value >= min) && (value <= max);
        }
    }
}
