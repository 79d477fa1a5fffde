/*
 * Protocol error codes. Values 0x0 to 0x12 are the byte sent in an error reply, while None (-1)
 * lies outside a byte and marks success in parse results.
 */
using System.ComponentModel;

namespace LORRIRIA.N2
{
    public enum N2Error : int
    {
        [Description("")]
        None = -1,
        [Description("")]
        Reset = 0x0,
        [Description("")]
        UndefinedCommand = 0x1,
        [Description("")]
        Checksum = 0x2,
        [Description("")]
        InputBufferOverrun = 0x3,
        [Description("")]
        DataField = 0x5,
        [Description("")]
        InvalidData = 0x10,
        [Description("")]
        InvalidCommand = 0x11,
        [Description("")]
        CommandNotAccepted = 0x12,
    }
}
