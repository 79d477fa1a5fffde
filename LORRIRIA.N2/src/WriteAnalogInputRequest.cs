using System;

namespace LORRIRIA.N2 {
    /// <summary>Represents a message which requests the device to write analog input data.</summary>
    /// <remarks>See N2 Open Reference Manual 3.17 for message format.</remarks>
    public sealed class WriteAnalogInputRequest : RequestMessage {
        /// <summary>The region of the device associated with the request.</summary>
        public const N2Region Region = N2Region.AnalogInput;

        /// <summary>
        /// Adding the value size from the MessageFormat enum gives the total: 12 + 2 = 14, 12 + 4 =
        /// 16, 12 + 8 = 20.
        /// </summary>
        const int BaseMessageLength = 12; // Size of the message data without the value

        /// <summary>The minimum length of the message.</summary>
        public const int MinMessageLength = 14;
        /// <summary>The maximum length of the message.</summary>
        public const int MaxMessageLength = 20;

        /// <summary>
        /// Each value is the number of frame bytes the attribute's value takes, not an ordinal.
        /// </summary>
        enum MessageFormat {
            ByteValue    = 2,
            IntegerValue = 4,
            FloatValue   = 8
        }

        byte                           m_objectNumber = 0;
        AnalogInputAttribute           m_attribute = AnalogInputAttribute.AnalogValue;
        N2DataUnion32                  m_floatOrIntegerValue = default(N2DataUnion32);
        byte                           m_byteValue;

        /// <summary>Gets the N2 message command originating from the host.</summary>
        public override N2Command Command { get { return N2Command.Write; } }

        /// <summary>Initializes a new instance of the WriteAnalogInputRequest class.</summary>
        WriteAnalogInputRequest() {}

        /// <summary>Initializes a new instance of the WriteAnalogInputRequest class.</summary>
        public WriteAnalogInputRequest(AnalogInputAttribute attribute) {
            // Status and AnalogValue are refused here and also in ReadMessage, so neither can
            // appear in a general write request.
            if ( attribute == AnalogInputAttribute.Status )
                throw new ArgumentOutOfRangeException();
            if ( attribute == AnalogInputAttribute.AnalogValue )
                throw new ArgumentOutOfRangeException();
            m_attribute = attribute;
        }

        /// <summary>Initializes a new instance of the WriteAnalogInputRequest class.</summary>
        public WriteAnalogInputRequest(byte [] frame) : base(frame) {}

        /// <summary>Gets and sets the object number.</summary>
        public byte ObjectNumber { get { return m_objectNumber; } set { SetObjectNumber(value); } }

        /// <summary>Gets the attribute.</summary>
        public AnalogInputAttribute Attribute { get { return m_attribute; } }

        /// <summary>Returns the length of the message in bytes.</summary>
        public override int Length { get { return GetLength(); } }

        /// <summary>Gets and sets the byte value when a byte value is expected.</summary>
        public byte ByteValue { get { return GetByteValue(); } set { SetByteValue(value); } }

        /// <summary>Gets and sets the integer value when an integer value is expected.</summary>
        public int IntegerValue { get { return GetIntegerValue(); } set { SetIntegerValue(value); } }

        /// <summary>Gets and sets the float value when a float value is expected.</summary>
        public float FloatValue { get { return GetFloatValue(); } set { SetFloatValue(value); } }

        /// <summary>
        /// The value format comes from the attribute alone: Configuration and Status use a byte,
        /// FilterWeight an integer, any other attribute a float.
        /// </summary>
        MessageFormat GetMessageFormat(AnalogInputAttribute attribute) {
            switch ( attribute ) {
            case AnalogInputAttribute.Configuration :
            case AnalogInputAttribute.Status :
                return MessageFormat.ByteValue;
            case AnalogInputAttribute.FilterWeight :
                return MessageFormat.IntegerValue;
            default :
                break;
            }
            return MessageFormat.FloatValue;
        }

        int GetLength() {
            return BaseMessageLength + (int)GetMessageFormat(m_attribute);
        }

        byte GetByteValue() {
            if ( GetMessageFormat(m_attribute) != MessageFormat.ByteValue )
                throw new InvalidOperationException();
            return m_byteValue;
        }

        void SetByteValue(byte value) {
            CheckNotReadOnly();
            if ( GetMessageFormat(m_attribute) != MessageFormat.ByteValue )
                throw new InvalidOperationException();
            m_byteValue = value;
        }

        int GetIntegerValue() {
            if ( GetMessageFormat(m_attribute) != MessageFormat.IntegerValue )
                throw new InvalidOperationException();
            return m_floatOrIntegerValue.AsInt;
        }

        void SetIntegerValue(int value) {
            CheckNotReadOnly();
            if ( GetMessageFormat(m_attribute) != MessageFormat.IntegerValue )
                throw new InvalidOperationException();
            m_floatOrIntegerValue.AsInt = value;
        }

        float GetFloatValue() {
            if ( GetMessageFormat(m_attribute) != MessageFormat.FloatValue )
                throw new InvalidOperationException();
            return m_floatOrIntegerValue.AsFloat;
        }

        void SetFloatValue(float value) {
            CheckNotReadOnly();
            if ( GetMessageFormat(m_attribute) != MessageFormat.FloatValue )
                throw new InvalidOperationException();
            m_floatOrIntegerValue.AsFloat = value;
        }

