/*
 * Explicit message types are numbered 0 to 7 by position, with Unknown set to -1 outside that
 * range.
 */
namespace LORRIRIA.LDV.Messages
{
    /// <summary>
    /// Specifies explicit message types.
    /// </summary>
    public enum ExplicitMsgType
    {
        Unknown = -1,
        Application = 0,
        Foreign = 1,
        NetDiagnostic = 2,
        NetManagement = 3,
        RouterConfig = 4,
        NetManagementEsc = 5,
        RouterEsc = 6,
        ServicePin = 7
    }
}
