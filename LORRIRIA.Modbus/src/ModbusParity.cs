/*
 * Serial parity choices with display text for each frame format; the numeric values are explicit,
 * not positional.
 */
namespace LORRIRIA.Modbus
{
    using System.ComponentModel;

    public enum ModbusParity
    {
        [Description("Even Parity (8E1)")]
        Even = 2,
        [Description("Modem (8N1)")]
        Modem = 3,
        [Description("No Parity (8N2)")]
        None = 0,
        [Description("Odd Parity (801)")]
        Odd = 1
    }
}
