/*
 * Exposes a Read Input Registers reply as 16-bit values, decoded by ReadWordsResponsePacket from
 * the byte-counted payload.
 */
namespace LORRIRIA.Modbus.Packets.ReadInputRegisters {
  public class Response : ReadWordsResponsePacket {
    protected internal Response(ushort packetlength) : base(packetlength) {
    }

    public ushort[] Values {
      get { return base.GetData(); }
    }
  }
}// LORRIRIA.Modbus.Packets.ReadInputRegisters
