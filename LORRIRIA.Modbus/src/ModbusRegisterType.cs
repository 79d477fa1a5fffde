/*
 * Modbus data tables; Unknown (0xff) marks an unclassifiable PLC address.
 */
namespace LORRIRIA.Modbus
{
    public enum ModbusRegisterType : byte
    {
        Coil,
        DiscreteInput,
        HoldingRegister,
        InputRegister,
        Unknown = 0xff
    }
}
