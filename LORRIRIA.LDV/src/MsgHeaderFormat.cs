using TS = LORRIRIA.LDV.Messages.ExplicitMsgType;

namespace LORRIRIA.LDV
{
    /// <summary>
    /// Specifies a <see cref="MsgHeader"/> format. This enumeration is used for both messages to send and received messages.
    /// </summary>
    public enum MsgHeaderFormat : byte  // Must correspond Data format in Commands_e in Sca.h
    {
        /// <summary>
        /// The same two values serve for sent and received headers, so a change affects both
        /// directions.
        /// </summary>
        Explicit            = 0x00,
        NetVar              = 0x01
    }
}
