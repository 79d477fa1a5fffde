/*
 * Holds one Modbus frame in a fixed-size byte array with a write cursor: slave address at 0,
 * function code at 1, and AppendData writing from index 2 onward with words stored high byte
 * first. Writes go through SetByte or SetWord, which check bounds and refuse changes once
 * SetReadOnly has been called; readers use GetByte and GetWord. An error code is carried along and
 * surfaced by HasErrors, ThrowError and CheckError.
 */
using System;

namespace LORRIRIA.Modbus.Packets
{
    public class Packet
    {
        protected const byte SLAVE_BROADCAST = 0;
        /// <summary>
        /// High bit of the function code, set by a device in an exception reply, for example 0x83
        /// answering function 0x03.
        /// </summary>
        protected const byte MODBUS_EXCEPTION = 128;
        protected const byte INDEX_SLAVEADDRESS = 0;
        protected const byte INDEX_FUNCTIONCODE = 1;
        protected const byte INDEX_FUNCTIONDATA = 2;
        public const ushort MIN_PACKETLENGTH = 4;
        public const ushort MAX_PACKETLENGTH = 256;

        /// <summary>
        /// The buffer size is fixed here; appending past it throws IndexOutOfRangeException.
        /// </summary>
        protected Packet(ushort packetlength)
        {
            m_packetdata = new byte[packetlength];
            Reset();
        }

        protected void AppendData(byte b)
        {
            SetByte(m_packetIndex, b);
            m_packetIndex++;
        }
        protected void AppendData(byte[] b)
        {
            for (int index = 0; index < b.Length; index++)
                AppendData(b[index]);
        }

        protected void AppendData(byte b, byte count)
        {
            for (byte index = 0; index < count; index++)
                AppendData(b);
        }

        /// <summary>
        /// Big-endian: 0x1234 is stored as 0x12 then 0x34.
        /// </summary>
        protected void AppendData(ushort u)
        {
            SetWord(m_packetIndex, u);
            m_packetIndex += 2;
        }

        protected void CheckError()
        {
            if (m_error != ModbusError.NoError)
                throw new ModbusException(m_error);
        }
        protected void CheckIndex(int index)
        {
            if ((index < 0) || (index >= m_packetdata.Length))
            {
                throw new IndexOutOfRangeException();
            }
        }
        protected void CheckReadOnly()
        {
            if (m_readOnly == true)
                throw new ApplicationException("This packet is ReadOnly");
        }

        /// <summary>
        /// Returns the live buffer, which also holds unused bytes past PacketLength.
        /// </summary>
        protected internal byte[] PacketData { get { return m_packetdata; } }

        protected byte GetByte(ushort index)
        {
            CheckIndex(index);
            return m_packetdata[index];
        }
        protected byte GetByte(ref ushort index)
        {
            CheckIndex(index + 1);
            byte b = GetByte(index);
            index += 1;

            return b;
        }
        protected ushort GetWord(ushort index)
        {
            CheckIndex(index + 1);
            ushort result = m_packetdata[index];

            result <<= 8;
            result |= m_packetdata[index + 1];

            return result;
        }
        protected ushort GetWord(ref ushort index)
        {
            CheckIndex(index + 2);
            ushort b = GetWord(index);
            index += 2;
            return b;
        }

        /// <summary>
        /// Clamps to the cursor: with the cursor at 2, removing 5 leaves it at 0.
        /// </summary>
        protected void UnAppendData(byte count)
        {
            if (count > (m_packetIndex))
                count = (byte)m_packetIndex;
            m_packetIndex -= count;
        }
        /// <summary>
        /// Moves the cursor back past the two header bytes and makes the packet writable again;
        /// buffer contents and the error code stay as they were.
        /// </summary>
        protected void Reset()
        {
            m_packetIndex = 2;
            m_readOnly = false;
        }

        protected ushort PacketIndex { get { return m_packetIndex; } }
        /// <summary>
        /// Same as the cursor, so it includes the two header bytes: a header plus four data bytes
        /// gives 6.
        /// </summary>
        protected internal ushort PacketLength { get { return m_packetIndex; } }
        protected bool ReadOnly { get { return m_readOnly; } }

        protected void SetByte(int index, byte b)
        {
            CheckReadOnly();
            CheckIndex(index);
            m_packetdata[index] = b;
        }
        protected void SetError(ModbusError error)
        {
            m_error = error;
        }
        protected void SetFunctionCode(byte code)
        {
            SetByte(INDEX_FUNCTIONCODE, code);
        }
        protected void SetReadOnly()
        {
            m_readOnly = true;
        }
        protected void SetSlaveAddress(byte slave)
        {
            SetByte(INDEX_SLAVEADDRESS, slave);
        }
        protected void SetWord(int index, ushort u)
        {
            CheckReadOnly();
            CheckIndex(index + 1);
            m_packetdata[index + 0] = ModbusTool.HiByte(u);
            m_packetdata[index + 1] = ModbusTool.LoByte(u);
        }

        /// <summary>
        /// Public counterpart of CheckError with the same test.
        /// </summary>
        public void ThrowError()
        {
            if (HasErrors == true) throw new ModbusException(m_error);
        }

        public byte FunctionCode { get { return GetByte(INDEX_FUNCTIONCODE); } }
        public ModbusError Error { get { return m_error; } }
        public bool HasErrors { get { return (m_error != ModbusError.NoError); } }
        public bool IsValid { get { return (m_error == ModbusError.NoError); } }

        public byte SlaveAddress { get { return GetByte(INDEX_SLAVEADDRESS); } }

        byte[] m_packetdata;
        ushort m_packetIndex;
        bool m_readOnly = false;
        ModbusError m_error = ModbusError.NoError;
    }
}
