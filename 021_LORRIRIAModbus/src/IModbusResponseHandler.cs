/*
 * Callback contract for the outcome of a sent Modbus request: cancelled, answered, answered with
 * an error, or timed out. Each callback gets back the request packet and the caller's opaque
 * requestData object.
 */
using LORRIRIA.Classes;
using System.Xml.Schema;

namespace LORRIRIA.Modbus {
  public interface IModbusResponseHandler {
    void OnModbusRequestCancelled(LORRIRIA.Modbus.Packets.RequestPacket request, object requestData);
    void OnModbusResponse(LORRIRIA.Modbus.Packets.RequestPacket request, object requestData, LORRIRIA.Modbus.Packets.ResponsePacket response);
    void OnModbusResponseError(LORRIRIA.Modbus.Packets.RequestPacket request, object requestData, ModbusError error);
    void OnModbusResponseTimeout(LORRIRIA.Modbus.Packets.RequestPacket request, object requestData);
  }
}
