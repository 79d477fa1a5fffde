using System;
using System.Text;

namespace LORRIRIA.N2
{
    //*************************************************************************
    /// <summary>
    /// Provides a way to write N2 frames.
    /// </summary>
    //=========================================================================
    public sealed class N2FrameWriter
    {
        /// <summary>
        /// Stream of writes.
        /// </summary>
        private System.IO.Stream m_stream;

        /// <summary>
        /// Type of encoding used to encode frames.
        /// </summary>
        private Encoding m_encoding = Encoding.ASCII;

        /// <summary>
        /// Accumulates checksum as bytes are written.
        /// </summary>
        private uint m_checksum = 0;

        /// <summary>
        /// Initializes a new instance of the N2FrameWriter class with the
        /// specified frame.
        /// </summary>
        public N2FrameWriter(
            byte[] frame
            )
        {
            if (frame == null)
            {
                throw new ArgumentNullException();
            }

            // The stream is writable but cannot grow, so writing past the end of the frame throws
            // instead of reallocating.
            m_stream = new System.IO.MemoryStream(
                frame, 0, frame.Length, true, false);
        }

        /// <summary>
        /// Initializes a new instance of the N2FrameWriter class with the
        /// specified frame.
        /// </summary>
        public N2FrameWriter(
            byte[] frame,
            int index,
            int count
            )
        {
            if (frame == null)
            {
                throw new ArgumentNullException();
            }

            // Writes are limited to the window from index to index plus count, and the stream
            // cannot expand.
            m_stream = new System.IO.MemoryStream(frame, index, count, true,
                false);
        }

        /// <summary>
        /// Initializes a new instance of the N2FrameWriter class with the
        /// specified existing N2FrameWriter.
        /// </summary>
        public N2FrameWriter(
            N2FrameWriter writer
            )
        {
            if (writer == null)
            {
                throw new ArgumentNullException();
            }

            // The stream is shared, so both writers move the same position. The checksum is not
            // copied and starts at zero.
            m_stream = writer.m_stream;
        }

        /// <summary>
        /// Writes the specified byte.
        /// </summary>
        private void WriteByte(
            byte value
            )
        {
            // The checksum adds each ASCII character byte, not the decoded value. Only the low
            // eight bits matter, for example 'F' 0x46 plus 'F' 0x46 gives 0x8C.
            m_checksum += value;
            m_stream.WriteByte(value);
        }

        /// <summary>
        /// Gets the checksum computed from all bytes written.
        /// </summary>
        public byte Checksum
        {
            get
            {
                // The truncation keeps the sum modulo 256. A total of 0x1A3 gives 0xA3.
                return (byte)m_checksum;
            }
        }

        /// <summary>
        /// Clears the checksum.
        /// </summary>
        public void ClearChecksum()
        {
            m_checksum = 0;
        }

        /// <summary>
        /// Writes the specified 8-bit character.
        /// </summary>
        public void WriteChar(
            char value
            )
        {
            // A character outside ASCII is encoded as '?' by the ASCII encoding.
            WriteString(value.ToString());
        }

        /// <summary>
        /// Writes the specified signed 4-bit integer.
        /// </summary>
        public void WriteInt4(
            sbyte value
            )
        {
            // For now, a signed value is simply written as an unsigned value
            // because the EH serial host protocol does not read back any
            // signed 4-bit values.

            WriteUInt4((byte)value);
        }

        /// <summary>
        /// Writes the specified unsigned 4-bit integer.
        /// </summary>
        public void WriteUInt4(
            byte value
            )
        {
            // Strip off the portion of "value" that's larger than 4 bits.

            value &= 0x0F;

            // Write the low 4 bits of "value" as a 4-bit number.

            WriteString(string.Format("{0:X1}", value));
        }

        /// <summary>
        /// Writes the specified signed 8-bit integer.
        /// </summary>
        public void WriteInt8(
            sbyte value
            )
        {
            // For now, a signed value is simply written as an unsigned value
            // because the EH serial host protocol does not read back any
            // signed 8-bit values.

            WriteUInt8((byte)value);
        }

        /// <summary>
        /// Writes the specified unsigned 8-bit integer.
        /// </summary>
        public void WriteUInt8(
            byte value
            )
        {
            // A byte is always two uppercase hex characters, for example 10 becomes "0A", so
            // readers can use fixed widths.
            WriteString(string.Format("{0:X2}", value));
        }

        /// <summary>
        /// Writes the specified signed 16-bit integer.
        /// </summary>
        public void WriteInt16(
            short value
            )
        {
            // For now, a signed value is simply written as an unsigned value
            // because the EH serial host protocol does not read back any
            // signed 16-bit values.

            WriteUInt16((ushort)value);
        }

        /// <summary>
        /// Writes the specified unsigned 16-bit integer.
        /// </summary>
        public void WriteUInt16(
            ushort value
            )
        {
            // A value always uses four hex characters, for example 300 becomes "012C".
            WriteString(string.Format("{0:X4}", value));
        }

        /// <summary>
        /// Writes the specified signed 32-bit integer.
        /// </summary>
        public void WriteInt32(
            int value
            )
        {
            // For now, a signed value is simply written as an unsigned value
            // because the EH serial host protocol does not read back any
            // signed 32-bit values.

            WriteUInt32((uint)value);
        }

        /// <summary>
        /// Writes the specified unsigned 32-bit integer.
        /// </summary>
        public void WriteUInt32(
            uint value
            )
        {
            // A value always uses eight hex characters, most significant digit first.
            WriteString(string.Format("{0:X8}", value));
        }

        /// <summary>
        /// Writes the specified signed 32-bit floating point number.
        /// </summary>
        public void WriteFloat32(
            float value
            )
        {
            //
            // Write the specified float through its 32-bit representation.
            //

            N2DataUnion32 data32 = new N2DataUnion32();

            data32.AsFloat = value;
            // The float's IEEE bit pattern is sent as eight hex characters, so ReadFloat32 can
            // restore it exactly.
            WriteUInt32(data32.AsUInt);
        }

        /// <summary>
        /// Writes the specified string.
        /// </summary>
        public void WriteString(
            string value
            )
        {
            if (value == null)
            {
                throw new ArgumentNullException();
            }

            // Characters outside ASCII become '?', which also enters the checksum.
            byte[] bytes = Encoding.ASCII.GetBytes(value);

            for (int i = 0; i < bytes.Length; i++)
            {
                WriteByte(bytes[i]);
            }
        }

        /// <summary>
        /// Gets the length of the frame.  This may be less than the size of
        /// the frame provided to the constructor.
        /// </summary>
        public long Length
        {
            get
            {
                // For a fixed-buffer MemoryStream this is the window size, not the number of bytes
                // written.
                return m_stream.Length;
            }
        }

        /// <summary>
        /// Gets the current position in the frame.
        /// </summary>
        public long Position
        {
            get
            {
                return m_stream.Position;
            }
        }

        /// <summary>
        /// Gets the number of bytes left in the frame.
        /// </summary>
        public long BytesLeft
        {
            get
            {
                return Length - Position;
            }
        }
    }
}
