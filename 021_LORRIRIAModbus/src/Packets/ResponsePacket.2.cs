/*
 * Shared parsing for two kinds of reply payload. Read replies carry a byte count followed by that
 * many bytes, which derived classes read either as raw bytes or as 16-bit words. Write replies
 * echo four bytes of the request, and each echoed byte is checked against what was sent.
 */
using LORRIRIA.Classes;
using System;

namespace LORRIRIA.Modbus.Packets {
  public class ReadBytesOrWordsResponsePacket : ResponsePacket {
    private byte m_nByteCount;
    protected ReadBytesOrWordsResponsePacket(ushort packetlength) : base(packetlength) {
    }
    protected override void OnResponseStart() {
      m_nByteCount = 0;
    }
    protected override void OnResponseEnd() {
      base.OnResponseEnd();
      if (HasErrors)
        m_nByteCount = 0;
    }
    /// <summary>
    /// Reads the count byte, then exactly that many data bytes, appending all of them. If either
    /// the count or the data has not fully arrived in the queue, the reply fails with
    /// ResponseTimeout.
    /// </summary>
    protected override bool ProcessResponseData(ByteQueue rxqueue, byte[] requestdata) {
      m_nByteCount = 0;
      if (rxqueue.Count < 1)
        SetError(ModbusError.ResponseTimeout);
      else {
        // get byte count
        m_nByteCount = rxqueue.Dequeue();
        AppendData(m_nByteCount);
        if (rxqueue.Count < m_nByteCount)
          SetError(ModbusError.ResponseTimeout);
        else {
          // read value bytes
          for (ushort b = 0; b < m_nByteCount; b++) {
            AppendData(rxqueue.Dequeue());
          }
        }
      }
      return !HasErrors;
    }
    protected byte ByteCount {
      get { return m_nByteCount; }
    }
    protected byte WordCount {
      // Halves the byte count, dropping any odd byte. For example, 7 bytes give 3 words.
      get { return (byte) (m_nByteCount >> 1); }
    }
  }
  //
  public class ReadBytesResponsePacket : ReadBytesOrWordsResponsePacket {
    protected ReadBytesResponsePacket(ushort packetlength) : base(packetlength) {
    }
    protected byte[] GetData() {
      // Offset 3 skips the slave address, function code and byte count.
      return this.GetByteData(3, ByteCount);
    }

    public ushort this[int index] {
      get {
        if (index < 0) throw new IndexOutOfRangeException();
        if (index >= Count) throw new IndexOutOfRangeException();
        // The index is bounds-checked against the byte count, so index 0 reads packet offset 3.
        return GetByte((ushort)(3 + index)); // index 0 is at offset 3
      }
    }

    public byte Count {
      get { return ByteCount; }
    }
  }
  // for multiple registers
  //
  public class ReadWordsResponsePacket : ReadBytesOrWordsResponsePacket {
    protected ReadWordsResponsePacket(ushort packetlength) : base(packetlength) {
    }
    protected ushort[] GetData() {
      return this.GetWordData(3, WordCount);
    }

    public ushort this[int index] {
      get {
        if (index < 0) throw new IndexOutOfRangeException();
        if (index >= Count) throw new IndexOutOfRangeException();
        // Each word takes two bytes. For example, index 2 reads offset 3 + 4 = 7.
        return GetWord((ushort)(3 + index * 2)); // index 0 is at offset 3
      }
    }

    public byte Count {
      get { return WordCount; }
    }
  }
  // for write commands i.e. WriteSingleCoil, WriteSingleRegister and WriteMultipleRegisters
  public class WriteResponsePacket : ResponsePacket {
    protected WriteResponsePacket(ushort packetlength) : base(packetlength) {
    }

    /// <summary>
    /// Compares the next four received bytes, address and value or quantity, with the request bytes
    /// at the same position, starting from the current PacketIndex. The first mismatch sets
    /// ResponseDataError and stops the loop. Fewer than four queued bytes gives ResponseTimeout.
    /// </summary>
    protected override bool ProcessResponseData(ByteQueue rxqueue, byte[] requestdata) {
      if (rxqueue.Count < 4)
        SetError(ModbusError.ResponseTimeout);
      else {
        ushort r = PacketIndex;
        for (ushort i = 0; i < 4 && !HasErrors; i++) {
          byte b = rxqueue.Dequeue();
          if (b != requestdata[r++])
            SetError(ModbusError.ResponseDataError);
          else {
            AppendData(b);
          }
        }
      }
      return !HasErrors;
    }
  }
}// LORRIRIA.Modbus.Packets
