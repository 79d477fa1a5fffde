/*
 * Builds and parses the request that writes one attribute of an analog output object, whose value
 * field is a byte or a float depending on the attribute. GetMessageFormat maps the attribute to a
 * MessageFormat, and that one mapping decides the frame Length, which value accessor works, and
 * which value WriteMessage, ReadMessage and Dump handle. The attribute is fixed by the attribute
 * constructor or by ReadMessage, and both refuse Status and AnalogValue. A usable request
 * therefore carries Configuration with a byte, or another attribute such as a ranging limit with a
 * float. The reply is parsed as a WriteAnalogOutputResponse by TryParseResponse.
 */
using System;

namespace LORRIRIA.N2
{
    /// <summary>
    /// Defines the Write message for the N2 Analog Output point type.
    /// </summary>
    public sealed class WriteAnalogOutputRequest : RequestMessage
    {
        #region - Public Types -
        /// <summary>
        /// Each value is the length that the value field adds to BaseMessageLength, not a code sent
        /// on the wire.
        /// </summary>
        private enum MessageFormat : int
        {
            ByteValue = 2,
            FloatValue = 8
        }
        #endregion
        /// <summary>
        /// Length of the frame without the value field; adding the enum values gives
        /// MinMessageLength 14 for a byte value and MaxMessageLength 20 for a float value.
        /// </summary>
        private const int BaseMessageLength = 12;
        public const int MinMessageLength = (BaseMessageLength + (int)MessageFormat.ByteValue);
        public const int MaxMessageLength = (BaseMessageLength + (int)MessageFormat.FloatValue);
        #region - Fields -
        /// <summary>
        /// Only the field that matches the attribute's format is written, read or dumped; the other
        /// keeps whatever value it last had.
        /// </summary>
        private byte m_byteValue;
        private float m_floatValue;
        #endregion
        #region - Properties -
        #region + Length +
        public override int Length
        {
            get { return GetMessageLength(); }
        }
        #endregion
        #region + Command +
        public override N2Command Command
        {
            get { return N2Command.Write; }
        }
        #endregion
        #endregion
        public const N2Region Region = N2Region.AnalogOutput;
        #region - Fields -
        private byte m_objectNumber = 0;
        /// <summary>
        /// Defaults to AnalogValue, which the attribute constructor refuses; an instance from the
        /// private constructor used by TryParse gets its real attribute from ReadMessage.
        /// </summary>
        private AnalogOutputAttribute m_attribute = AnalogOutputAttribute.AnalogValue;
        #endregion
        #region - (ctor) WriteAnalogOutputRequest -
        /// <summary>
        /// Used only by TryParse, which then fills the instance from a frame.
        /// </summary>
        private WriteAnalogOutputRequest()
        {
        }
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public WriteAnalogOutputRequest(AnalogOutputAttribute attribute)
        {
            // Throws ArgumentOutOfRangeException for these two attributes, so writes of Status or
            // AnalogValue cannot be built; ReadMessage rejects the same two with InvalidData.
            if (attribute == AnalogOutputAttribute.Status)
                throw new ArgumentOutOfRangeException();
            if (attribute == AnalogOutputAttribute.AnalogValue)
                throw new ArgumentOutOfRangeException();
            m_attribute = attribute;
        }
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public WriteAnalogOutputRequest(byte[] frame)
            : base(frame)
        {
        }
        #endregion
        #region - GetMessageFormat -
        /// <summary>
        /// Configuration and Status map to ByteValue; every other attribute, including undefined
        /// values cast into the enum, falls through to FloatValue.
        /// </summary>
        private MessageFormat GetMessageFormat(AnalogOutputAttribute attribute)
        {
            switch(attribute)
            {
                case AnalogOutputAttribute.Configuration:
                case AnalogOutputAttribute.Status:
                    return MessageFormat.ByteValue;
                default:
                    return MessageFormat.FloatValue;
            }
        }
        #endregion
        #region - GetMessageLength -
        /// <summary>
        /// For example, Configuration gives 12 + 2 = 14 and HighLinearRanging gives 12 + 8 = 20.
        /// </summary>
        private int GetMessageLength()
        {
            return (BaseMessageLength + (int)GetMessageFormat(m_attribute));
        }
        #endregion
        #region - GetByteValue -
        /// <summary>
        /// Valid only for a byte-sized attribute, which in practice is Configuration because Status
        /// cannot be set; otherwise it throws InvalidOperationException.
        /// </summary>
        private byte GetByteValue()
        {
            if (GetMessageFormat(m_attribute) != MessageFormat.ByteValue)
                throw new InvalidOperationException();
            return m_byteValue;
        }
        #endregion
        #region - SetByteValue -
        /// <summary>
        /// Checks writability first and then the format, so assigning ByteValue on a float
        /// attribute throws even when the message is writable.
        /// </summary>
        private void SetByteValue(byte value)
        {
            CheckNotReadOnly();
            if (GetMessageFormat(m_attribute) != MessageFormat.ByteValue)
                throw new InvalidOperationException();
            m_byteValue = value;
        }
        #endregion
        #region - SetObjectNumber -
        private void SetObjectNumber(byte value)
        {
            CheckNotReadOnly();
            m_objectNumber = value;
        }
        #endregion
        #region - GetFloatValue -
        /// <summary>
        /// Valid for any attribute other than Configuration or Status; otherwise it throws
        /// InvalidOperationException.
        /// </summary>
        private float GetFloatValue()
        {
            if (GetMessageFormat(m_attribute) != MessageFormat.FloatValue)
                throw new InvalidOperationException();
            return m_floatValue;
        }
        #endregion
        #region - SetFloatValue -
        private void SetFloatValue(float value)
        {
            CheckNotReadOnly();
            if (GetMessageFormat(m_attribute) != MessageFormat.FloatValue)
                throw new InvalidOperationException();
            m_floatValue = value;
        }
        #endregion
        #region + ReadMessage +
        /// <summary>
        /// The length check accepts either value size before the attribute is known; the length is
        /// compared with the attribute once that is read.
        /// </summary>
        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            // clear the checksum
            reader.ClearChecksum();
            // read the request address
            N2Error error = ReadRequestAddress(reader);
            // read the command
            byte command = reader.ReadUInt4();
            // validate the command
            if (command != (byte)this.Command)
                return N2Error.InvalidData;
            // get the remaining length
            long remainingLength = (reader.Length - BaseMessageLength);
            // check the remaining length
            if ((remainingLength != (int)MessageFormat.ByteValue) &&
                (remainingLength != (int)MessageFormat.FloatValue))
            {
                // Only total lengths of 14 or 20 pass here, because the attribute that fixes the
                // exact size has not been read yet; a length of 16, for example, leaves 4 and
                // fails. Any error from ReadRequestAddress is reported only after this check
                // passes.
                return N2Error.DataField;
            }
            // check the error
            if (error != N2Error.None)
                return error;
            // read the sub-command (always 3)
            byte subCommand = reader.ReadUInt4();
            // The sub-command nibble must be 3, the same value that WriteMessage writes.
            bool validSubCommand = (subCommand == 3);
            // validate the sub-command
            if (!validSubCommand)
                return N2Error.InvalidData;
            // read the object number
            m_objectNumber = reader.ReadUInt8();
            // read the attribute
            byte attribute = reader.ReadUInt8();
            // validate the attribute
            bool validAttribute = Enum.IsDefined(typeof(AnalogOutputAttribute), attribute);
            // validate the attribute
            if (!validAttribute)
                return N2Error.InvalidData;
            // save the attribute
            m_attribute = (AnalogOutputAttribute)attribute;
            // validate the attribute
            if (m_attribute == AnalogOutputAttribute.Status)
                return N2Error.InvalidData;
            // validate the attribute
            if (m_attribute == AnalogOutputAttribute.AnalogValue)
                return N2Error.InvalidData;
            // check the length against the attribute
            if (remainingLength != (int)GetMessageFormat(m_attribute))
                return N2Error.DataField;
            // read the value
            switch (GetMessageFormat(m_attribute))
            {
                // Reached only after the length has matched the attribute, so a Configuration
                // frame of length 20 has already returned DataField and never reads a byte here.
                case MessageFormat.ByteValue:
                    m_byteValue = reader.ReadUInt8();
                    break;
                case MessageFormat.FloatValue:
                    m_floatValue = reader.ReadFloat32();
                    break;
            }
            // read the checksum
            return ReadRequestChecksum(reader);
        }
        #endregion
        #region + WriteMessage +
        /// <summary>
        /// Writes the fields in the order ReadMessage reads them: address, command nibble,
        /// sub-command nibble 3, object number, attribute, then the byte or float chosen by the
        /// attribute, and finally the checksum.
        /// </summary>
        protected override void WriteMessage(N2FrameWriter writer)
        {
            // clear the checksum
            writer.ClearChecksum();
            // write the request address
            WriteRequestAddress(writer);
            // write the command
            writer.WriteUInt4((byte)Command);
            // write the sub-command
            writer.WriteUInt4(3);
            // write the object number
            writer.WriteUInt8(m_objectNumber);
            // write the attribute
            writer.WriteUInt8((byte)m_attribute);
            // write the value
            switch (GetMessageFormat(m_attribute))
            {
                case MessageFormat.ByteValue:
                    writer.WriteUInt8(m_byteValue);
                    break;
                case MessageFormat.FloatValue:
                    writer.WriteFloat32(m_floatValue);
                    break;
            }
            // write the checksum
            WriteChecksum(writer);
        }
        #endregion
        /// <summary>
        /// Lists the header fields, then only the value that the attribute's format carries.
        /// </summary>
        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);
            db.AppendLine("Command: {0}", this.Command);
            db.AppendLine("Region: {0}", N2Region.AnalogOutput);
            db.AppendLine("Object Number: {0}", m_objectNumber);
            db.AppendLine("Attribute: {0} ({1})", (byte)m_attribute, m_attribute.ToString());
            switch (GetMessageFormat(m_attribute))
            {
                case MessageFormat.ByteValue:
                    db.AppendLine("Value (Byte): {0} ({1})", (int)m_byteValue, N2DataBits.ToString(m_byteValue));
                    break;
                case MessageFormat.FloatValue:
                    db.AppendLine("Value (Float): {0}", m_floatValue);
                    break;
            }
        }
        #region - TryParse -
        /// <summary>
        /// Returns the error code and sets the out request to null on failure, so callers should
        /// check the code rather than the reference.
        /// </summary>
        public static N2Error TryParse(byte[] frame, out WriteAnalogOutputRequest request)
        {
            // create the request
            request = new WriteAnalogOutputRequest();
            // create the reader
            N2FrameReader reader = new N2FrameReader(frame);
            // read the request
            N2Error error = request.Read(reader);
            // check for errors
            if (error != N2Error.None)
                request = null;
            // return the error
            return error;
        }
        #endregion
        #region - TryParseResponse -
        /// <summary>
        /// Returns true whenever the frame parses as a WriteAnalogOutputResponse; no field of this
        /// request is compared with the reply.
        /// </summary>
        public override bool TryParseResponse(byte[] frame, out ResponseMessage response)
        {
            // clear the return value
            response = null;
            // try to parse the response
            WriteAnalogOutputResponse message;
            if (WriteAnalogOutputResponse.TryParse(frame, out message) == N2Error.None)
            {
                // save the response
                response = message;
            }
            return (response != null);
        }
        #endregion
        #region - Public Properties -
        /// <summary>
        /// Has no setter: the attribute comes only from the constructor or ReadMessage, and it
        /// decides Length and which value accessor works.
        /// </summary>
        public AnalogOutputAttribute Attribute
        {
            get { return m_attribute; }
        }
        public byte ByteValue
        {
            get { return GetByteValue(); }
            set { SetByteValue(value); }
        }
        public float FloatValue
        {
            get { return GetFloatValue(); }
            set { SetFloatValue(value); }
        }
        /// <summary>
        /// Written and read as a single byte, so object numbers range from 0 to 255.
        /// </summary>
        public byte ObjectNumber
        {
            get { return m_objectNumber; }
            set { SetObjectNumber(value); }
        }
        #endregion
    }
}
