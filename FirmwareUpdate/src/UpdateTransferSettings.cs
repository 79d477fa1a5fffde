/*
 * Enumerations for serial transfer parameters, used by ComSettings when parsing communications
 * entries.
 */
namespace FirmwareUpdate
{
    /// <summary>
    /// Each value equals its rate in bits per second, so casting Baud_19200 to int gives 19200.
    /// </summary>
    public enum BaudRate
    {
        Baud_300 = 300,
        Baud_600 = 600,
        Baud_1200 = 1200,
        Baud_1800 = 1800,
        Baud_2400 = 2400,
        Baud_4800 = 4800,
        Baud_7200 = 7200,
        Baud_9600 = 9600,
        Baud_14400 = 14400,
        Baud_19200 = 19200,
        Baud_38400 = 38400,
        Baud_57600 = 57600,
        Baud_115200 = 115200,
        Baud_230400 = 230400,
        Baud_460800 = 460800,
        Baud_921600 = 921600
    }

    /// <summary>
    /// Each value equals its bit count.
    /// </summary>
    public enum DataBits : byte
    {
        Five = 5,
        Six = 6,
        Seven = 7,
        Eight = 8
    }

    public enum Handshake
    {
        None,
        XOnXOff,
        RTS
    }

    public enum Parity
    {
        None,
        Odd,
        Even,
        Mark,
        Space
    }

    /// <summary>
    /// Values are implicit: None 0, One 1, Two 2, OnePointFive 3.
    /// </summary>
    public enum StopBits
    {
        None,
        One,
        Two,
        OnePointFive
    }
}