        void SetObjectNumber(byte value) {
            CheckNotReadOnly();
            m_objectNumber = value;
        }

        protected override N2Error ReadMessage( N2FrameReader reader ) {
            reader.ClearChecksum();

            // The address error is kept and returned only after the command and length checks, so
            // a wrong command reports InvalidData and a bad length DataField first.
            N2Error error = ReadRequestAddress( reader );

            // A mismatched command returns an N2Error, so TryParse reports such a frame through
            // its error code.
            byte command = reader.ReadUInt4();
            if ( command != (int)Command )
                return N2Error.InvalidData;

            // General write requests can have byte, 32-bit integer, or float values
            switch ( reader.Length - BaseMessageLength ) {
            // Only value sizes 2, 4 and 8 are accepted; the length itself is not checked against
            // the size the attribute needs.
            case 2:
            case 4:
            case 8:
                break;
            default :
                return N2Error.DataField;
            }

            if ( error != N2Error.None ) return error;

            byte region = reader.ReadUInt4();
            if ( region != (byte)N2Region.AnalogInput ) return N2Error.InvalidData;

            m_objectNumber = reader.ReadUInt8();
            byte attribute = reader.ReadUInt8();
            // The raw byte is checked against the enum before the cast so an unknown attribute
            // gives InvalidData instead of a stray enum value.
            if ( !Enum.IsDefined(typeof(AnalogInputAttribute), attribute) ) return N2Error.InvalidData;
            m_attribute    = (AnalogInputAttribute)attribute;
            if ( m_attribute == AnalogInputAttribute.Status ) return N2Error.InvalidData;
            if ( m_attribute == AnalogInputAttribute.AnalogValue ) return N2Error.InvalidData;

            switch ( GetMessageFormat(m_attribute) ) {
            case MessageFormat.ByteValue :
                m_byteValue = reader.ReadUInt8();
                break;
            case MessageFormat.IntegerValue :
                m_floatOrIntegerValue.AsInt = reader.ReadInt32();
                break;
            case MessageFormat.FloatValue :
                m_floatOrIntegerValue.AsFloat = reader.ReadFloat32();
                break;
            default :                                                      // Suppress missing case clause
                break;
            }

            return ReadRequestChecksum( reader );
        }

        protected override void WriteMessage( N2FrameWriter writer ) {
            writer.ClearChecksum();

            WriteRequestAddress(writer);

            writer.WriteUInt4((byte)Command);
            writer.WriteUInt4((byte)Region);
            writer.WriteUInt8(m_objectNumber);
            writer.WriteUInt8((byte)m_attribute);

            // The value field follows the attribute byte and its size is picked from the
            // attribute, so the attribute must be set before writing.
            switch ( GetMessageFormat(m_attribute) ) {
            case MessageFormat.ByteValue :
                writer.WriteUInt8(m_byteValue);
                break;
            case MessageFormat.IntegerValue :
                writer.WriteInt32(m_floatOrIntegerValue.AsInt);
                break;
            case MessageFormat.FloatValue :
                writer.WriteFloat32(m_floatOrIntegerValue.AsFloat);
                break;
            default :                                                      // Suppress missing case clause
                break;
            }

            WriteChecksum(writer);
        }

        /// <summary>Dumps the message to the dump builder.</summary>
        public override void Dump(DumpBuilder db) {
            base.Dump(db);

            db.AppendLine("Command: {0}", Command);
            db.AppendLine("Region: {0} {1}", (byte)N2Region.AnalogInput, N2Region.AnalogInput.ToString());
            db.AppendLine("Object Number: {0}", m_objectNumber);
            db.AppendLine("Attribute: {0} ({1})", (int)m_attribute, m_attribute.ToString());

            switch ( GetMessageFormat(m_attribute) ) {
            case MessageFormat.ByteValue :
                db.AppendLine("Value (Byte): {0} ({1})", (int)m_byteValue, N2DataBits.ToString(m_byteValue));
                break;
            case MessageFormat.IntegerValue :
                db.AppendLine("Value (Integer): {0}", m_floatOrIntegerValue.AsInt);
                break;
            case MessageFormat.FloatValue :
                db.AppendLine("Value (Float): {0}", m_floatOrIntegerValue.AsFloat);
                break;
            default :                                                      // Suppress missing case clause
                break;
            }
        }

        /// <summary>Parses an object from a message.</summary>
        public static N2Error TryParse(byte [] frame, out WriteAnalogInputRequest request) {
            request = new WriteAnalogInputRequest();
            N2FrameReader reader = new N2FrameReader(frame);
            N2Error error = request.Read(reader);
            if ( error != N2Error.None )
                request = null;
            return error;
        }

        /// <summary>Parses the response to this request.</summary>
        public override bool TryParseResponse(byte [] frame, out ResponseMessage response) {
            response = null;
            WriteAnalogInputResponse generalWriteResponse;
            // Any frame that parses as a general write response counts as the reply; otherwise the
            // out value stays null and false is returned.
            if ( WriteAnalogInputResponse.TryParse(frame, out generalWriteResponse) == N2Error.None ) {
                response = generalWriteResponse;
            }
            return response != null;
        }
    }
}
