/*
 * Builds and parses a request that writes one attribute of a binary input object. Its body is the
 * address, the write command, the region, the object number, the attribute, then a value whose
 * width depends on the attribute. GetMessageFormat is the single mapping from attribute to width,
 * and GetLength, the typed accessors, ReadMessage, WriteMessage and Dump all go through it. The
 * attribute is set only by a constructor or by parsing, and the attribute constructor refuses
 * Status and AccumulatorValue. The matching reply is an empty WriteBinaryInputResponse.
 */
using System;
using LORRIRIA.N2;

namespace LORRIRIA.N2
{
    // N2/LordaTia write binary input request
    //
    public sealed class WriteBinaryInputRequest : RequestMessage
    {
        //---------------------------------------------------------------------
        // Constants

        private const int BaseMessageLength = 12;

        /// <summary>
        /// The frame length is BaseMessageLength plus the format's value: 12 + 2 = 14 for a byte,
        /// 16 for a 16-bit value and 12 + 8 = 20 for a 32-bit value.
        /// </summary>
        public const int MinMessageLength = 14;
        public const int MaxMessageLength = 20;

        /// <summary>
        /// These values are the extra length the value field adds, not the whole frame length as in
        /// the response's format enum.
        /// </summary>
        private enum MessageFormat
        {
            ByteValue = 2,
            Integer16Value = 4,
            Integer32Value = 8
        }

        public const N2Region Region = N2Region.BinaryInput;

        /// <summary>
        /// Only the field picked by GetMessageFormat(m_attribute) is written, read or dumped.
        /// </summary>
        byte m_byteValue;
        short m_integer16Value;
        int m_integer32Value;

        public override N2Command Command
        {
            get { return N2Command.Write; }
        }

        //---------------------------------------------------------------------
        // Private members

        private byte m_objectNumber = 0;
        /// <summary>
        /// The default Status maps to a byte value, so an instance from the parameterless
        /// constructor reports a length of 14 until ReadMessage replaces the attribute.
        /// </summary>
        private BinaryInputAttribute m_attribute = BinaryInputAttribute.Status;

        //---------------------------------------------------------------------
        // Construction / destruction

        public WriteBinaryInputRequest()
        { }

        /// <summary>
        /// Only the attribute is set here. The object number and the value come from setters
        /// afterwards, and the value setter must match the attribute's width.
        /// </summary>
        public WriteBinaryInputRequest(BinaryInputAttribute attribute)
        {
            if (attribute == BinaryInputAttribute.Status)
                throw new ArgumentOutOfRangeException();

            if (attribute == BinaryInputAttribute.AccumulatorValue)
                throw new ArgumentOutOfRangeException();

            m_attribute = attribute;
        }

        public WriteBinaryInputRequest(byte[] frame)
            : base(frame)
        { }

        //---------------------------------------------------------------------
        // Private methods

        private MessageFormat GetMessageFormat(BinaryInputAttribute attribute)
        {
            // Configuration and Status map to one byte and DebouncingValue to 16 bits. Every other
            // attribute, AccumulatorValue included, falls through to 32 bits.
            switch (attribute)
            {
                case BinaryInputAttribute.Configuration:
                case BinaryInputAttribute.Status:
                    return MessageFormat.ByteValue;

                case BinaryInputAttribute.DebouncingValue:
                    return MessageFormat.Integer16Value;
            }

            return MessageFormat.Integer32Value;
        }

        private int GetLength()
        {
            // For example, DebouncingValue gives 12 + 4 = 16.
            return BaseMessageLength + (int)(GetMessageFormat(m_attribute));
        }

        private byte GetByteValue()
        {
            // The getters throw InvalidOperationException when the property does not match the
            // attribute's width, for example Integer16Value on a Configuration request.
            if (GetMessageFormat(m_attribute) != MessageFormat.ByteValue)
                throw new InvalidOperationException();

            return m_byteValue;
        }

        private short GetInteger16Value()
        {
            if (GetMessageFormat(m_attribute) != MessageFormat.Integer16Value)
                throw new InvalidOperationException();

            return m_integer16Value;
        }

        private int GetInteger32Value()
        {
            if (GetMessageFormat(m_attribute) != MessageFormat.Integer32Value)
                throw new InvalidOperationException();

            return m_integer32Value;
        }

        private void SetByteValue(byte value)
        {
            // The read-only state is checked before the width, so on a message built from a frame
            // CheckNotReadOnly runs first.
            CheckNotReadOnly();

            if (GetMessageFormat(m_attribute) != MessageFormat.ByteValue)
                throw new InvalidOperationException();

            m_byteValue = value;
        }

        private void SetInteger16Value(short value)
        {
            CheckNotReadOnly();

            if (GetMessageFormat(m_attribute) != MessageFormat.Integer16Value)
                throw new InvalidOperationException();

            m_integer16Value = value;
        }

        private void SetInteger32Value(int value)
        {
            CheckNotReadOnly();

            if (GetMessageFormat(m_attribute) != MessageFormat.Integer32Value)
                throw new InvalidOperationException();

            m_integer32Value = value;
        }

        private void SetObjectNumber(byte value)
        {
            CheckNotReadOnly();

            m_objectNumber = value;
        }

        //---------------------------------------------------------------------
        // Protected methods

        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            // Clear the message checksum

            reader.ClearChecksum();

            // Read and validate the address

            N2Error addressError = ReadRequestAddress(reader);

            // Read and validate the command

            byte commandRead = reader.ReadUInt4();
            // The command is checked before the length and before any address error is reported. A
            // frame with a different command therefore returns InvalidData even when its length is
            // also wrong.
            if (commandRead != (byte)Command)
                return N2Error.InvalidData;

