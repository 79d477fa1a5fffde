/*
 * Classifies an N2Region value into the analog, binary or internal families using three
 * independent switches. Any value not listed in a switch, including one outside the enum, falls to
 * default and yields false.
 */
namespace LORRIRIA.N2
{
    public static class N2RegionTool
    {
        public static bool IsAnalog(N2Region region)
        {
            switch (region)
            {
                case N2Region.AnalogInput:
                case N2Region.AnalogOutput:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsBinary(N2Region region)
        {
            switch (region)
            {
                case N2Region.BinaryInput:
                case N2Region.BinaryOutput:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The three internal kinds are float, integer and byte.
        /// </summary>
        public static bool IsInternal(N2Region region)
        {
            switch (region)
            {
                case N2Region.InternalFloat:
                case N2Region.InternalInteger:
                case N2Region.InternalByte:
                    return true;
                default:
                    return false;
            }
        }
    }
}
