using TS = LORRIRIA.LDV.Messages.ExplicitMsgType;

namespace LORRIRIA.LDV
{
    /// <summary>
    /// Specifies the format of a <see cref="ExplicitMsg"/> message.
    /// </summary>
    public enum MsgDataFormat : byte  // Must correspond Data format in Commands_e in Sca.h
    {
        /// <summary>
        /// Zero selects explicit message data, one selects unprocessed network variable data,
        /// matching the native data format codes.
        /// </summary>
        Explicit        = 0x00,
        UnprocessedNV   = 0x01
    }
}
