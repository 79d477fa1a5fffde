/*
 * Address types are grouped into ranges by kind: receive types run 0x0A to 0x0D, send types 0x14
 * to 0x19, and response types 0x1E and 0x1F.
 */
namespace LORRIRIA.LDV
{
    /// <summary>
    /// Specifies address types for polled 'send' addresses.
    /// </summary>
    public enum NetAddressType : byte
    {
        Empty = 0x01,
        None = 0x00,
        
        ReceiveBroadcast = 0x0A,
        ReceiveGroup,
        ReceiveSubnetNode,
        ReceiveNeuronID,

        SendBroadcast = 0x14,
        SendGroup,
        SendSubnetNode,
        SendNeuronID,
        SendLocal,
        SendImplicit,

        ResponseGroup = 0x1E,
        ResponseSubnetNode,

        Invalid = 0xFF
    }
}
