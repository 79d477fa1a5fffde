/*
 * Request priority levels, numerically ordered from Low (0) to High (2).
 */
namespace LORRIRIA.Modbus
{
    public enum ModbusRequestPriority : byte
    {
        Low,
        Medium,
        High
    }
}
