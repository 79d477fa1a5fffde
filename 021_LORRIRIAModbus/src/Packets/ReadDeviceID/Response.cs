/*
 * Parses a Read Device Identification reply into a list of strings, one per object. Objects can be
 * looked up by position or by standard object name.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LORRIRIA.Modbus.Packets.ReadDeviceID {
  public sealed class Response : ResponsePacket {
    private byte m_nObjectCount = 0;
    private List<string> m_strings = new List<string>(10);
    //
    internal Response(ushort packetlength) : base(packetlength) {
    }

    /// <summary>
    /// Resets the parsed state so that reusing the instance does not keep strings from an earlier
    /// reply.
    /// </summary>
    protected override void OnResponseStart() {
      m_nObjectCount = 0;
      m_strings.Clear();
    }

    protected override void OnResponseEnd() {
      base.OnResponseEnd();
      // Clearing on error makes both indexers return empty strings after a failed reply.
      if (HasErrors)
        m_strings.Clear();
    }

    /// <summary>
    /// The payload must have 6 header bytes, of which the last is the object count. Each object
    /// then brings an id, a length byte and that many ASCII bytes. The ids must run 0, 1, 2 in
    /// order; a mismatch raises ResponseDataError. Too few queued bytes at any point raises
    /// ResponseTimeout. Every accepted byte is also appended to the packet.
    /// </summary>
    protected override bool ProcessResponseData(ByteQueue rxqueue, byte[] requestdata) {
      m_nObjectCount = 0;
      if (rxqueue.Count < 6)
        SetError(ModbusError.ResponseTimeout);
      else {
        AppendData(rxqueue.Dequeue());
        AppendData(rxqueue.Dequeue());
        AppendData(rxqueue.Dequeue());
        AppendData(rxqueue.Dequeue());
        AppendData(rxqueue.Dequeue());
        m_nObjectCount = rxqueue.Dequeue();
        AppendData(m_nObjectCount);
        //
        for (byte i = 0; i < m_nObjectCount && !HasErrors; i++) {
          if (rxqueue.Count < 2)
            SetError(ModbusError.ResponseTimeout);
          else {
            byte b = rxqueue.Dequeue();
            if (b != i)
              SetError(ModbusError.ResponseDataError);
            else {
              AppendData(b);
              byte l = rxqueue.Dequeue();
              AppendData(l);
              if (rxqueue.Count < l)
                SetError(ModbusError.ResponseTimeout);
              else {
                // Read String of Length bytes
                ushort r = this.PacketIndex;
                for (ushort b2 = 0; b2 < l; b2++) {
                  AppendData(rxqueue.Dequeue());
                }
                String s = Encoding.ASCII.GetString(this.PacketData, r, l);
                // Trailing NUL characters used as padding are removed from the decoded string.
                m_strings.Add(s.TrimEnd(new char[] { (char)0 }));
              }
            }
          }
        }
      }
      return !HasErrors;
    }

    public string this[int index] {
      // An index at or past Count yields an empty string instead of throwing.
      get { return index < Count ? m_strings[index] : String.Empty; }
    }

    public string this[string index] {
      get {
        // Matching ignores case, so "VendorName" and "vendorname" both give object 0. Names map to
        // positions 0 through 6, and unknown names give an empty string.
        switch (index.ToLower()) {
          case "vendorname": return this[0];
          case "productcode": return this[1];
          case "majorminorrevision": return this[2];
          case "vendorurl": return this[3];
          case "productname": return this[4];
          case "modelname": return this[5];
          case "userapplicationname": return this[6];
          default: return String.Empty;
        }
      }
    }

    public int Count {
      get { return m_strings.Count; }
    }

    public string[] Strings {
      get {
        // Returns null after an error; otherwise it returns a new array holding each string.
        if (HasErrors)
          return null;
        else {
          string[] s = new string[m_strings.Count];
          for (int i = 0; i < m_strings.Count; i++) {
            s[i] = m_strings[i].Substring(0); // return a copy
          }
          return s;
        }
      }
    }
  }
}// LORRIRIA.Modbus.Packets.ReadDeviceID
