/*
 * Views eight bytes of a Buffer, from a fixed offset, as a big-endian 64-bit number and as a
 * ProgramID. m_programID is a cached decode of those bytes. Each component property calls
 * UpdateProgramID first, so it reflects the buffer's current contents even after other code has
 * written to the buffer. The Value setter writes bytes only and leaves the cache to be refreshed
 * on the next read.
 */
using System; 

namespace LORRIRIA.LDV
{
    public sealed class ProgramIDField
    {
        ProgramID m_programID = null;

        Buffer m_buffer = null;
        byte m_index = 0;
   

        internal ProgramIDField(
            Buffer buffer,
            byte index
            )
        {
            m_buffer = buffer;
            m_index = index;
            m_programID = new ProgramID(GetUInt64());
        }

        private UInt64 GetUInt64()
        {
            UInt64 value = 0;

            // The first byte ends up in the top 8 bits: bytes 01 02 03 04 05 06 07 08 give
            // 0x0102030405060708.
            for (int i = 0; i < 8; ++i)
            {
                value <<= 8;
                value |= m_buffer[m_index + i];
            }

            return value;
        }

        private void SetUInt64(
            UInt64 value
            )
        {
            // Fills from the last byte backwards, so the low byte of value lands at m_index + 7.
            for (int i = 7; i >= 0; --i)
            {
                 m_buffer[m_index + i] = (byte)(value & 0xff);
                 value >>= 8;
            }
        }

        private void UpdateProgramID()
        {
            UInt64 value = GetUInt64();

            // Rebuilding only on a change keeps repeated property reads from creating a new
            // ProgramID each time.
            if (m_programID.AsUInt64 != value)
                m_programID = new ProgramID(GetUInt64());
        }

        /// <summary>
        /// Read-only here; writing goes through Value.
        /// </summary>
        public UInt64 AsUInt64
        {
            get
            {
                return GetUInt64();
            }
        }

        public byte Format
        {
            get
            {
                UpdateProgramID();
                return m_programID.Format;
            }
        }

        public byte ChannelType
        {
            get
            {
                UpdateProgramID();
                return m_programID.ChannelType;
            }
        }

        public ushort DeviceClass
        {
            get
            {
                UpdateProgramID();
                return m_programID.DeviceClass;
            }
        }

        public byte DeviceSubClass
        {
            get
            {
                UpdateProgramID();
                return m_programID.DeviceSubClass;
            }
        }

        public byte MajorDeviceClass
        {
            get
            {
                UpdateProgramID();
                return m_programID.MajorDeviceClass;
            }
        }

        public uint Manufacturer
        {
            get
            {
                UpdateProgramID();
                return m_programID.Manufacturer;
            }
        }

        public byte MinorDeviceClass
        {
            get
            {
                UpdateProgramID();
                return m_programID.MinorDeviceClass;
            }
        }

        public byte Model
        {
            get
            {
                UpdateProgramID();
                return m_programID.Model;
            }
        }

        public ProgramID Value
        {
            get
            {
                return new ProgramID(AsUInt64);
            }
            set
            {
                SetUInt64(value.AsUInt64);
            }
        }

        public override string ToString()
        {
            UpdateProgramID();

            return m_programID.ToString();
        }
    }
}
