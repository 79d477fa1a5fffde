/*
 * Views six bytes of a Buffer as a 48-bit big-endian number and as a NeuronID. AsUInt64 and the
 * Value getter read the buffer on every call. m_neuronID is a cached NeuronID that ToString
 * refreshes only when the buffer bytes have changed since it was built.
 */
using System; 

namespace LORRIRIA.LDV
{
    public sealed class NeuronIDField
    {
        public const byte BUFFER_SIZE = 6;

        private Buffer m_buffer = null;
        private byte m_index = 0;

        private NeuronID m_neuronID = null;

        internal NeuronIDField(
            Buffer buffer, 
            byte index
            )
        {
            System.Diagnostics.Debug.Assert(
                buffer != null, 
                "ToBytes is null."
                );

            System.Diagnostics.Debug.Assert(
                index < buffer.Length,
                "NvIndex exceeds bytes length."
                );

            System.Diagnostics.Debug.Assert(
                (index + BUFFER_SIZE) <= buffer.Length,
                "ToBytes is too small."
                );

            m_buffer = buffer;
            m_index = index;

            m_neuronID = new NeuronID(GetUInt64());
        }

        private UInt64 GetUInt64()
        {
            UInt64 value = 0;

            // Shifts each byte in from the right, so bytes 00 01 02 03 04 05 give 0x000102030405.
            for (byte i = 0; i <= 5; ++i)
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
            // Writes the lowest byte to the last position first; bits of value above the low 48
            // are not stored.
            for (byte i = 0; i <= 5; ++i)
            {
                m_buffer[m_index + (5 - i)] = (byte)(value & 0xff);
                value >>= 8;
            }
        }

        private void UpdateNeuronID()
        {
            UInt64 value = GetUInt64();

            // The cache is replaced only when the stored number differs, so repeated ToString
            // calls on an unchanged buffer reuse the same object.
            if (m_neuronID.AsUInt64 != value)
                m_neuronID = new NeuronID(GetUInt64());
        }

        public UInt64 AsUInt64
        {
            get
            {
                return GetUInt64();
            }
            set
            {
                SetUInt64(value);
            }
        }

        public NeuronID Value
        {
            get
            {
                return new NeuronID(AsUInt64);
            }
            set
            {
                SetUInt64(value.AsUInt64);
            }
        }

        public override string ToString()
        {
            UpdateNeuronID();

            return m_neuronID.ToString();
        }
    }
}
