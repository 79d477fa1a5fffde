/*
 * Sub-command codes for a download exchange; code 2 is not assigned.
 */
namespace LORRIRIA.N2
{
    public enum N2DownloadSubCommand : byte
    {
        RequestDatabase = 0x0,
        RequestCode = 0x1,
        Record = 0x3,
        Complete = 0x4
    }
}
