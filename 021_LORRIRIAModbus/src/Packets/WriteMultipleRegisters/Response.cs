namespace LORRIRIA.Modbus.Packets.WriteMultipleRegisters {
  //Response[0] - slave address
  //Response[1] - function code
  //Response[2, 3] - address (high first followed by low), 0x0000 to 0xFFFF
  //Response[4, 5] - quantity of registers, 0x0001 to 0x007B
  //Response[6, 7] - CRC

  public sealed class Response : WriteResponsePacket {
    /// <summary>
    /// The address and quantity echo are compared with the request. Register values are not echoed
    /// back.
    /// </summary>
    internal Response(ushort packetlength) : base(packetlength) {
    }
  }
}// LORRIRIA.Modbus.Packets.WriteMultipleRegisters
