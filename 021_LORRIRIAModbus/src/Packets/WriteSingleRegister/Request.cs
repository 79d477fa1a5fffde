using System;

namespace LORRIRIA.Modbus.Packets.WriteSingleRegister {
  // Request[0] - slave address
  // Request[1] - function code
  // Request[2,3] - address (high first followed by low), 0x0000 to 0xFFFF
  // Request[4,5] - register value high first followed by low
  // Request[6,7] - CRC

  // Response[0] - slave address
  // Response[1] - function code
  // Response[2,3] - address (high first followed by low), 0x0000 to 0xFFFF
  // Response[4,5] - register value high first followed by low
  // Response[6,7] - CRC

  // Exception Response[0] - slave address
  // Exception Response[1] - function code | 0x80 (high bit set)
  // Exception Response[2] - exception code
  //    01	ILLEGAL FUNCTION
  //    02	ILLEGAL DATA ADDRESS
  //    03	ILLEGAL DATA VALUE
  //    04	SLAVE DEVICE FAILURE
  //    05	ACKNOWLEDGE
  //    06	SLAVE DEVICE BUSY
  //    08	MEMORY PARITY ERROR
  //    0A	GATEWAY PATH UNAVAILABLE
  //    0B	GATEWAY TARGET DEVICE FAILED TO RESPOND
  public sealed class Request : RequestPacket {
    /// <summary>
    /// The request and the echoed reply are both a fixed 8 bytes.
    /// </summary>
    private const ushort REQUEST_PACKETLENGTH = 8;
    private const ushort RESPONSE_PACKETLENGTH = 8;
    /// <summary>
    /// Address and value are each appended as two bytes, in the high-then-low order shown above.
    /// </summary>
    public Request(byte slave, ushort address, ushort registervalue) : base(REQUEST_PACKETLENGTH) {
      SetSlaveAddress(slave);
      SetFunctionCode((byte) ModbusFunctionCode.WriteSingleRegister);
      AppendData(address);
      AppendData(registervalue);
      // The CRC must follow the value because it is computed over all earlier bytes.
      AppendCRC();
    }
    public override ResponsePacket CreateResponsePacket() {
      return new Response(MaxResponseLength);
    }
    /// <summary>
    /// Minimum and maximum are both 8 because the reply is a pure echo.
    /// </summary>
    public override ushort MinResponseLength {
      get { return RESPONSE_PACKETLENGTH; }
    }
    public override ushort MaxResponseLength {
      get { return RESPONSE_PACKETLENGTH; }
    }
  }
}// LORRIRIA.Modbus.Packets.WriteSingleRegister
