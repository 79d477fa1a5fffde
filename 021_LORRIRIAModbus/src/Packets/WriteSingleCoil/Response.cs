/*
 * Reply to Write Single Coil. WriteResponsePacket checks that the echoed address and coil value
 * match the request.
 */
namespace LORRIRIA.Modbus.Packets.WriteSingleCoil {  
  public class Response : WriteResponsePacket {
    protected internal Response(ushort packetlength) : base(packetlength) {
    }
  }
}// LORRIRIA.Modbus.Packets.WriteSingleCoil
