namespace LORRIRIA.LDV
{
    /// <summary>
    /// Contains addressing method values.
    /// </summary>
    public static class ReceiveAddressFormat  // Must correspond AddrFormat_e in Sca.h
    {
        /// <summary>
        /// Constants rather than an enum, so they pass as plain bytes; values 0 to 3 must match the
        /// native receive address format.
        /// </summary>
        public const byte Broadcast        = 0x00;
        public const byte Group            = 0x01;
        public const byte SubnetNode       = 0x02;
        public const byte NeuronID         = 0x03;
    }
}
