namespace LORRIRIA.LDV
{
    /// <summary>
    /// Specifies the type of communication a node uses to obtain configuration values.
    /// </summary>
    public enum Selector : byte  // Must correspond with Selector_e in Sca.h
    {
        /// <summary>
        /// Values 0, 1 and 2 by position must match the native selector values.
        /// </summary>
        Unconfigured,
        QuerySet,
        QuerySetAndUnconfigured
    }

    /// <summary>
    /// Send formats use different numbers from the receive ones, with Group at 0x80 and Local and
    /// Implicit at 0x7F and 0x7E, so the two classes must not be mixed.
    /// </summary>
    public static class SendAddressFormat  // Must correspond with DomainFormat_e in Sca.h
    {
        public const byte Broadcast       = 0x03;
        public const byte Group           = 0x80;
        public const byte SubnetNode      = 0x01;
        public const byte NeuronID        = 0x02;
        public const byte Local           = 0x7F;         // To this node
        /// <summary>
        /// Only valid with selectors 0 or 2, that is Unconfigured or QuerySetAndUnconfigured.
        /// </summary>
        public const byte Implicit        = 0x7E;         // Same domain table, for selectors = 0 or 2 only
    }
}
