/*
 * Builds an arbitrary Modbus request in a 256-byte buffer. The caller adds payload bytes or words
 * with Add and must finish with AddCRC before sending.
 */
namespace LORRIRIA.Modbus.Packets.UserDefinedFunction {
  public class Request : RequestPacket {
    private ushort m_nResponseDataLength = 0;

    public Request(byte slave, byte function, ushort responseDataLength) : 
      base(256) {

      m_nResponseDataLength = responseDataLength;

      SetSlaveAddress(slave);
      SetFunctionCode(function);
    }

    public void Add(byte b) {
      AppendData(b);
    }

    public void Add(ushort u) {
      AppendData(u);
    }

    public void AddCRC() {
      AppendCRC();
    }

    public override ResponsePacket CreateResponsePacket() {
      return new Response(m_nResponseDataLength);
    }
    public override ushort MinResponseLength {
      // 4 covers slave address, function code and the two CRC bytes. For example, a data length of
      // 6 expects a 10-byte reply.
      get { return (ushort) (4 + m_nResponseDataLength); } // min is also max length
    }
    public override ushort MaxResponseLength {
      get { return (ushort) (4 + m_nResponseDataLength); } // min is also max length
    }
  }
}// LORRIRIA.Modbus.Packets.UserDefinedFunction
