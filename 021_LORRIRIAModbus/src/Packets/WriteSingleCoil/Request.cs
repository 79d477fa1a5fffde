using System;

namespace LORRIRIA.Modbus.Packets.WriteSingleCoil {
  //Request[0] - slave address
  //Request[1] - function code
  //Request[2,3] - address, 0x0000 to 0xFFFF
  //Request[4,5] - coil value, 0xFF00 (on) or 0x0000 (off)
  //Request[6,7] - CRC

  //Response[0] - slave address
  //Response[1] - function code
  //Response[2,3] - address, 0x0000 to 0xFFFF
  //Response[4,5] - coil value, 0xFF00 (on) or 0x0000 (off)
  //Response[6,7] - CRC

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
  public class Request : RequestPacket {
    /// <summary>
    /// The request and its echoed reply are both exactly 8 bytes.
    /// </summary>
    private const ushort REQUEST_PACKETLENGTH = 8;
    private const ushort RESPONSE_PACKETLENGTH = 8;
    /// <summary>
    /// The coil value is written unchanged, so the caller must pass 0xFF00 for on or 0x0000 for
    /// off.
    /// </summary>
    public Request(byte slave, ushort address, ushort coilvalue) : base(REQUEST_PACKETLENGTH) {
      SetSlaveAddress(slave);
      SetFunctionCode((byte) ModbusFunctionCode.WriteSingleCoil);
      AppendData(address);
      AppendData(coilvalue);
      // The CRC is added after the address and value because it covers both.
      AppendCRC();
    }
    public override ResponsePacket CreateResponsePacket() {
      return new Response(MaxResponseLength);
    }
    /// <summary>
    /// The echo length never varies, so minimum and maximum are the same.
    /// </summary>
    public override ushort MinResponseLength {
      get { return RESPONSE_PACKETLENGTH; }
    }
    public override ushort MaxResponseLength {
      get { return RESPONSE_PACKETLENGTH; }
    }
  }
}// LORRIRIA.Modbus.Packets.WriteSingleCoil
