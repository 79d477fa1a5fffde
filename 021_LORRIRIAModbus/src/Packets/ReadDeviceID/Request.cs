/*
 * Builds the 7-byte Read Device Identification request: slave address, function 0x2B, MEI type
 * 0x0E, the basic-identification code, starting object 0, and a 2-byte CRC.
 */
namespace LORRIRIA.Modbus.Packets.ReadDeviceID {
  public class Request : RequestPacket {
    private const ushort REQUEST_PACKETLENGTH = 7;
    /// <summary>
    /// 10 = address + function + the 6 header bytes that the Response reads before any object + 2
    /// CRC bytes, which is a reply holding zero objects.
    /// </summary>
    private const ushort MIN_RESPONSE_PACKETLENGTH = 10;
    public Request(byte slave) : base(REQUEST_PACKETLENGTH) {
      SetSlaveAddress(slave);
      SetFunctionCode((byte) ModbusFunctionCode.ReadDeviceIdentification);
      AppendData((byte) 0x0E); // MEI_TYPE
      AppendData((byte) 0x01); // READ_DEVICE_ID_CODE: 01 - request basic device identification
      AppendData((byte) 0x00); // OBJECT_ID
      AppendCRC();
    }
    public override ResponsePacket CreateResponsePacket() {
      return new Response(MaxResponseLength);
    }
    public override ushort MinResponseLength {
      get { return MIN_RESPONSE_PACKETLENGTH; } // empty response
    }
    public override ushort MaxResponseLength {
      get { return MAX_PACKETLENGTH; } // response could be as large as 256 bytes
    }
  }
}// LORRIRIA.Modbus.Packets.ReadDeviceID
