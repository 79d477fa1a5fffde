using System;
using System.ComponentModel;

namespace LORRIRIA.LDV
{
    /// <summary>
    /// Describes the kind of address field carried by a message.
    /// </summary>
    public enum AddressFieldType : byte
    {
        /// <summary>
        /// These values are separate from NetAddressType and from the format codes on the wire.
        /// </summary>
        Invalid = 0,
        Broadcast = 1,
        Empty = 2,
        Group = 3,
        NeuronID = 4,
        SubnetNode = 5,
        TurnAround = 6,
    }

    /// <summary>
    /// Specifies the addressing modes that can be used in <see cref="LORRIRIA.LDV.NetAddress"/> objects to define 
    /// how the address section is interpreted on messages sent.
    /// </summary>
    public enum AddressMode : byte
    {
        /// <summary>
        /// Address Table Index points to specific node, or group.
        /// </summary>
        Implicit = 0,
        /// <summary>
        /// Address Table Index is used to points to the Authentication key, the rest of the data is the
        /// destination address type defined in the table index 0.
        /// </summary>
        Explicit = 1,
    }

    /// <summary>
    /// Describes how a sent message completed.
    /// </summary>
    public enum CompletionCode : byte
    {
        None = 0,
        Succeeded = 1,
        Failed = 2,
        Invalid = 3,
    }

    /// <summary>
    /// Describes the direction of a network variable.
    /// </summary>
    public enum Direction : byte
    {
        [Description("Input (Read/Write)")]
        Input = 0,
        [Description("Output (Read Only)")]
        Output = 1,
        /// <summary>
        /// Marks a value that could not be decoded. Its empty description leaves nothing to
        /// display.
        /// </summary>
        [Description("")]
        Invalid = 0xFF,
    }
}
