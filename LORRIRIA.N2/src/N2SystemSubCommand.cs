/*
 * Sub-command codes sent under the System command; TimeUpdate (0) matches SynchTimeRequest's
 * SubCommand.
 */
namespace LORRIRIA.N2
{
    public enum N2SystemSubCommand : byte
    {
        TimeUpdate = 0x0,
        ReadMemoryDiagnostics = 0x1,
        PollNoAcknowledge = 0x4,
        PollWithAcknowledge = 0x5,
        WarmStart = 0x8,
        StatusUpdate = 0x9
    }
}
