/*
 * Names the value formats that Modbus register data can be interpreted as.
 */
namespace LORRIRIA.Modbus
{
    using System;

    public enum ModbusDataType
    {
        Bit,
        Int16,
        UInt16,
        Int32,
        UInt32,
        Float16,
        UFloat16,
        Float32,
        UFloat32
    }
}
