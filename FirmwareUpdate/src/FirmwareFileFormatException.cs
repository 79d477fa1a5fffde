using System;

namespace FirmwareUpdate
{
    /// <summary>
    /// A line of the firmware file is not a well-formed record.
    /// </summary>
    public class FirmwareFileFormatException : FirmwareFileException
    {
        public FirmwareFileFormatException()
            : base("File Format Error")
        {
        }

        public FirmwareFileFormatException(Exception inner)
            : base("File Format Error", inner)
        {
        }
    }
}