            // Read and validate the message length

            switch (reader.Length - BaseMessageLength)
            {
                // Only the three possible widths pass here, meaning total lengths of 14, 16 or 20.
                // The attribute is not known yet, so the exact width is checked again once it has
                // been read.
                case (int)MessageFormat.ByteValue:
                case (int)MessageFormat.Integer16Value:
                case (int)MessageFormat.Integer32Value:
                    break;

                default:
                    return N2Error.DataField;
            }

            // At this point the data field is validated, if there is an address error no further reads are valid

            if (addressError != N2Error.None)
                return addressError;

            // Read and validate the region

            byte region = reader.ReadUInt4();       // Nembrotha request region is 2

            // A region other than binary input returns InvalidData before the object number is
            // consumed.
            if (region != (byte)N2Region.BinaryInput)
                return N2Error.InvalidData;

            // Read and validate the object number

            m_objectNumber = reader.ReadUInt8();

            // Read the attribute

            byte attribute = reader.ReadUInt8();

            // Attribute bytes with no named member return InvalidData instead of being stored as
            // an undefined enum value.
            if (!Enum.IsDefined(typeof(BinaryInputAttribute), attribute))
                return N2Error.InvalidData;

            m_attribute = (BinaryInputAttribute)attribute;

            // These attributes are rejected only after the object number and attribute have been
            // consumed. The data width then comes from the attribute, and the frame length must
            // match it.
            if (m_attribute == BinaryInputAttribute.Status)
                return N2Error.InvalidData;

            if (m_attribute == BinaryInputAttribute.AccumulatorValue)
                return N2Error.InvalidData;

            // For example, a Configuration attribute needs a one-byte value, so a frame of length
            // 16 passes the first length switch but returns DataField here.
            if (reader.Length - BaseMessageLength != (int)GetMessageFormat(m_attribute))
                return N2Error.DataField;

            // Read the value

            switch (GetMessageFormat(m_attribute))
            {
                // By now the length has been matched to the attribute, so exactly one value is
                // read before the checksum.
                case MessageFormat.ByteValue:
                    m_byteValue = reader.ReadUInt8();
                    break;

                case MessageFormat.Integer16Value:
                    m_integer16Value = reader.ReadInt16();
                    break;

                case MessageFormat.Integer32Value:
                    m_integer32Value = reader.ReadInt32();
                    break;
            }

            // Read and validate the checksum

            return ReadRequestChecksum(reader);
        }

        // Request:
        //
        // Start
        // Address
        // Command       N2Command.Write
        // Region        N2Region.BinaryInput
        // Object Number
        // Attribute
        // Value...
        // Checksum
        // End

        protected override void WriteMessage(N2FrameWriter writer)
        {
            // Clear the message checksum

            writer.ClearChecksum();

            // Write the address

            WriteRequestAddress(writer);

            // Write the command

            writer.WriteUInt4((byte)Command);       // Nembrotha request command is Write

            // Write the region

            writer.WriteUInt4(2);                   // Nembrotha request region is 2

            // Write the object number

            writer.WriteUInt8(m_objectNumber);

            // Write the attribute

            writer.WriteUInt8((byte)m_attribute);

            // The value sits after the attribute and before the checksum, so it is included in the
            // sum accumulated since ClearChecksum.
            switch (GetMessageFormat(m_attribute))
            {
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

        public static N2Error TryParse(byte[] frame, out WriteBinaryInputRequest request)
        {
            // Read fills the fresh instance, and an N2Error result clears the out parameter. A bad
            // start or end character throws from Read instead. No SetReadOnly call follows on this
            // path.
            request = new WriteBinaryInputRequest();

            N2FrameReader reader = new N2FrameReader(frame);

            N2Error error = request.Read(reader);
            if (error != N2Error.None)
                request = null;

            return error;
        }

        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);

            db.AppendLine(@"Command: {0}", Command);
            db.AppendLine(@"Region: {0} {1}", (byte)Region, Region.ToString());
            db.AppendLine(@"Object Number: {0}", m_objectNumber);
            // The value line uses the same attribute-to-width mapping, so only the live value
            // field is printed.
            db.AppendLine(@"Attribute: {0} ({1})", (int)m_attribute, m_attribute.ToString());

            switch (GetMessageFormat(m_attribute))
            {
                case MessageFormat.ByteValue:
                    db.AppendLine(@"Value (Byte): {0} ({1})", m_byteValue, N2DataBits.ToString(m_byteValue));
                    break;

                case MessageFormat.Integer16Value:
                    db.AppendLine(@"Value (Integer16): {0}", m_integer16Value);
                    break;

                case MessageFormat.Integer32Value:
                    db.AppendLine(@"Value (Integer32): {0}", m_integer32Value);
                    break;
            }
        }

        /// <summary>
        /// Any frame that parses as the empty write response is accepted. Nothing in it is compared
        /// with this request's attribute or object number.
        /// </summary>
        public override bool TryParseResponse(byte[] frame, out ResponseMessage response)
        {
            response = null;

            WriteBinaryInputResponse writeResponse;
            if (WriteBinaryInputResponse.TryParse(frame, out writeResponse) == N2Error.None)
                response = writeResponse;

            return (response != null);
        }

        //---------------------------------------------------------------------
        // Public properties

        public BinaryInputAttribute Attribute
        {
            // There is no setter, so the attribute, and with it the value width, stays as
            // construction or parsing left it.
            get { return m_attribute; }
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

        public override int Length
        {
            get { return GetLength(); }
        }

        public byte ObjectNumber
        {
            get { return m_objectNumber; }
            set { SetObjectNumber(value); }
        }
    }
}
