/*
 * Represents the reply to an analog output read. Its payload takes one of three shapes, chosen
 * only by the frame length: a single byte, a single float, or a status byte followed by a float.
 * ReadMessage picks the MessageFormat from the reader's length and fills the shared byte and float
 * fields, and WriteMessage and Dump use those fields in the same order. Length reports the format
 * back as the frame length. The typed accessors throw when asked for a field the current format
 * does not carry, and ReadAnalogOutputRequest.TryParseResponse accepts a parsed reply only when
 * its Format matches the requested attribute.
 */
using System;

namespace LORRIRIA.N2
{
    /// <summary>
    /// Defines the response to a Read analog output request.
    /// </summary>
    public sealed class ReadAnalogOutputResponse : ResponseMessage
    {
        #region - Public Types -
        /// <summary>
        /// Each member's value is also the total frame length for that shape, so GetLength casts
        /// the format directly and ReadMessage compares the reader's length against it.
        /// </summary>
        public enum MessageFormat : int
        {
            ByteValue = 6,
            FloatValue = 12,
            StatusAndValue = 14
        }
        #endregion
        /// <summary>
        /// Equals the ByteValue length, and ReadMessage uses it to detect that shape.
        /// </summary>
        public const int MinMessageLength = 6;
        public const int MaxMessageLength = 14;
        #region - Properties -
        #region + Length +
        public override int Length
        {
            get { return GetLength(); }
        }
        #endregion
        #endregion
        #region - Fields -
        /// <summary>
        /// Starts as ByteValue, so an instance made by the private constructor reports a Length of
        /// 6 until ReadMessage replaces the format.
        /// </summary>
        private MessageFormat m_format = MessageFormat.ByteValue;
        /// <summary>
        /// Holds the configuration byte in ByteValue format and the status byte in StatusAndValue
        /// format.
        /// </summary>
        private byte m_byteValue = 0;
        /// <summary>
        /// Holds the float in FloatValue format and the analog value in StatusAndValue format.
        /// </summary>
        private float m_floatValue = 0;
        #endregion
        #region - (ctor) ReadAnalogOutputResponse -
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        private ReadAnalogOutputResponse()
        {
        }
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public ReadAnalogOutputResponse(MessageFormat format)
        {
            m_format = format;
        }
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public ReadAnalogOutputResponse(byte[] frame)
            : base(frame)
        {
        }
        #endregion
        #region - GetAnalogValue -
        /// <summary>
        /// Only StatusAndValue carries an analog value; a FloatValue reply stores its float in the
        /// same field, but it must be read through FloatValue.
        /// </summary>
        private float GetAnalogValue()
        {
            if (m_format != MessageFormat.StatusAndValue)
                throw new InvalidOperationException();
            return m_floatValue;
        }
        #endregion
        #region - GetByteValue -
        private byte GetByteValue()
        {
            if (m_format != MessageFormat.ByteValue)
                throw new InvalidOperationException();
            return m_byteValue;
        }
        #endregion
        #region - GetFloatValue -
        private float GetFloatValue()
        {
            if (m_format != MessageFormat.FloatValue)
                throw new InvalidOperationException();
            return m_floatValue;
        }
        #endregion
        #region - GetLength -
        /// <summary>
        /// For example, a StatusAndValue reply reports 14 and a FloatValue reply reports 12.
        /// </summary>
        private int GetLength()
        {
            return (int)m_format;
        }
        #endregion
        #region - GetStatus -
        /// <summary>
        /// Builds a new AnalogOutputStatus from the stored byte on each call, so changes to the
        /// returned object do not reach this message; assign Status to store a new one.
        /// </summary>
        private AnalogOutputStatus GetStatus()
        {
            if (m_format != MessageFormat.StatusAndValue)
                throw new InvalidOperationException();
            return new AnalogOutputStatus(m_byteValue);
        }
        #endregion
        #region - SetAnalogValue -
        private void SetAnalogValue(float value)
        {
            CheckNotReadOnly();
            m_floatValue = value;
        }
        #endregion
        #region - SetByteValue -
        /// <summary>
        /// Checks writability before the format, so a read-only message fails in CheckNotReadOnly
        /// even when the format is also wrong.
        /// </summary>
        private void SetByteValue(byte value)
        {
            CheckNotReadOnly();
            if (m_format != MessageFormat.ByteValue)
                throw new InvalidOperationException();
            m_byteValue = value;
        }
        #endregion
        #region - SetFloatValue -
        private void SetFloatValue(float value)
        {
            CheckNotReadOnly();
            if (m_format != MessageFormat.FloatValue)
                throw new InvalidOperationException();
            m_floatValue = value;
        }
        #endregion
        #region - SetStatus -
        /// <summary>
        /// Copies only the status's byte into the field shared with ByteValue.
        /// </summary>
        private void SetStatus(AnalogOutputStatus value)
        {
            CheckNotReadOnly();
            if (value == null) throw new ArgumentNullException();
            m_byteValue = value.Value;
        }
        #endregion
        /// <summary>
        /// Reads no address or command here, only the payload and the checksum. The length alone
        /// selects the shape: 6 reads one byte, 12 reads one float, and 14 reads a byte and then a
        /// float. Any other length, such as 8, returns DataField before any field changes.
        /// </summary>
        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            // clear the checksum
            reader.ClearChecksum();
            // get the message size
            long length = reader.Length;
            // check the length
            if (length == MinMessageLength)
            {
                // save the format
                m_format = MessageFormat.ByteValue;
                // read the byte value
                m_byteValue = reader.ReadUInt8();
            }
            else if (length == (int)MessageFormat.FloatValue)
            {
                // save the format
                m_format = MessageFormat.FloatValue;
                // read the analog value
                m_floatValue = reader.ReadFloat32();
            }
            else if (length == (int)MessageFormat.StatusAndValue)
            {
                // save the format
                m_format = MessageFormat.StatusAndValue;
                // read the status
                m_byteValue = reader.ReadUInt8();
                // read the analog value
                m_floatValue = reader.ReadFloat32();
            }
            else
                return N2Error.DataField;
            // read the checksum
            return ReadResponseChecksum(reader);
        }
        /// <summary>
        /// Writes only the payload and the checksum, in the same field order that ReadMessage reads
        /// them.
        /// </summary>
        protected override void WriteMessage(N2FrameWriter writer)
        {
            // clear the checksum
            writer.ClearChecksum();
            // check the message format
            switch (m_format)
            {
                case MessageFormat.ByteValue:
                    // write the byte value
                    writer.WriteUInt8(m_byteValue);
                    break;
                case MessageFormat.FloatValue:
                    // write the float value
                    writer.WriteFloat32(m_floatValue);
                    break;
                case MessageFormat.StatusAndValue:
                    // write the status
                    writer.WriteUInt8(m_byteValue);
                    // write the analog value
                    writer.WriteFloat32(m_floatValue);
                    break;
            }
            // write the checksum
            WriteChecksum(writer);
        }
        public override void Dump(DumpBuilder db)
        {
            // dump the frame
            base.Dump(db);
            // check the format
            switch (m_format)
            {
                case MessageFormat.ByteValue:
                    db.AppendLine("Value (Byte): {0} ({1})", m_byteValue, N2DataBits.ToString(m_byteValue));
                    break;
                case MessageFormat.FloatValue:
                    db.AppendLine("Value (Float): {0}", m_floatValue);
                    break;
                case MessageFormat.StatusAndValue:
                    // Decodes the stored byte into a status object so that its own Dump lists the
                    // status, followed by the analog value.
                    AnalogOutputStatus status = new AnalogOutputStatus(m_byteValue);
                    status.Dump(db);
                    db.AppendLine("Analog Value: {0}", m_floatValue);
                    break;
            }
        }
        #region - TryParse -
        /// <summary>
        /// On any error from Read, the out value is set to null and the error code is still
        /// returned.
        /// </summary>
        public static N2Error TryParse(byte[] frame, out ReadAnalogOutputResponse response)
        {
            // create the response
            response = new ReadAnalogOutputResponse();
            // create the reader
            N2FrameReader reader = new N2FrameReader(frame);
            // read the request
            N2Error error = response.Read(reader);
            // check for errors
            if (error != N2Error.None)
                response = null;
            // return the error
            return error;
        }
        #endregion
        #region - Public Properties -
        public float AnalogValue
        {
            get { return GetAnalogValue(); }
            set { SetAnalogValue(value); }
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
        /// Changes only through the format constructor or ReadMessage. Check it before using the
        /// typed accessors, which throw InvalidOperationException on a mismatch.
        /// </summary>
        public MessageFormat Format
        {
            get { return m_format; }
        }
        public AnalogOutputStatus Status
        {
            get { return GetStatus(); }
            set { SetStatus(value); }
        }
        #endregion
    }
}
