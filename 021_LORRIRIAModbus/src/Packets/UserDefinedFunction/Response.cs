/*
 * Reads a fixed number of payload bytes set by the matching request. It fails with ResponseTimeout
 * if fewer than that many are queued.
 */
using LORRIRIA.Classes;
using System;

namespace LORRIRIA.Modbus.Packets.UserDefinedFunction {
  public class Response : ResponsePacket {
    private ushort m_nDataLength = 0;
    //
    //
    protected internal Response(ushort datalength) : base(256) {
      m_nDataLength = datalength;
    }

    protected override bool ProcessResponseData(ByteQueue rxqueue, byte[] requestdata) {
      if (rxqueue.Count < m_nDataLength)
        SetError(ModbusError.ResponseTimeout);
      else {
        for (ushort i = 0; i < m_nDataLength; i++)
          AppendData(rxqueue.Dequeue());
      }
      return !HasErrors;
    }

		public byte[] Data {
			// Returns everything written to the packet so far, from offset 0 up to PacketIndex.
			get { return GetByteData(0, PacketIndex); }
		}

  }
}// LORRIRIA.Modbus.Packets.UserDefinedFunction
