/*
 * Maps four bytes of a shared Buffer, from a fixed offset, onto an unsigned 32-bit integer stored
 * big-endian; Value reads and writes the buffer directly on every access.
 */
using System; 
using System.Diagnostics;

namespace LORRIRIA.LDV
{
    public sealed class UInt32Field
    {
        Buffer m_buffer;
        int m_index;
   
        internal UInt32Field(
            Buffer buffer,
            int index
            )
        {
            Debug.Assert(buffer != null, "bytes = null");
            Debug.Assert(index < buffer.Length, "index > bytes.Length");
            Debug.Assert((index + 1) < buffer.Length, "sent to small");
 
            m_buffer = buffer;
            m_index = index;
        }

        uint GetValue()
        {
            uint value = 0;


            // Each pass shifts the earlier bytes up, so bytes 12 34 56 78 read as 0x12345678.
            for (int i = 0; i <= 3; ++i)
            {
                value <<= 8;
                value |= m_buffer[m_index + i];
            }

            return value;
        }

        void SetValue(
            uint value
            )
        {
            // Writes from the last byte back, placing 0x78 of 0x12345678 at m_index + 3 and 0x12
            // at m_index.
            for (int i = 3; i >= 0; --i)
            {
                m_buffer[m_index + i] = (byte)(value & 0xff);
                value >>= 8;
            }
        }

        public uint Value
        {
            get
            {
                return GetValue();
            }
            set
            {
                SetValue(value);
            }
        }
     }
}
