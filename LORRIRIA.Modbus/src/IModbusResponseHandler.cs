/*
 * Callback contract for the four outcomes of a Modbus request; each callback receives the request
 * packet and the caller's opaque requestData object.
 */
namespace LORRIRIA.Modbus
{
    using LORRIRIA.Modbus.Packets;

    public interface IModbusResponseHandler
    {
        void OnModbusRequestCancelled(RequestPacket request, object requestData);
        void OnModbusResponse(RequestPacket request, object requestData, ResponsePacket response);
        void OnModbusResponseError(RequestPacket request, object requestData, ModbusError error);
        void OnModbusResponseTimeout(RequestPacket request, object requestData);
    }
}
