/*
 * Enumerations shared by the Modbus classes: serial baud rates and parity, stop bits, data types,
 * request priorities, register kinds, standard function codes, and error results reported back
 * through the response handler.
 */
using System;
using System.ComponentModel;

namespace LORRIRIA.Modbus {
  public enum ModbusBaudRate {
    [Description("2400")]
    Baud_2400 = 2400,
    [Description("4800")]
    Baud_4800 = 4800,
    [Description("9600")]
    Baud_9600 = 9600,
    [Description("19200")]
    Baud_19200 = 19200,
    /// <summary>
    /// The member name reads 34800, but both its value and its Description are 38400, and the value
    /// is what gets cast into SerialPort.BaudRate.
    /// </summary>
    [Description("38400")]
    Baud_34800 = 38400,
  }
  public enum ModbusDataType {
    Bit = 0,
    Int16 = 0x01,
    UInt16 = 0x02,
    Int32 = 0x03,
    UInt32 = 0x04,
    Float16 = 0x05,
    UFloat16 = 0x06,
    Float32 = 0x07,
    UFloat32 = 0x08,
  }
  /// <summary>
  /// Codes 1 to 7 describe transport and reply-check failures; 100 and 101 describe invalid
  /// requests; Unknown is 255.
  /// </summary>
  public enum ModbusError : ushort {
    NoError = 0,
    ResponseTimeout = 1,
    RequestException = 2,
    UnexpectedSlave = 3,
    UnexpectedFunction = 4,
    ResponseDataError = 5,
    InvalidCRC = 6,
    NoResponseFromBroadcast = 7,
    AddressOutOfRange = 100,
    InvalidRegisterType = 101,
    Unknown = 255
  }
  public enum ModbusFunctionCode : byte {
    ReadCoils = 0x01,
    ReadDiscreteInputs = 0x02,
    ReadHoldingRegisters = 0x03,
    ReadInputRegisters = 0x04,
    WriteSingleCoil = 0x05,
    WriteSingleRegister = 0x06,
    ReadExceptionStatus = 0x07,
    Diagnostics = 0x08,
    GetCommEventCount = 0x0b,
    GetCommEventLog = 0x0c,
    WriteMultipleCoils = 0x0F,
    WriteMultipleRegisters = 0x10,
    ReportSlaveID = 0x11,
    ReadFileRecord = 0x14,
    WriteFileRecord = 0x15,
    MaskWriteRegister = 0x16,
    ReadWriteMultipleRegisters = 0x17,
    ReadFifoQueue = 0x18,
    ReadDeviceIdentification = 0x2B,
  }
  /// <summary>
  /// Modem is not a SerialPort parity. ModbusSerialPort turns it into no parity with one stop bit.
  /// </summary>
  public enum ModbusParity {
    None = 0,
    Even = 0x02,
    Odd = 0x01,
    Modem = 0x03,
  }
  /// <summary>
  /// DiscreteInput, HoldingRegister and InputRegister take the implicit values 1, 2 and 3.
  /// </summary>
  public enum ModbusRegisterType : byte {
    Coil = 0,
    DiscreteInput,
    HoldingRegister,
    InputRegister,
    Unknown = 255
  }
  public enum ModbusRequestPriority : byte {
    Low = 0,
    Medium = 1,
    High = 2,
  }
  /// <summary>
  /// Values match System.IO.Ports.StopBits One and Two, and ModbusSerialPort.StopBits relies on
  /// that cast.
  /// </summary>
  public enum ModbusStopBits {
    One = 1,
    Two = 2,
  }
}// LORRIRIA.Modbus
