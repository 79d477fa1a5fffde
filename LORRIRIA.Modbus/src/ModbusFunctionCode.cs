/*
 * Modbus function codes stored as the byte placed in a frame's function field; the values mix
 * decimal and hex literals, e.g. 0x10 is 16 for WriteMultipleRegisters, and follow the public
 * Modbus numbering.
 */
namespace LORRIRIA.Modbus
{
    public enum ModbusFunctionCode : byte
    {
        Diagnostics = 8,
        GetCommEventCount = 11,
        GetCommEventLog = 12,
        MaskWriteRegister = 0x16,
        ReadCoils = 1,
        ReadDeviceIdentification = 0x2b,
        ReadDiscreteInputs = 2,
        ReadExceptionStatus = 7,
        ReadFifoQueue = 0x18,
        ReadFileRecord = 20,
        ReadHoldingRegisters = 3,
        ReadInputRegisters = 4,
        ReadWriteMultipleRegisters = 0x17,
        ReportSlaveID = 0x11,
        WriteFileRecord = 0x15,
        WriteMultipleCoils = 15,
        WriteMultipleRegisters = 0x10,
        WriteSingleCoil = 5,
        WriteSingleRegister = 6
    }
}
