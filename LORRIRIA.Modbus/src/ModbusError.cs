/*
 * Error codes for Modbus operations, turned into text by ModbusTool.GetErrorMessage; the explicit
 * numeric values, not declaration order, define each code.
 */
namespace LORRIRIA.Modbus
{
    public enum ModbusError : ushort
    {
        AddressOutOfRange = 100,
        InvalidCRC = 6,
        InvalidRegisterType = 0x65,
        NoError = 0,
        NoResponseFromBroadcast = 7,
        RequestException = 2,
        ResponseDataError = 5,
        ResponseTimeout = 1,
        Unknown = 0xff,
        UnexpectedFunction = 4,
        UnexpectedSlave = 3
    }
}
