/*
 * Wraps a ModbusError code in an exception whose message comes from ModbusTool.GetErrorMessage.
 * The parameterless form reports ModbusError.Unknown, and another form keeps an inner exception as
 * the cause.
 */
using System;

namespace LORRIRIA.Modbus
{
    #region ModbusException Class Definition
    //////////////////////////////////////////////////////////////////////////
    public class ModbusException : System.ApplicationException
    {
        public ModbusException()
            : base(ModbusTool.GetErrorMessage(ModbusError.Unknown))
        {
        }
        public ModbusException( ModbusError error )
            : base(ModbusTool.GetErrorMessage(error))
        {
        }
        public ModbusException( ModbusError error, Exception innerException )
            : base(ModbusTool.GetErrorMessage(error), innerException)
        {
        }
    }
    #endregion
}
