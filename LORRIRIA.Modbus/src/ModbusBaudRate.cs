/*
 * Lists the supported serial baud rates, each with display text.
 */
namespace LORRIRIA.Modbus
{
    using System.ComponentModel;

    /// <summary>
    /// Each member's numeric value is the rate itself, e.g. 0x960 is 2400, so casting to int yields
    /// the baud rate.
    /// </summary>
    public enum ModbusBaudRate
    {
        [Description("2400")]
        Baud_2400 = 0x960,
        [Description("4800")]
        Baud_4800 = 0x12c0,
        [Description("9600")]
        Baud_9600 = 0x2580,
        [Description("19200")]
        Baud_19200 = 0x4b00,
        [Description("38400")]
        Baud_38400 = 0x9600,
        [Description("57600")]
        Baud_57600 = 0xe100,
        [Description("76800")]
        Baud_76800 = 0x12c00,
        [Description("115200")]
        Baud_115200 = 0x1c200
    }
}
