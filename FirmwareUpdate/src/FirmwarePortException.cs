using System;

namespace FirmwareUpdate
{
    /// <summary>
    /// A failure talking to the bootloader (no response, communication error). MainForm's update
    /// thread counts it as a failed update.
    /// </summary>
    public class FirmwarePortException : Exception
    {
        public FirmwarePortException(string message)
            : base(message)
        {
        }
    }
}
