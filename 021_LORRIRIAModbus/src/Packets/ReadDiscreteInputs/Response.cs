/*
 * Exposes the discrete input bytes of a Read Discrete Inputs reply, eight inputs per byte, as
 * parsed by ReadBytesResponsePacket.
 */
namespace LORRIRIA.Modbus.Packets.ReadDiscreteInputs {
  public sealed class Response : ReadBytesResponsePacket {

    internal Response(ushort packetlength) : base(packetlength) {
    }

    public byte[] Inputs {
      get { return GetData(); }
    }
  }
}// namespace LORRIRIA.Modbus.Packets.ReadDiscreteInputs
