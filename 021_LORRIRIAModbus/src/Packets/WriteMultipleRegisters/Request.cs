using System;

namespace LORRIRIA.Modbus.Packets.WriteMultipleRegisters {
  //Request[0] - slave address
  //Request[1] - function code
  //Request[2, 3] - address (high first followed by low), 0x0000 to 0xFFFF
  //Request[4, 5] - quantity of register, 0x0001 and 0x007B (123 maximum)
  //Request[6] - byte count
  //Request[7 to 6 + byte count] - register values high first followed by low
  //Request[7 + byte count, 8 + byte count] - CRC

  //Response[0] - slave address
  //Response[1] - function code
  //Response[2, 3] - address (high first followed by low), 0x0000 to 0xFFFF
  //Response[4, 5] - quantity of register, 0x0001 (123 maximum)
  //Response[6, 7] - CRC

  //Exception Response[0] - slave address
  //Exception Response[1] - function code | 0x80 (high bit set)
  //Exception Response[2] - exception code
  //   01	ILLEGAL FUNCTION
  //   02	ILLEGAL DATA ADDRESS
  //   03	ILLEGAL DATA VALUE
  //   04	SLAVE DEVICE FAILURE
  //   05	ACKNOWLEDGE
  //   06	SLAVE DEVICE BUSY
  //   08	MEMORY PARITY ERROR
  //   0A	GATEWAY PATH UNAVAILABLE
  //   0B	GATEWAY TARGET DEVICE FAILED TO RESPOND

  public sealed class Request : RequestPacket {
    private const ushort REQUEST_FIXEDLENGTH = 6;
    private const ushort RESPONSE_PACKETLENGTH = 8;
    /// <summary>
    /// The buffer grows by two bytes per register. For example, 3 registers give a buffer of 6 + 4
    /// + 6 = 16 bytes.
    /// </summary>
    public Request(byte slave, ushort address, ushort[] values, ushort quantity) :
      base((ushort) (REQUEST_FIXEDLENGTH + 4 + 2 * quantity)) {
      SetSlaveAddress(slave);
      SetFunctionCode((byte) ModbusFunctionCode.WriteMultipleRegisters);
      AppendData(address);
      AppendData(quantity);
      // The byte count is two per register. For example, 3 registers give 6.
      AppendData((byte) (quantity << 1));
      // Values must hold at least quantity entries, and only the first quantity entries are sent.
      for (ushort i = 0; i < quantity; i++)
        AppendData(values[i]);
      // The CRC is appended after the last register value because it covers the whole frame.
      AppendCRC();
    }
    public override ResponsePacket CreateResponsePacket() {
      return new Response(MaxResponseLength);
    }
    public override ushort MinResponseLength {
      get { return RESPONSE_PACKETLENGTH; }
    }
    public override ushort MaxResponseLength {
      get { return RESPONSE_PACKETLENGTH; }
    }
  }
}// LORRIRIA.Modbus.Packets.WriteMultipleRegisters
