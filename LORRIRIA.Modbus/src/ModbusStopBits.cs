/*
 * Serial stop-bit counts; each value equals its bit count.
 */
namespace LORRIRIA.Modbus
{
    public enum ModbusStopBits
    {
        One = 1,
        Two = 2
    }
}
