using System;

namespace LORRIRIA.N2 {
    /// <summary>Represents a message which contains the response to a Read for analog input data.</summary>
    /// <remarks>See N2 Open Reference Manual 3.19 for message format.</remarks>
    public sealed class ReadAnalogInputResponse : ResponseMessage {
        /// <summary>The minimum length of the message.</summary>
        public const int MinMessageLength = 6;
        /// <summary>The maximum length of the message.</summary>
        public const int MaxMessageLength = 14;

        /// <summary>The message data is comprised of the specified format.</summary>
        public enum MessageFormat {
            /// <summary>Byte value.</summary>
            ByteValue = 6,
            /// <summary>32-bit integer or float value.</summary>
            IntegerOrFloatValue = 12,
            /// <summary>Analog input status and value.</summary>
            StatusAndValue = 14
        }

        /// <summary>
        /// The enum value doubles as the frame length, so GetLength can return it directly;
        /// renumbering a member changes the length written.
        /// </summary>
        MessageFormat m_format = MessageFormat.ByteValue; // stored to avoid calculating it every time

        byte           m_byteValue = 0;
        N2DataUnion32  m_integerOrFloatValue = default(N2DataUnion32);

        /// <summary>Initializes a new instance of the ReadAnalogInputResponse class.</summary>
        ReadAnalogInputResponse() {}

        /// <summary>Initializes a new instance of the ReadAnalogInputResponse class.</summary>
        public ReadAnalogInputResponse(MessageFormat format) {
            m_format = format;
        }

        /// <summary>Initializes a new instance of the ReadAnalogInputResponse class.</summary>
        public ReadAnalogInputResponse(byte [] frame) : base(frame) {}

        /// <summary>Gets the message format.</summary>
        public MessageFormat Format { get { return m_format; } }

        /// <summary>Returns the length of the message in bytes.</summary>
        public override int Length { get { return GetLength(); } }

        /// <summary>Gets and sets the analog value.</summary>
        public float AnalogValue { get { return GetAnalogValue(); } set { SetAnalogValue(value); } }

        /// <summary>
        /// Example: StatusAndValue gives 14, IntegerOrFloatValue 12, ByteValue 6.
        /// </summary>
        int GetLength() {
            return (int)m_format;
        }

        /// <summary>
        /// Readable only in the status-and-value format; the float shares storage with FloatValue
        /// but is guarded by a different format.
        /// </summary>
        float GetAnalogValue() {
            if ( m_format != MessageFormat.StatusAndValue )
                throw new InvalidOperationException();
            return m_integerOrFloatValue.AsFloat;
        }

        void SetAnalogValue(float value) {
            CheckNotReadOnly();
            if ( m_format != MessageFormat.StatusAndValue )
                throw new InvalidOperationException();
            m_integerOrFloatValue.AsFloat = value;
        }

        /// <summary>Gets and sets the byte value.</summary>
        public byte ByteValue { get { return GetByteValue(); } set { SetByteValue(value); } }

        /// <summary>
        /// Like the other getters, this one does not call CheckNotReadOnly, so it works on a
        /// parsed message.
        /// </summary>
        byte GetByteValue() {
            if ( m_format != MessageFormat.ByteValue )
                throw new InvalidOperationException();
            return m_byteValue;
        }

        void SetByteValue(byte value) {
            CheckNotReadOnly();
            if ( m_format != MessageFormat.ByteValue )
                throw new InvalidOperationException();
            m_byteValue = value;
        }

        /// <summary>Gets and sets the float value.</summary>
        public float FloatValue { get { return GetFloatValue(); } set { SetFloatValue(value); } }

        float GetFloatValue() {
            if ( m_format != MessageFormat.IntegerOrFloatValue )
                throw new InvalidOperationException();
            return m_integerOrFloatValue.AsFloat;
        }

        void SetFloatValue(float value) {
            CheckNotReadOnly();
            if ( m_format != MessageFormat.IntegerOrFloatValue )
                throw new InvalidOperationException();
            m_integerOrFloatValue.AsFloat = value;
        }

        /// <summary>Gets and sets the integer value.</summary>
        public int IntegerValue { get { return GetIntegerValue(); } set { SetIntegerValue(value); } }

        /// <summary>
        /// The int and float views share one 32-bit union, so setting one changes what the other
        /// returns.
        /// </summary>
        int GetIntegerValue() {
            if ( m_format != MessageFormat.IntegerOrFloatValue )
                throw new InvalidOperationException();
            return m_integerOrFloatValue.AsInt;
        }

