/*
 * Represents the reply to a binary input read: the 'A' start character, one value, a checksum and
 * the end character. The width of the value is picked from the frame length alone. The format
 * field decides which of the three value fields is live, and GetLength, WriteMessage, Dump and the
 * typed accessors all branch on it. A response built for sending gets its format from the
 * constructor and its value from the matching setter. A parsed response gets both from
 * ReadMessage.
 */
using System;
using LORRIRIA.N2;

namespace LORRIRIA.N2
{
    // N2/LordaTia read binary input response
    //
    public sealed class ReadBinaryInputResponse : ResponseMessage
    {
        //---------------------------------------------------------------------
        // Constants

        public const int MinMessageLength = 6;
        public const int MaxMessageLength = 10;

        /// <summary>
        /// Each member's value is the whole frame length for that format, so GetLength can return
        /// the cast directly: 6 for a byte, 8 for 16 bits and 10 for 32 bits, matching
        /// MinMessageLength and MaxMessageLength.
        /// </summary>
        public enum MessageFormat
        {
            ByteValue = 6,
            Integer16Value = 8,
            Integer32Value = 10
        }

        //---------------------------------------------------------------------
        // Private members

        MessageFormat m_format = MessageFormat.ByteValue;

        /// <summary>
        /// Only the field matching m_format is meaningful. The other two keep whatever they last
        /// held.
        /// </summary>
        private byte m_byteValue = 0;
        private short m_integer16Value = 0;
        private int m_integer32Value = 0;

        //---------------------------------------------------------------------
        // Construction / destruction

        private ReadBinaryInputResponse()
        { }

        /// <summary>
        /// The format is fixed here and has no setter. It selects the frame length and the one
        /// value property usable on this instance.
        /// </summary>
        public ReadBinaryInputResponse(MessageFormat format)
        {
            m_format = format;
        }

        public ReadBinaryInputResponse(byte[] frame)
            : base(frame)
        { }

        //---------------------------------------------------------------------
        // Private methods

        private int GetLength()
        {
            return (int)m_format;
        }

        /// <summary>
        /// The typed getters guard on the format. For a response parsed from a frame of length 8,
        /// Integer16Value returns the value, while ByteValue and Integer32Value throw
        /// InvalidOperationException.
        /// </summary>
        private byte GetByteValue()
        {
            if (m_format != MessageFormat.ByteValue)
                throw new InvalidOperationException();

            return m_byteValue;
        }

        private short GetInteger16Value()
        {
            if (m_format != MessageFormat.Integer16Value)
                throw new InvalidOperationException();

            return m_integer16Value;
        }

        private int GetInteger32Value()
        {
            if (m_format != MessageFormat.Integer32Value)
                throw new InvalidOperationException();

            return m_integer32Value;
        }

        private void SetByteValue(byte value)
        {
            // Setters check the read-only state first and the format second, so on a message built
            // from a frame CheckNotReadOnly runs before the format is compared.
            CheckNotReadOnly();

            if (m_format != MessageFormat.ByteValue)
                throw new InvalidOperationException();

            m_byteValue = value;
        }

        private void SetInteger16Value(short value)
        {
            CheckNotReadOnly();

            if (m_format != MessageFormat.Integer16Value)
                throw new InvalidOperationException();

            m_integer16Value = value;
        }

        private void SetInteger32Value(int value)
        {
            CheckNotReadOnly();

            if (m_format != MessageFormat.Integer32Value)
                throw new InvalidOperationException();

            m_integer32Value = value;
        }

        //---------------------------------------------------------------------
        // Protected methods

        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            // Clear the message checksum

            reader.ClearChecksum();

            // Verify the message length is valid

            long messageLength = reader.Length;
            // The frame length selects the format: 6 reads one byte, 8 a 16-bit value and 10 a
            // 32-bit value. Any other length returns DataField without reading data.
            // MinMessageLength + 2 is the 16-bit case.
            switch (messageLength)
            {
                case MinMessageLength:
                    m_format = MessageFormat.ByteValue;
                    m_byteValue = reader.ReadUInt8();
                    break;

                case MinMessageLength + 2:
                    m_format = MessageFormat.Integer16Value;
                    m_integer16Value = reader.ReadInt16();
                    break;

                case MaxMessageLength:
                    m_format = MessageFormat.Integer32Value;
                    m_integer32Value = reader.ReadInt32();
                    break;

                default:
                    return N2Error.DataField;
            }

            // Read and validate the checksum

            return ReadResponseChecksum(reader);
        }

        // Response:
        //
        // Start
        // Data
        // Checksum
        // End

        protected override void WriteMessage(N2FrameWriter writer)
        {
            // Clear the message checksum

            writer.ClearChecksum();

            // Write the value(s)

            switch (m_format)
            {
                // Writes the field for the current format. Length comes from the same format, so
                // the buffer from GetFrame is sized for it.
                case MessageFormat.ByteValue:
                    writer.WriteUInt8(m_byteValue);
                    break;

                case MessageFormat.Integer16Value:
                    writer.WriteInt16(m_integer16Value);
                    break;

                case MessageFormat.Integer32Value:
                    writer.WriteInt32(m_integer32Value);
                    break;
            }

            // Write the message checksum

            WriteChecksum(writer);
        }

        //---------------------------------------------------------------------
        // Public methods

        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);

            switch (m_format)
            {
                case MessageFormat.ByteValue:
                    db.AppendLine(@"Value (Byte): {0} ({1})", m_byteValue, N2DataBits.ToString(m_byteValue));
                    break;

                case MessageFormat.Integer16Value:
                    db.AppendLine(@"Value (Integer16): {0}", m_integer16Value);
                    break;

                case MessageFormat.Integer32Value:
                    db.AppendLine(@"Value (Integer 32): {0}", m_integer32Value);
                    break;
            }
        }

        /// <summary>
        /// Parses into a fresh instance through Read, and any N2Error leaves response null. A bad
        /// start or end character throws from Read instead. This path never calls SetReadOnly, so
        /// the parsed response keeps working setters.
        /// </summary>
        public static N2Error TryParse(byte[] frame, out ReadBinaryInputResponse response)
        {
            response = new ReadBinaryInputResponse();

            N2FrameReader reader = new N2FrameReader(frame);

            N2Error error = response.Read(reader);
            if (error != N2Error.None)
                response = null;

            return error;
        }

        //---------------------------------------------------------------------
        // Public properties

        public MessageFormat Format
        {
            get { return m_format; }
        }

        public override int Length
        {
            get { return GetLength(); }
        }

        public byte ByteValue
        {
            get { return GetByteValue(); }
            set { SetByteValue(value); }
        }

        public short Integer16Value
        {
            get { return GetInteger16Value(); }
            set { SetInteger16Value(value); }
        }

        public int Integer32Value
        {
            get { return GetInteger32Value(); }
            set { SetInteger32Value(value); }
        }
    }
}
