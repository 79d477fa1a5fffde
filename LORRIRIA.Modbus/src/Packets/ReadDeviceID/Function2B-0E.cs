using System;
using System.Text;
using System.Collections.Generic;

namespace LORRIRIA.Modbus.Packets.ReadDeviceID
{
    /// <summary>
    /// ModbusByteQueue request packet for requesting Basic Identification Level data from
    /// a slave device.  
    /// </summary>
    public class Request : RequestPacket
    {
        /// <summary>
        /// Total length of a request packet.
        /// </summary>
        private const ushort REQUEST_PACKETLENGTH = 7;

        /// <summary>
        /// The minimum length of the reponse packet.  Object data may vary, so the 
        /// MaxResponseLength property may return a larger response packet.
        /// </summary>
        private const ushort MIN_RESPONSE_PACKETLENGTH = 10;

        /// <summary>
        /// Simple constructor for creating a Request packet specifically for Modbus function 
        /// code 2B-0E (encapsulated interface transport, Read Device Identification)
        /// </summary>
        /// <param name="slave">Slave address</param>
        public Request(byte slave) : base(REQUEST_PACKETLENGTH)
		{
            SetSlaveAddress(slave);

            SetFunctionCode((byte) Functions.ReadDeviceID);
            // Sub-function byte of the encapsulated transport, followed by the requested
            // identification level and the starting object id 0.
            AppendData((byte) DataTypeIds.ReadDevideID);
            AppendData((byte) ObjectIds.BasicDeviceIdentification);
            AppendData((byte) 0);
            AppendCRC();
		}

        /// <summary>
        /// Creates a ResponsePacket object using the parameters of the Request packet.
        /// </summary>
        /// <returns>Response packet for this type of request</returns>
        public override ResponsePacket CreateResponsePacket()
        {
            return new Response(MaxResponseLength);
        }

        /// <summary>
        /// Gets the minimum response packet length.  Actual response packet 
        /// lengths may be longer.
        /// </summary>
        public override UInt16 MinResponseLength
        {
            get { return MIN_RESPONSE_PACKETLENGTH; }
        }

        /// <summary>
        /// Gets the maximum expected length of the response packet.
        /// </summary>
        public override UInt16 MaxResponseLength
        {
            // The response length depends on the object strings the device returns, so the buffer
            // is sized to 256 bytes, the largest frame accepted.
            get { return 256; }
        }
    }

    public sealed class Response : ResponsePacket
    {
        private byte m_nObjectCount = 0;
        private List<string> m_strings = new List<string>(10);

        internal Response(UInt16 packetlength): base(packetlength)
        {
        }

        /// <summary>
        /// Called before each new response so that strings from an earlier exchange do not survive
        /// into this one.
        /// </summary>
        protected override void OnResponseStart()
        {
            m_nObjectCount = 0;
            m_strings.Clear();
        }

        /// <summary>
        /// The base handling runs first so that HasErrors reflects its result before the parsed
        /// strings are dropped.
        /// </summary>
        protected override void OnResponseEnd()
        {
            base.OnResponseEnd();

            // Clear data on any errors
            if (HasErrors)
                m_strings.Clear();
        }

        protected override bool ProcessResponseData(ByteQueue rxqueue, byte[] requestdata)
        {
            m_nObjectCount = 0;

            // Six header bytes are read unconditionally below, so a shorter queue is reported as a
            // timeout instead of underflowing the dequeue.
            if (rxqueue.Count < 6)
            {
                SetError(ModbusError.ResponseTimeout);
                return !HasErrors;
            }

            // These five header bytes are copied into the packet unchanged; the sixth header byte
            // is the object count.
            AppendData(rxqueue.Dequeue());
            AppendData(rxqueue.Dequeue());
            AppendData(rxqueue.Dequeue());
            AppendData(rxqueue.Dequeue());
            AppendData(rxqueue.Dequeue());

            // Extract object count
            m_nObjectCount = rxqueue.Dequeue();
            AppendData(m_nObjectCount);

            // Read object data
            for (byte i = 0; i < m_nObjectCount && !HasErrors; i++)
            {
                // Each object needs at least its id and length bytes; with fewer left, the error
                // ends the loop through its HasErrors condition.
                if (rxqueue.Count < 2)
                    SetError(ModbusError.ResponseTimeout);

                else
                {
                    // Read object ID
                    byte byObjectId = rxqueue.Dequeue();
                    // Objects must arrive in order 0, 1, 2 and so on. A missing or reordered id
                    // fails the whole response, because the name indexer relies on list position.
                    if (byObjectId != i)
                    {
                        SetError(ModbusError.ResponseDataError);
                        break;
                    }

                    AppendData(byObjectId);

                    // Read object length
                    byte byObjectLength = rxqueue.Dequeue();
                    AppendData(byObjectLength);

                    // Make sure object length is less than queue length
                    if (rxqueue.Count < byObjectLength)
                    {
                        SetError(ModbusError.ResponseTimeout);
                        break;
                    }

                    // Remember where this object's bytes begin in the packet buffer so they can be
                    // decoded in place after copying.
                    ushort nIndex = PacketIndex;
                    for (ushort j = 0; j < byObjectLength; j++)
                    {
                        AppendData(rxqueue.Dequeue());
                    }

                    string strObject = Encoding.ASCII.GetString(PacketData, nIndex, byObjectLength);
                    // Trailing NUL padding from the device is removed so callers get plain text.
                    m_strings.Add(strObject.TrimEnd(new char[] { '\0' }));

                }
            }

            return !HasErrors;
        }

        public string this[int index]
        {
            get
            {
                // An out-of-range index returns an empty string instead of throwing. Negative
                // indexes are not guarded.
                return index < Count ? m_strings[index] : "";
            }
        }

        public string this[string index]
        {
            get
            {
                // The name lookup is case-insensitive and maps to positions 0 to 6 of the basic
                // and regular identification objects. Unknown names return an empty string.
                switch(index.ToLower())
                {
                    case "vendorname": return this[0];
                    case "productcode": return this[1];
                    case "majorminorrevision" : return this[2];
                    case "vendorurl" : return this[3];
                    case "productname" : return this[4];
                    case "modelname" : return this[5];
                    case "userapplicationname" : return this[6];
                }
                return "";
            }
        }
 
        public int Count
        {
            get { return m_strings.Count; }
        }

        public string[] Strings
        {
            get {
                // After an error, callers get null rather than an empty array, so they can tell a
                // failed read from a device with no objects.
                if (HasErrors)
                    return null;

                string[] str = new string[m_strings.Count];
                for (int i = 0; i < m_strings.Count; i++)
                {
                    str[i] = m_strings[i].Substring(0);
                }
                return str;
            }
        }

    }

}