        void SetIntegerValue(int value) {
            CheckNotReadOnly();
            if ( m_format != MessageFormat.IntegerOrFloatValue )
                throw new InvalidOperationException();
            m_integerOrFloatValue.AsInt = value;
        }

        /// <summary>Gets and sets the status.</summary>
        public AnalogInputStatus Status { get { return GetStatus(); } set { SetStatus(value); } }

        /// <summary>
        /// Status is rebuilt from the same byte field used by ByteValue; the format check keeps the
        /// two meanings apart.
        /// </summary>
        AnalogInputStatus GetStatus() {
            if ( m_format != MessageFormat.StatusAndValue )
                throw new InvalidOperationException();
            return new AnalogInputStatus(m_byteValue);
        }

        /// <summary>
        /// Null is rejected before the read-only and format checks, so a null value always throws
        /// ArgumentNullException.
        /// </summary>
        void SetStatus(AnalogInputStatus value) {
            if ( value == null )
                throw new ArgumentNullException();
            CheckNotReadOnly();
            if ( m_format != MessageFormat.StatusAndValue )
                throw new InvalidOperationException();
            m_byteValue = value.Value;
        }

        /// <summary>
        /// The format is taken from the frame length, not set by a caller: 6 is a byte, 12 a 32-bit
        /// value, 14 a status byte plus value; any other length is a data-field error.
        /// </summary>
        protected override N2Error ReadMessage( N2FrameReader reader ) {
            reader.ClearChecksum();
            switch ( reader.Length ) {
            case MinMessageLength:
                m_format             = MessageFormat.ByteValue;
                m_byteValue          = reader.ReadUInt8();
                break;
            // 12 is written as MaxMessageLength - 2, matching the IntegerOrFloatValue value of the
            // format enum.
            case MaxMessageLength - 2:
                m_format             = MessageFormat.IntegerOrFloatValue;
                // The raw 32 bits are stored unsigned, so both the integer and float views read
                // back the exact bits received.
                m_integerOrFloatValue.AsUInt = reader.ReadUInt32();
                break;
            case MaxMessageLength:
                m_format             = MessageFormat.StatusAndValue;
                m_byteValue          = reader.ReadUInt8();
                m_integerOrFloatValue.AsUInt = reader.ReadUInt32();
                break;
            default:
                return N2Error.DataField;
            }
            return ReadResponseChecksum( reader );
        }

        /// <summary>
        /// Fields are written in the same order ReadMessage reads them, with the status byte ahead
        /// of the value.
        /// </summary>
        protected override void WriteMessage( N2FrameWriter writer ) {
            writer.ClearChecksum();

            switch ( m_format ) {
            case MessageFormat.ByteValue :
                writer.WriteUInt8(m_byteValue);
                break;
            case MessageFormat.IntegerOrFloatValue :
                writer.WriteUInt32(m_integerOrFloatValue.AsUInt);
                break;
            case MessageFormat.StatusAndValue :
                writer.WriteUInt8(m_byteValue);
                // Written as a float while the parse reads a raw UInt32; both go through the same
                // union bits.
                writer.WriteFloat32(m_integerOrFloatValue.AsFloat);
                break;
            default :                                                      // Suppress missing case clause
                break;
            }

            WriteChecksum( writer );
        }

        /// <summary>Dumps to the message to the dump builder.</summary>
        public override void Dump(DumpBuilder db) {
            base.Dump(db);

            switch ( m_format ) {
            case MessageFormat.ByteValue:
                db.AppendLine( "Value (Byte): {0} ({1})", m_byteValue, N2DataBits.ToString(m_byteValue) );
                break;
            case MessageFormat.IntegerOrFloatValue:
                db.AppendLine( "Value (Integer): {0}", m_integerOrFloatValue.AsInt );
                db.AppendLine( "Value (Float): {0}", m_integerOrFloatValue.AsFloat );
                break;
            case MessageFormat.StatusAndValue:
                AnalogInputStatus status = new AnalogInputStatus(m_byteValue);
                status.Dump(db);
                db.AppendLine( "Analog Value: {0}", m_integerOrFloatValue.AsFloat );
                break;
            default :                                                      // Suppress missing case clause
                break;
            }
        }

        /// <summary>Parses an object from a message.</summary>
        public static N2Error TryParse(byte [] frame, out ReadAnalogInputResponse response) {
            // The private constructor leaves the format as ByteValue until ReadMessage sets it
            // from the length.
            response = new ReadAnalogInputResponse();
            N2FrameReader reader = new N2FrameReader(frame);
            N2Error error = response.Read(reader);
            if ( error != N2Error.None )
                response = null;
            return error;
        }
    }
}
