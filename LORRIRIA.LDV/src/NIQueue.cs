using System;

namespace LORRIRIA.LDV
{
    /// <summary>
    /// Specifies a network interface queue.
    /// </summary>
    public enum NIQueue : byte  // Must correspond with NiQueues_e in Sca.h
    {
        /// <summary>
        /// Each value is the queue number the native interface expects; 0x01 and 0x07 are unused,
        /// so do not fill the gaps by reordering.
        /// </summary>
        TQ              = 0x02,
        PriorityTQ      = 0x03,
        NonTQ           = 0x04,
        PriorityNonTQ   = 0x05,
        Response        = 0x06,
        Incoming        = 0x08,
        Invalid         = 0x0F
    }

    /// <summary>
    /// Specifies command codes for the network interface input queue.
    /// </summary>
    public enum NINoQueueCommand : byte  // Must correspond with NiNoQueueCommands_e in Sca.h
    {
        /// <summary>
        /// Command bytes are sent to the interface as they stand and must match the native header
        /// values exactly.
        /// </summary>
        Reset                   = 0x50,
        FlushCancelComplete     = 0x60,
        Online                  = 0x70,
        Offline                 = 0x80,
        Flush                   = 0x90,
        /// <summary>
        /// Kept only so existing numeric values stay reserved; removing the member would let 0xA0
        /// be reused.
        /// </summary>
        [Obsolete]
        FlushIgn                = 0xA0,
        [Obsolete]
        Sleep                   = 0xB0,
        Service                 = 0xE6,
        xDriverEscape           = 0xEF,
        Invalid                 = 0xFF
    }

    /// <summary>
    /// Specifies network interface queue commands.
    /// </summary>
    public enum NIQueueCommand : uint  // Must correspond with NpQueueControl_t in LdvExt.h
    {
        /// <summary>
        /// Backed by uint because the native queue control type is a 32-bit value.
        /// </summary>
        Network                 = 1,
        NetworkInterface        = 2,
        Invalid                 = 15
    }
}
