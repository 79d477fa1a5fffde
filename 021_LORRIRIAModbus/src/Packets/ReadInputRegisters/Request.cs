using System;

namespace LORRIRIA.Modbus.Packets.ReadInputRegisters {
  //Request[0] - slave address
  //Request[1] - function code
  //Request[2, 3] - starting address, 0x0000 to 0xFFFF
  //Request[4, 5] - quantity of input registers, 1 to 125 (0x7D)
  //Request[6, 7] - CRC

  //Response[0] - slave address
  //Response[1] - function code
  //Response[2] - byte count
  //Response[3 to (2 + byte count)] - input registers data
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
  public class Request : RequestPacket {
    private const ushort REQUEST_PACKETLENGTH = 8;
    private ushort m_nResponseLength = 0;
    /// <summary>
    /// The quantity is passed through unchecked. The header lists 1 to 125 registers.
    /// </summary>
    public Request(byte slave, ushort address, ushort quantity) : base(REQUEST_PACKETLENGTH) {
      // response length 5 + 2 * Quantity
      m_nResponseLength = 5;
      // The 5 framing bytes plus two bytes per register. For example, 10 registers give 25 bytes.
      m_nResponseLength += (ushort) (quantity * 2);
      //
      SetSlaveAddress(slave);
      SetFunctionCode((byte) ModbusFunctionCode.ReadInputRegisters);
      AppendData(address);
      AppendData(quantity);
      // The CRC is appended last so that it covers every preceding byte.
      AppendCRC();
    }
    public override ResponsePacket CreateResponsePacket() {
      return new Response(MaxResponseLength);
    }
    /// <summary>
    /// A fixed-size reply, so minimum and maximum are the same.
    /// </summary>
    public override ushort MinResponseLength {
      get { return m_nResponseLength; }
    }
    public override ushort MaxResponseLength {
      get { return m_nResponseLength; }
    }
  }
}// LORRIRIA.Modbus.Packets.ReadInputRegisters
