/*
 * Maps four bytes of a shared Buffer, from a fixed offset, onto a float; Value reads and writes
 * the buffer directly on every access, so no copy of the number is kept here. The bits pass
 * through a NumericUnion rather than being computed arithmetically.
 */
using System; 
using System.Diagnostics;

namespace LORRIRIA.LDV
{
    public sealed class FloatField
    {
        Buffer m_buffer;
        int m_index;

        internal FloatField(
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

        float GetValue()
        {
            NumericUnion value = new NumericUnion();


            // Buffer byte m_index goes to union byte 3 and m_index + 3 to union byte 0; SetValue
            // uses the mirror mapping, so a stored float reads back with the same bits.
            for (int i = 0; i <= 3; ++i)
            {
                value[i] = m_buffer[m_index + 3 - i];
            }

            return value.AsSingle;
        }

        void SetValue(
            float value
            )
        {
            NumericUnion floatValue = new NumericUnion();
            floatValue.AsSingle = value;

            for (int i = 0; i <= 3; ++i)
            {
                m_buffer[m_index + i] = floatValue[3 - i];
            }
        }

        public float Value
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
