/*
 * Exposes the coil bytes of a Read Coils reply, eight coils per byte, as parsed by
 * ReadBytesResponsePacket.
 */
namespace LORRIRIA.Modbus.Packets.ReadCoils {
  public sealed class Response : ReadBytesResponsePacket {

    internal Response(ushort packetlength) : base(packetlength) {
    }

    public byte[] Coils {
      get { return GetData(); }
    }

  }
}// namespace LORRIRIA.Modbus.Packets.ReadCoils
