/*
 * Sub-command codes for an upload exchange; code 2 is not assigned.
 */
namespace LORRIRIA.N2
{
    public enum N2UploadSubCommand : byte
    {
        RequestDatabase = 0x0,
        RequestCode = 0x1,
        Record = 0x3,
        Complete = 0x4
    }
}
