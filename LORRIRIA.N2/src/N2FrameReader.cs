using System;
using System.Text;

namespace LORRIRIA.N2
{
    //*************************************************************************
    /// <summary>
    /// Provides a way to read N2 frames.
    /// </summary>
    //=========================================================================
    public sealed class N2FrameReader
    {
        /// <summary>
        /// Stream whose bytes to read.
        /// </summary>
        private System.IO.Stream m_stream;

        /// <summary>
        /// Type of encoding used to decode frames.
        /// </summary>
        private Encoding m_encoding = Encoding.ASCII;

        /// <summary>
        /// Accumulates checksum as bytes are read.
        /// </summary>
        private uint m_checksum = 0;

        /// <summary>
        /// Initializes a new instance of the N2FrameReader class with the
        /// specified frame.
        /// </summary>
        public N2FrameReader(
            byte[] frame
            )
        {
            if (frame == null)
            {
                throw new ArgumentNullException();
            }

            // The stream is read-only over the whole array, so Length equals frame.Length.
            m_stream = new System.IO.MemoryStream(
                frame, 0, frame.Length, false, false);
        }

        /// <summary>
        /// Initializes a new instance of the N2FrameReader class with the
        /// specified frame.
        /// </summary>
        public N2FrameReader(
            byte[] frame,
            int index,
            int count
            )
        {
            if (frame == null)
            {
                throw new ArgumentNullException();
            }

            m_stream = new System.IO.MemoryStream(frame, index, count, false,
                false);
        }

        /// <summary>
        /// Initializes a new instance of the N2FrameReader class with the
        /// specified existing N2FrameReader.
        /// </summary>
        public N2FrameReader(
            N2FrameReader reader
            )
        {
            if (reader == null)
            {
                throw new ArgumentNullException();
            }

            // The stream is shared, so reading through either reader advances both. The checksum
            // starts at zero.
            m_stream = reader.m_stream;
        }

        /// <summary>
        /// Reads the next byte.
        /// </summary>
        private byte ReadByte()
        {
            int value = m_stream.ReadByte();

            // Running out of bytes throws EndOfStreamException instead of returning a code, so a
            // truncated frame fails as an exception.
            if (value < 0)
            {
                throw new System.IO.EndOfStreamException();
            }

            byte byteValue = (byte)value;
            // The checksum adds the raw ASCII character bytes, matching N2FrameWriter.WriteByte.
            m_checksum += byteValue;
            return byteValue;
        }

        /// <summary>
        /// Gets the checksum computed from all bytes read.
        /// </summary>
        public byte Checksum
        {
            get
            {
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
        /// Reads an 8-bit character from the frame.
        /// </summary>
        public char ReadChar()
        {
            byte[] bytes = { ReadByte() };
            char[] chars = m_encoding.GetChars(bytes);
            return chars[0];
        }

        /// <summary>
        /// Reads a signed 4-bit integer from the frame.
        /// </summary>
        public sbyte ReadInt4()
        {
            // The value is sign-extended from four bits, so 'F' reads as -1.
            int value = ReadUInt4();
            return (sbyte)(value >= 8 ? value - 16 : value);
        }

        /// <summary>
        /// Reads an unsigned 4-bit integer from the frame.
        /// </summary>
        public byte ReadUInt4()
        {
            // A character that is not a hex digit makes Convert throw FormatException.
            return Convert.ToByte(ReadString(1), 16);
        }

        /// <summary>
        /// Reads a signed 8-bit integer from the frame.
        /// </summary>
        public sbyte ReadInt8()
        {
            return (sbyte)ReadUInt8();
        }

        /// <summary>
        /// Reads an unsigned 8-bit integer from the frame.
        /// </summary>
        public byte ReadUInt8()
        {
            // Two characters are consumed, for example "0A" gives 10. Non-hex text throws
            // FormatException.
            return Convert.ToByte(ReadString(2), 16);
        }

        /// <summary>
        /// Reads a signed 16-bit integer from the frame.
        /// </summary>
        public short ReadInt16()
        {
            return (short)ReadUInt16();
        }

        /// <summary>
        /// Reads an unsigned 16-bit integer from the frame.
        /// </summary>
        public ushort ReadUInt16()
        {
            return Convert.ToUInt16(ReadString(4), 16);
        }

        /// <summary>
        /// Reads a signed 32-bit integer from the frame.
        /// </summary>
        public int ReadInt32()
        {
            // The unchecked cast keeps the bits, so "FFFFFFFF" reads as -1.
            return (int)ReadUInt32();
        }

        /// <summary>
        /// Reads an unsigned 32-bit integer from the frame.
        /// </summary>
        public uint ReadUInt32()
        {
            return Convert.ToUInt32(ReadString(8), 16);
        }

        /// <summary>
        /// Reads a signed 32-bit floating point number from the frame.
        /// </summary>
        public float ReadFloat32()
        {
            //
            // Compute the number from its 32-bit representation.
            //

            N2DataUnion32 data32 = new N2DataUnion32();

            data32.AsUInt = ReadUInt32();

            return data32.AsFloat;
        }

        /// <summary>
        /// Reads a string of the specified length from the frame.
        /// </summary>
        public string ReadString(
            int length
            )
        {
            byte[] chars = new byte[length];

            for (int i = 0; i < length; i++)
            {
                chars[i] = ReadByte();
            }

            // ASCII decoding turns bytes above 0x7F into '?', which later fails hex parsing.
            return m_encoding.GetString(chars);
        }

        /// <summary>
        /// Gets the length of the frame.  This may be less than the size of
        /// the frame provided to the constructor.
        /// </summary>
        public long Length
        {
            get
            {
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
        /// Gets the number of bytes left to read in the frame.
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
