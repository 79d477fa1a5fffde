/*
 * Fixes the format to Hex32Bit for both the path and the stream constructors.
 */
namespace FirmwareUpdate
{
    using System.IO;

    public class IntelHexFile32 : IntelHexFile
    {
        public IntelHexFile32(string filepath) : base(IntelHexFile.Format.Hex32Bit, filepath)
        {
        }

        public IntelHexFile32(Stream stream) : base(IntelHexFile.Format.Hex32Bit, stream)
        {
        }
    }
}
