using System;

namespace LORRIRIA.Modbus.Packets.ReadDiscreteInputs {
  //Request[0] - slave address
  //Request[1] - function code
  //Request[2, 3] - starting address, 0x0000 to 0xFFFF
  //Request[4, 5] - quantity of inputs, 1 to 2000 (0x7D0)
  //Request[6, 7] - CRC

  //Response[0] - slave address
  //Response[1] - function code
  //Response[2] - byte count
  //Response[3 to (2 + byte count)] - inputs
  //   if quantity of inputs isn't a multiple of 8, the remaining bits are padded with zeroes
  //Response[3 + byte count, 4 + byte count] - CRC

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
    private const ushort REQUEST_PACKETLENGTH = 8;
    private ushort m_nResponseLength = 0;
    /// <summary>
    /// The quantity is passed through unchecked. The header gives 1 to 2000 as the allowed range.
    /// </summary>
    public Request(byte slave, ushort address, ushort quantity) : base(REQUEST_PACKETLENGTH) {
      // response length 5 + Math.Ceiling(Quantity / 8)
      // Increment response length to round (Quantity / 8) up.
      m_nResponseLength = 5;
      // The 5 covers slave, function, byte count and the CRC. For example, 20 inputs give
      // ceiling(2.5) = 3 data bytes, so the reply is 8 bytes.
      m_nResponseLength += (byte) Math.Ceiling(quantity / 8.0);
      //
      SetSlaveAddress(slave);
      SetFunctionCode((byte) ModbusFunctionCode.ReadDiscreteInputs);
      AppendData(address);
      AppendData(quantity);
      // The CRC must come after all other bytes because it is computed over them.
      AppendCRC();
    }
    public override ResponsePacket CreateResponsePacket() {
      return new Response(MaxResponseLength);
    }
    /// <summary>
    /// The reply size depends only on the quantity, so there is no variable part to allow for.
    /// </summary>
    public override ushort MinResponseLength {
      get { return m_nResponseLength; }
    }
    public override ushort MaxResponseLength {
      get { return m_nResponseLength; } // Minimum is also maximum
    }
  }
}// LORRIRIA.Modbus.Packets.ReadDiscreteInputs
