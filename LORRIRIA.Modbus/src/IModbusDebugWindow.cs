/*
 * Defines a sink that receives text messages for Modbus debug output.
 */
namespace LORRIRIA.Modbus
{
    public interface IModbusDebugWindow
    {
        void AddMessage(string message);
    }
}
