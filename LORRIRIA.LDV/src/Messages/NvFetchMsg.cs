/*
 * Builds and reads a network-management fetch request for a network variable by index. Byte 0
 * holds command 0x73 and byte 1 an 8-bit index; in the 4-byte form, byte 1 holds 0xFF and a 16-bit
 * index follows in bytes 2–3. CreateFields picks the format from the buffer length alone. The
 * constructor bodies rely on m_index8 and m_index16 already existing once the base constructor or
 * ResizeBuffer returns.
 */
using System;

namespace LORRIRIA.LDV.Messages
{
    public sealed class NvFetchMsg : ExplicitMsg
    {
        //Private local data
        private const byte INDEX_NMCOMMAND = 0;
        private const byte INDEX_INDEX8 = 1;
        private const byte INDEX_INDEX16 = 2;

        private const byte LENGTH_INDEX8 = 2;
        private const byte LENGTH_INDEX16 = 4;

        private const byte NM_NV_FETCH = 0x73;

        ByteField m_index8 = null;
        UInt16Field m_index16 = null;

        NvFetchFormat m_nvFetchFormat = NvFetchFormat.Index08;
		
		
		//Contructors and class methods

        internal NvFetchMsg(
            MsgData msg
            ) : base(msg)
        {
        }

        public NvFetchMsg(
            byte index
            ) : base(LENGTH_INDEX8)
        {
            // 0xFF is the marker byte of the 16-bit form, so it cannot be sent as an 8-bit index.
            if (index == 0xFF)
                throw new LDVException(ErrorMessage.InvalidData);

            Buffer[INDEX_NMCOMMAND] = NM_NV_FETCH;
            m_index8.Value = index;
        }

        public NvFetchMsg(
            UInt16 index
            ) : base(LENGTH_INDEX8)
        {
            Buffer[INDEX_NMCOMMAND] = NM_NV_FETCH;

            // Indexes 0–254 fit the 2-byte form; 255 and up, e.g. 300, grow the buffer to 4 bytes,
            // put 0xFF in byte 1 and 300 in bytes 2–3.
            if (index < 255)
            {
                m_index8.Value = (byte)index;
            }
            else
            {
                ResizeBuffer(LENGTH_INDEX16);
                m_index8.Value = 0xFF;
                m_index16.Value = index;
            }
        }

        protected override void CreateFields()
        {
            base.CreateFields();

            m_index8 = new ByteField(Buffer, INDEX_INDEX8);

            // Only a 4-byte buffer switches the format to Index16; any other length keeps the
            // default Index08 and leaves m_index16 null.
            if (BufferLength == LENGTH_INDEX16)
            {
                m_index16 = new UInt16Field(Buffer, INDEX_INDEX16);
                m_nvFetchFormat = NvFetchFormat.Index16;
            }
        }

        protected override void Validate()
        {
            base.Validate ();
        }


        public NvFetchFormat NvFetchFormat
        {
            get
            {
                return m_nvFetchFormat;
            }
        }
    }
}
