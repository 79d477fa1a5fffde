/*
 * Parses a Modbus reply from a received byte queue into this packet's buffer. WaitForResponse
 * resets the packet and waits for bytes. ProcessResponse then reads the header, checks it against
 * the request, hands the data to the subclass's ProcessResponseData and finally checks the CRC.
 * Problems are recorded with SetError instead of thrown, so callers read HasErrors and Error
 * afterwards.
 */
using System;

namespace LORRIRIA.Modbus.Packets
{
    public abstract class ResponsePacket : Packet
    {
        private const ushort RESPONSETIMEOUT_DEFAULT = 500;
        private ushort m_responseTimeout = RESPONSETIMEOUT_DEFAULT;

        protected ResponsePacket(ushort packetlength) : base(packetlength)
        {

        }

        private bool ProcessResponseCRC(ByteQueue rxqueue)
        {
            // Too few bytes left is reported as a timeout rather than a CRC fault.
            if (rxqueue.Count < 2)
            {
                SetError(ModbusError.ResponseTimeout);
            }
            else
            {
                // Computed over header and data only, before the received CRC bytes are appended;
                // the wire order is low byte then high.
                ushort crc = ModbusTool.CRC16(PacketData, PacketIndex);
                ushort lo = rxqueue.Dequeue();
                ushort hi = rxqueue.Dequeue();

                AppendData((byte)lo);
                AppendData((byte)hi);
                if ((ModbusTool.HiByte(crc) != hi) || (ModbusTool.LoByte(crc) != lo))
                {
                    SetError(ModbusError.InvalidCRC);
                }
            }
            return (!HasErrors);
        }
        private bool ProcessResponseHeader(ByteQueue rxqueue)
        {
            if (rxqueue.Count < 2)
            {
                SetError(ModbusError.ResponseTimeout);
            }
            else
            {
                SetSlaveAddress(rxqueue.Dequeue());
                SetFunctionCode(rxqueue.Dequeue());
            }
            return (!HasErrors);
        }

        protected byte[] GetByteData(ushort index, ushort count)
        {
            return GetByteData(ref index, count);
        }
        /// <summary>
        /// Returns null once the packet has an error; otherwise index advances by count, or by two
        /// per word in GetWordData.
        /// </summary>
        protected byte[] GetByteData(ref ushort index, ushort count)
        {
            if (HasErrors) return null;

            byte[] data = new byte[count];
            for (ushort m = 0; m < count; m++, index += 1)
                data[m] = GetByte(index);

            return data;
        }

        protected ushort[] GetWordData(ushort index, ushort count)
        {
            return GetWordData(ref index, count);
        }
        protected ushort[] GetWordData(ref ushort index, ushort count)
        {
            if (HasErrors) return null;

            ushort[] data = new ushort[count];
            for (ushort m = 0; m < count; m++, index += 2)
                data[m] = GetWord(index);

            return data;
        }

        protected virtual void OnResponseStart()
        {
        }
        protected virtual void OnResponseEnd()
        {
        }

        protected bool ProcessResponse(RequestPacket request, ByteQueue rxqueue)
        {
            OnResponseStart();

            // A broadcast that expects no reply fails here before anything is read from the queue.
            if (request.IsBroadcast)
            {
                if (!request.HasBroadcastResponse)
                {
                    SetError(ModbusError.NoResponseFromBroadcast);
                    return false;
                }
            }

            if (ProcessResponseHeader(rxqueue))
            {
                if (SlaveAddress != request.SlaveAddress)
                {
                    SetError(ModbusError.UnexpectedSlave);
                }
                else
                {
                    // Any function code with the high bit set, such as 0x83, is an exception
                    // reply, and its data isn't parsed.
                    if ((FunctionCode & MODBUS_EXCEPTION) == MODBUS_EXCEPTION)
                    {
                        SetError(ModbusError.RequestException);
                    }
                    else
                    {
                        if (FunctionCode != request.FunctionCode)
                            SetError(ModbusError.UnexpectedFunction);
                    }
                }
            }

            if (HasErrors)
                return false;

            if (!ProcessResponseData(rxqueue, request.PacketData))
                return false;

            if (!ProcessResponseCRC(rxqueue))
                return false;
            // Read-only and OnResponseEnd only follow a fully valid reply, while OnResponseStart
            // ran regardless.
            SetReadOnly();
            OnResponseEnd();

            return true;
        }

        protected abstract bool ProcessResponseData(ByteQueue rxqueue, byte[] requestdata);

        protected void WaitForBytes(ByteQueue rxqueue, ushort count)
        {
            // A timeout of 0 falls back to the 500 default.
            ushort responseTimeout = m_responseTimeout == 0 ? RESPONSETIMEOUT_DEFAULT : m_responseTimeout;
            rxqueue.Wait(count, responseTimeout);
        }

        public ushort ResponseTimeout { get { return m_responseTimeout; } set { m_responseTimeout = value; } }

        public bool WaitForResponse(RequestPacket request, ByteQueue rxqueue)
        {
            // Reset also clears the read-only flag left by a previous successful parse, which lets
            // Transact reuse one response object across attempts.
            Reset();
            SetError(ModbusError.NoError);

            // Waits on the queue for the largest possible reply within the timeout, then parses
            // whatever is present.
            WaitForBytes(rxqueue, request.MaxResponseLength);

            return ProcessResponse(request, rxqueue);
        }
    }
}
