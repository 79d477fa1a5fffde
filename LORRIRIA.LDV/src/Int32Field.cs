/*
 * Presents four bytes of a Buffer as a signed 32-bit integer by delegating to a UInt32Field at the
 * same offset, so it shares that field's byte order.
 */
using System; 
using System.Diagnostics;

namespace LORRIRIA.LDV
{
    public sealed class Int32Field
    {
        UInt32Field m_uint32;

        internal Int32Field(
            Buffer buffer,
            int index
            )
        {
            Debug.Assert(buffer != null, "bytes = null");
            Debug.Assert(index < buffer.Length, "index > bytes.Length");
            Debug.Assert((index + 1) < buffer.Length, "sent to small");

            m_uint32 = new UInt32Field(buffer, index);
        }

        public int Value
        {
            get
            {
                // In the default unchecked context this cast only reinterprets the bits:
                // 0xFFFFFFFF reads as -1, and setting -1 writes 0xFFFFFFFF.
                return (int)m_uint32.Value;
            }
            set
            {
                m_uint32.Value = (UInt32)value;
            }
        }
    }
}
