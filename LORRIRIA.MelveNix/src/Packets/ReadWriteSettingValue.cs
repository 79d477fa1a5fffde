/*
 * Stores a setting as up to 16 raw bytes and lets callers read or write them either byte by byte
 * or as signed and unsigned integers of 1, 2 or 4 bytes. The storage is an explicit-layout struct
 * whose integer fields all start at offset 0, so the typed properties and the byte accessors see
 * the same memory. Multi-byte setters convert to big-endian before storing, and getters convert
 * back. Length tracks how many bytes count as the value: Clear resets it to 0, SetByte raises it
 * to cover the highest index written, and each typed setter replaces it with its own size.
 */
using System;
using System.Runtime.InteropServices;
using LORRIRIA.Modbus;
using LORRIRIA.Modbus.Packets;
namespace LORRIRIA.MelveNix.Packets
{
    /// <summary>
    /// Holds a setting value of up to 16 bytes. Multi-byte integers are kept in big-endian (wire)
    /// order.
    /// </summary>
    public class ReadWriteSettingValue
    {
        /// <summary>
        /// All integer views overlap offset 0, so writing one view changes the bytes the others
        /// read.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        struct Value
        {
            /// <summary>
            /// The byte fields are the only way to reach offsets 8 to 15, since the widest integer
            /// view, uint64, covers just 0 to 7.
            /// </summary>
            [FieldOffset(0)]
            public byte byte0;
            [FieldOffset(1)]
            public byte byte1;
            [FieldOffset(2)]
            public byte byte2;
            [FieldOffset(3)]
            public byte byte3;
            [FieldOffset(4)]
            public byte byte4;
            [FieldOffset(5)]
            public byte byte5;
            [FieldOffset(6)]
            public byte byte6;
            [FieldOffset(7)]
            public byte byte7;
            [FieldOffset(8)]
            public byte byte8;
            [FieldOffset(9)]
            public byte byte9;
            [FieldOffset(10)]
            public byte byte10;
            [FieldOffset(11)]
            public byte byte11;
            [FieldOffset(12)]
            public byte byte12;
            [FieldOffset(13)]
            public byte byte13;
            [FieldOffset(14)]
            public byte byte14;
            [FieldOffset(15)]
            public byte byte15;

            /// <summary>
            /// This reference field lies after the value bytes and does not overlap them.
            /// </summary>
            [FieldOffset(16)]
            public byte[] bytes;

            /// <summary>
            /// Signed and unsigned views of one width read the same bytes, so setting AsSInt8 to -1
            /// makes AsUInt8 read 255.
            /// </summary>
            [FieldOffset(0)]
            public sbyte sint8;
            [FieldOffset(0)]
            public short sint16;
            [FieldOffset(0)]
            public int sint32;
            [FieldOffset(0)]
            public long sint64;

            [FieldOffset(0)]
            public byte uint8;
            [FieldOffset(0)]
            public ushort uint16;
            [FieldOffset(0)]
            public uint uint32;
            [FieldOffset(0)]
            public ulong uint64;
        }

        private const int BYTE_COUNT = 16;
        /// <summary>
        /// This is a struct field, so the accessors below change it in place; copying it out to a
        /// local and writing there would leave this instance unchanged.
        /// </summary>
        private Value m_value;
        /// <summary>
        /// Ranges from 0 to 16; only Clear, SetByte and the typed setters change it.
        /// </summary>
        private byte m_length;

        public ReadWriteSettingValue()
        {
            m_value = new Value();
            m_length = 0;
        }

        public void Clear()
        {
            // Zeroes only the first 8 bytes. Bytes 8 to 15 keep their old contents.
            m_value.uint64 = 0;
            m_length = 0;
        }

        /// <summary>
        /// Reads the stored byte at that offset without looking at Length, so bytes past Length
        /// still return whatever was last written there.
        /// </summary>
        public byte GetByte(int index)
        {
            if ((index < 0) || (index >= BYTE_COUNT))
                throw new IndexOutOfRangeException();

            switch (index)
            {
                case (0):
                    return m_value.byte0;
                case (1):
                    return m_value.byte1;
                case (2):
                    return m_value.byte2;
                case (3):
                    return m_value.byte3;
                case (4):
                    return m_value.byte4;
                case (5):
                    return m_value.byte5;
                case (6):
                    return m_value.byte6;
                case (7):
                    return m_value.byte7;
                case (8):
                    return m_value.byte8;
                case (9):
                    return m_value.byte9;
                case (10):
                    return m_value.byte10;
                case (11):
                    return m_value.byte11;
                case (12):
                    return m_value.byte12;
                case (13):
                    return m_value.byte13;
                case (14):
                    return m_value.byte14;
                // Only index 15 reaches the default branch, since the range was checked above.
                default:
                    return m_value.byte15;
            }
        }

