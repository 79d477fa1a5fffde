/*
 * Models the reply to an internal-parameter read: a status byte followed by one value whose type
 * is set by the message format. The format also sets the frame length, so parsing takes it from
 * the received length, while a new message takes it from its constructor. The three typed value
 * properties each guard against use under the wrong format, and WriteMessage, Dump and the setters
 * all branch on the same field. ReadInternalParameterRequest.TryParseResponse uses Format to match
 * a reply to the region it asked for.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace LORRIRIA.N2
{
    public sealed class ReadInternalParameterResponse : ResponseMessage
    {
        /// <summary>
        /// Each member's value is the full frame length: 8 for a byte, 10 for an integer, 14 for a
        /// float.
        /// </summary>
        public enum MessageFormat
        {
            ByteValue = 8,
            IntegerValue = 10, 
            FloatValue = 14
        }

        // ======================================================================
        public const int MinMessageLength = 8;
        public const int MaxMessageLength = 14;

        /// <summary>
        /// Defaults to ByteValue, which applies to instances built by the private constructor until
        /// ReadMessage overwrites it from the frame length.
        /// </summary>
        private MessageFormat m_format = MessageFormat.ByteValue;
        private byte m_status = 0;
        private byte m_byteValue = 0;
        private Int16 m_integerValue = 0;
        private Single m_floatValue = 0;

        // ======================================================================
        private ReadInternalParameterResponse()
        {
        }

        public ReadInternalParameterResponse(MessageFormat format)
        {
            m_format = format;
        }

        public ReadInternalParameterResponse(byte[] frame)
            : base(frame)
        {
        }

        // ======================================================================
        private int GetLength()
        {
            return (int)m_format;
        }

        // ======================================================================
        private void SetByteValue(byte value)
        {
            CheckNotReadOnly();
            // Throws InvalidOperationException when the value type does not match the format, so
            // only the field that WriteMessage will send can be set.
            if (m_format != MessageFormat.ByteValue)
                throw new InvalidOperationException();
            m_byteValue = value;
        }

        private void SetIntegerValue(Int16 value)
        {
            CheckNotReadOnly();
            if (m_format != MessageFormat.IntegerValue)
                throw new InvalidOperationException();
            m_integerValue = value;
        }

        private void SetFloatValue(Single value)
        {
            CheckNotReadOnly();
            if (m_format != MessageFormat.FloatValue)
                throw new InvalidOperationException();
            m_floatValue = value;
        }

        private void SetStatus(InternalParameterStatus status)
        {
            // The null check runs before the read-only check, so a null argument raises
            // ArgumentNullException even on a frozen message.
            if (status == null)
                throw new ArgumentNullException();
            CheckNotReadOnly();
            // Only the status byte is kept, not the object that was passed in.
            m_status = status.Value;
        }

        // ======================================================================
        public MessageFormat Format
        {
            get { return m_format; }
        }

        public override int Length
        {
            get { return GetLength(); }
        }

        // ======================================================================
        public byte ByteValue
        {
            // The getter uses the same format guard as the setter, so reading a value that is
            // absent from the frame throws rather than returning the default 0.
            get
            {
                if (m_format != MessageFormat.ByteValue)
                    throw new InvalidOperationException();
                return m_byteValue;
            }
            set
            {
                SetByteValue(value);
            }
        }

        public Single FloatValue
        {
            get
            {
                if (m_format != MessageFormat.FloatValue)
                    throw new InvalidOperationException();
                return m_floatValue;
            }
            set
            {
                SetFloatValue(value);
            }
        }

        public Int16 IntegerValue
        {
            get
            {
                if (m_format != MessageFormat.IntegerValue)
                    throw new InvalidOperationException();
                return m_integerValue;
            }
            set
            {
                SetIntegerValue(value);
            }
        }

        public InternalParameterStatus Status
        {
            // Each get wraps the stored byte in a new object, so changing the returned object does
            // not change this message unless it is assigned back.
            get { return new InternalParameterStatus(m_status); }
            set { SetStatus(value); }
        }

        // ======================================================================
        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            reader.ClearChecksum();
            // The status byte comes first in every format, so it is read before the length decides
            // which value follows.
            m_status = reader.ReadUInt8();
            // The frame length picks the format: 8 gives byte, 10 gives integer, 14 gives float;
            // anything else is a DataField error.
            switch (reader.Length)
            {
                // The case labels work out to the enum values: 8, 8 + 2 = 10 and 8 + 6 = 14. This
                // keeps GetLength equal to the received length.
                case MinMessageLength:
                    m_format = MessageFormat.ByteValue;
                    m_byteValue = reader.ReadUInt8();
                    break;

                case MinMessageLength + 2:
                    m_format = MessageFormat.IntegerValue;
                    // The unsigned 16-bit value is reinterpreted as signed; under the default
                    // unchecked context 0xFFFF becomes -1.
                    m_integerValue = (Int16)reader.ReadUInt16();
                    break;

                case MinMessageLength + 6:
                    m_format = MessageFormat.FloatValue;
                    m_floatValue = reader.ReadFloat32();
                    break;

                default:
                    return N2Error.DataField;
            }
            // The checksum is read only after a known length and value, so a DataField error
            // returns before it is checked.
            return ReadResponseChecksum(reader);
        }

        protected override void WriteMessage(N2FrameWriter writer)
        {
            writer.ClearChecksum();
            writer.WriteUInt8(m_status);
            // Writes only the value for the current format, mirroring ReadMessage, and the UInt16
            // cast keeps the same bit pattern that the read cast restored.
            switch (m_format)
            {
                case MessageFormat.ByteValue:
                    writer.WriteUInt8(m_byteValue);
                    break;

                case MessageFormat.IntegerValue:
                    writer.WriteUInt16((UInt16)m_integerValue);
                    break;

                case MessageFormat.FloatValue:
                    writer.WriteFloat32(m_floatValue);
                    break;
            }
            WriteChecksum(writer);
        }

        // ======================================================================
        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);
            InternalParameterStatus status = new InternalParameterStatus(m_status);
            // Both placeholders use argument 0, so the status appears in decimal and as two-digit
            // hex; the decoded status follows, indented.
            db.AppendLine( "Status: {0} (0x{0:X2})", m_status );
            db.Indent();
            status.Dump( db );
            db.Unindent();
            switch (m_format)
            {
                case MessageFormat.ByteValue:
                    // A byte value is also shown in binary; for example, 5 appears as 101.
                    db.AppendLine("Value (Byte): {0} ({1})", m_byteValue, Convert.ToString(m_byteValue, 2));
                    break;

                case MessageFormat.IntegerValue:
                    db.AppendLine("Value (Integer): {0}", m_integerValue);
                    break;

                case MessageFormat.FloatValue:
                    db.AppendLine("Value (Float): {0}", m_floatValue);
                    break;
            }
        }

        // ======================================================================
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static N2Error TryParse(byte[] frame, 
                                       out ReadInternalParameterResponse response)
        {
            Contract.Ensures( (Contract.Result<N2Error>() == N2Error.None) == (Contract.ValueAtReturn(out response) != null) );

            // The private constructor leaves the format at its default, and ReadMessage then sets
            // it from the frame length.
            response = new ReadInternalParameterResponse();
            N2FrameReader reader = new N2FrameReader(frame);
            N2Error error = response.Read(reader);
            if (error != N2Error.None)
                response = null;
            return error;
        }
    }
}
