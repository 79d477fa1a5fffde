using TD = LORRIRIA.LDV.Messages.NodeState;

namespace LORRIRIA.LDV
{
    /// <summary>
    /// Specifies message header types.
    /// </summary>
    public enum MsgHeaderType : byte
    {
        /// <summary>
        /// Common, Explicit and NetVar take 1, 2 and 3 by position; Invalid is pinned at 0xFF apart
        /// from them.
        /// </summary>
        None = 0x00,
        Common,
        Explicit,
        NetVar,

        Invalid = 0xFF
    }
}