        /// <summary>
        /// Always returns all 16 bytes, not only the first Length of them, as a new array the
        /// caller may change freely.
        /// </summary>
        public byte[] GetBytes()
        {
            byte[] b = new byte[BYTE_COUNT];
            for (int i = 0; i < b.Length; ++i)
                b[i] = GetByte(i);

            return b;
        }
        public byte[] bytes
        {
            get { return m_value.bytes; }
        }

        /// <summary>
        /// The switch maps each index to its named field, because an explicit-layout struct cannot
        /// be indexed directly; an out-of-range index throws before anything changes.
        /// </summary>
        public void SetByte(int index, byte value)
        {
            if ((index < 0) || (index >= BYTE_COUNT))
                throw new IndexOutOfRangeException();

            switch (index)
            {
                case (0):
                    m_value.byte0 = value;
                    break;
                case (1):
                    m_value.byte1 = value;
                    break;
                case (2):
                    m_value.byte2 = value;
                    break;
                case (3):
                    m_value.byte3 = value;
                    break;
                case (4):
                    m_value.byte4 = value;
                    break;
                case (5):
                    m_value.byte5 = value;
                    break;
                case (6):
                    m_value.byte6 = value;
                    break;
                case (7):
                    m_value.byte7 = value;
                    break;
                case (8):
                    m_value.byte8 = value;
                    break;
                case (9):
                    m_value.byte9 = value;
                    break;
                case (10):
                    m_value.byte10 = value;
                    break;
                case (11):
                    m_value.byte11 = value;
                    break;
                case (12):
                    m_value.byte12 = value;
                    break;
                case (13):
                    m_value.byte13 = value;
                    break;
                case (14):
                    m_value.byte14 = value;
                    break;
                case (15):
                    m_value.byte15 = value;
                    break;
            }
            // Length is the count of bytes up to the highest index written. Writing byte 3 gives 4.
            m_length = Math.Max(m_length, (byte)(index + 1));
        }

        /// <summary>
        /// Length ends as the count of bytes copied, at most 16. An empty array leaves it at 0, and
        /// a null array throws when its Length is read, after Clear has already run.
        /// </summary>
        public void SetBytes(byte[] bytes)
        {
            this.Clear();
            // Copies at most 16 bytes. Shorter input leaves the rest as Clear left it.
            for (int i = 0; (i < BYTE_COUNT) && (i < bytes.Length); ++i)
                SetByte(i, bytes[i]);
              
        }


        /// <summary>
        /// Reads only byte 0, whatever Length says.
        /// </summary>
        public sbyte AsSInt8
        {
            get
            {


                return m_value.sint8;
            }
            set
            {
                m_value.sint8 = value;
                m_length = 1;
            }
        }
        /// <summary>
        /// For example, setting 0x1234 stores 0x12 at byte 0 and 0x34 at byte 1, so GetBytes starts
        /// with the high byte.
        /// </summary>
        public short AsSInt16
        {
            get
            {
                

                // The value is stored big-endian and converted to host order on read.
                return Endian.FromBig(m_value.sint16);
            }
            set
            {
                // Typed setters set Length to the byte size of the type, not an index.
                m_value.sint16 = Endian.ToBig(value);
                m_length = 2;
            }
        }
        public int AsSInt32
        {
            get
            {
               

                return Endian.FromBig(m_value.sint32);
            }
            // Writes bytes 0 to 3 only; bytes 4 to 15 keep their contents even though Length drops
            // to 4.
            set
            {
                m_value.sint32 = Endian.ToBig(value);
                m_length = 4;
            }
        }

        /// <summary>
        /// Shares byte 0 with AsSInt8 and gives the same result as GetByte(0).
        /// </summary>
        public byte AsUInt8
        {
            get
            {
                return m_value.uint8;
            }
            set
            {
                
                m_value.uint8 = value;
                m_length = 1;
            }
        }
        public ushort AsUInt16
        {
            get
            {
                return Endian.FromBig(m_value.uint16);
            }
            // If SetByte had earlier raised Length to, say, 6, this setter still sets it to 2,
            // while bytes 2 to 5 keep their values.
            set
            {
              
                m_value.uint16 = Endian.ToBig(value);
                m_length = 2;
            }
        }
        public uint AsUInt32
        {
            get
            {
            
                // The big-endian bytes are read as a 32-bit integer and converted back, so setting
                // a number and reading it again gives the same number.
                return Endian.FromBig(m_value.uint32);
            }
            set
            {
                m_value.uint32 = Endian.ToBig(value);
                m_length = 4;
            }
        }

        /// <summary>
        /// Count of meaningful bytes as described above; GetBytes does not trim its result to it.
        /// </summary>
        public byte Length
        {
            get { return m_length; }
        }
    }
}
