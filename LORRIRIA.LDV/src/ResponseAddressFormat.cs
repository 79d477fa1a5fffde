namespace LORRIRIA.LDV
{
    /// <summary>
    /// Contains response addressing method values.
    /// </summary>
    public enum ResponseAddressFormat : byte  // Must correspond AddrFormat_e in Sca.h
    {
        /// <summary>
        /// Group is 0 and SubnetNode is 1 here, unlike the send and receive formats.
        /// </summary>
        Group                   = 0x00,
        SubnetNode              = 0x01
    }
}
