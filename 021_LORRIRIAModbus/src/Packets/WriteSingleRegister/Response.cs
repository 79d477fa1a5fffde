using System;

namespace LORRIRIA.Modbus.Packets.WriteSingleRegister {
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
  public sealed class Response : WriteResponsePacket {
    /// <summary>
    /// The base class compares the echoed address and value against the request, and any difference
    /// fails the reply with ResponseDataError.
    /// </summary>
    internal Response(ushort packetlength) : base(packetlength) {
    }
  }
}// LORRIRIA.Modbus.Packets.WriteSingleRegister
