/*
 * Region codes 1 to 7 for input, output and internal value kinds. Each carries a Description
 * giving a spaced, readable name for display.
 */
using System.ComponentModel;

namespace LORRIRIA.N2
{
    public enum N2Region : byte
    {
        [Description("Analog Input")]
        AnalogInput = 1,
        [Description("Binary Input")]
        BinaryInput = 2,
        [Description("Analog Output")]
        AnalogOutput = 3,
        [Description("Binary Output")]
        BinaryOutput = 4,
        [Description("Internal Float")]
        InternalFloat = 5,
        [Description("Internal Integer")]
        InternalInteger = 6,
        [Description("Internal Byte")]
        InternalByte = 7
    }
}
