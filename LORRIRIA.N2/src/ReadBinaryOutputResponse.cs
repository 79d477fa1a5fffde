using System;

namespace LORRIRIA.N2
{
    /// <summary>
    /// Represents a read response for the <c>Binary Output Object</c> region.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Response sizes vary per attribute and completion code.
    /// </para>
    /// </remarks>
    public sealed class ReadBinaryOutputResponse : ResponseMessage
    {
        /// <summary>
        /// The minimum length of this type of message. (<c>6</c>)
        /// </summary>
        public const int MinMessageLength = 6;
        
        /// <summary>
        /// The maximum length of this type of message. (<c>8</c>)
        /// </summary>
        public const int MaxMessageLength = 8;

        /// <summary>
        /// The response message format.
        /// </summary>
        public enum MessageFormat
        {
            /// <summary>
            /// The enum values double as the message lengths, so GetLength is just the cast: byte
            /// form 6, integer form 8.
            /// </summary>
            ByteValue = MinMessageLength,
            IntegerValue = MaxMessageLength
        }

        private MessageFormat m_format = MessageFormat.ByteValue;
        private byte m_byteValue = 0;
        private ushort m_integerValue = 0;
        
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="ReadBinaryOutputResponse"/> instance.
        /// </summary>
        private ReadBinaryOutputResponse()
        {
        }
        
        /// <summary>
        /// Initializes a new <see cref="ReadBinaryOutputResponse"/> instance with the specified format.
        /// </summary>
        /// <param name="format">
        /// A <see cref="MessageFormat"/> value.
        /// </param>
        private ReadBinaryOutputResponse(MessageFormat format)
        {
            m_format = format;
        }
        
        /// <summary>
        /// Initializes a new <see cref="ReadBinaryOutputResponse"/> instance from the specified frame.
        /// </summary>
        /// <param name="frame">
        /// A <see cref="System.Byte"/> array containing data to initialize the message from.
        /// </param>
        public ReadBinaryOutputResponse(byte[] frame)
            : base(frame)
        {
        }
        
        #endregion
        
        #region Private Utility Methods

        private int GetLength()
        {
            return (int)m_format;
        }

        #endregion
        
        #region Private Getters/Setters
        
        private byte GetByteValue()
        {
            // Each value accessor is valid only for the matching format; the other field is left
            // at its default.
            if (m_format != MessageFormat.ByteValue)
            {
                throw new InvalidOperationException();
            }
            
            return m_byteValue;
        }

        private ushort GetIntegerValue()
        {
            if (m_format != MessageFormat.IntegerValue)
            {
                throw new InvalidOperationException();
            }
            
            return m_integerValue;
        }
        
        private void SetByteValue(byte value)
        {
            CheckNotReadOnly();
            
            if (m_format != MessageFormat.ByteValue)
            {
                throw new InvalidOperationException();
            }
            
            m_byteValue = value;
        }

        private void SetIntegerValue(ushort value)
        {
            CheckNotReadOnly();
            
            if (m_format != MessageFormat.IntegerValue)
            {
                throw new InvalidOperationException();
            }
            
            m_integerValue = value;
        }

        #endregion
        
        #region Protected Methods

        /// <inheritdoc/>
        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            reader.ClearChecksum();
            
            // The format is inferred from the frame length alone: 6 means one byte value, 8 means
            // a 16-bit value, any other length is DataField.
            switch (reader.Length)
            {
                case MinMessageLength:
                    m_format = MessageFormat.ByteValue;
                    m_byteValue = reader.ReadUInt8();
                    break;
                case MaxMessageLength:
                    m_format = MessageFormat.IntegerValue;
                    m_integerValue = reader.ReadUInt16();
                    break;
                default:
                    return N2Error.DataField;
            }
            
            return ReadResponseChecksum(reader);
        }

        /// <inheritdoc/>
        protected override void WriteMessage(N2FrameWriter writer)
        {
            writer.ClearChecksum();

            // A format outside the two known values writes no payload, only the checksum.
            switch (m_format)
            {
                case MessageFormat.ByteValue:
                    writer.WriteUInt8(m_byteValue);
                    break;
                case MessageFormat.IntegerValue:
                    writer.WriteUInt16(m_integerValue);
                    break;
            }
            
            WriteChecksum(writer);
        }
        
        #endregion
        
        #region Public Utility Methods
        
        /// <inheritdoc/>
        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);

            switch (m_format)
            {
                case MessageFormat.ByteValue:
                    db.AppendLine("Value (Byte): {0} ({1})", m_byteValue, Convert.ToString(m_byteValue, 2));
                    break;
                case MessageFormat.IntegerValue:
                    db.AppendLine("Value (Integer): {0}", m_integerValue);
                    break;
            }
        }
        
        /// <summary>
        /// Parses a response message from the specified frame.
        /// </summary>
        /// <param name="frame">
        /// A <see cref="System.Byte"/> array containing a response message.
        /// </param>
        /// <param name="response">
        /// A <see cref="ReadBinaryOutputResponse"/> variable that receives the resulting response message.
        /// </param>
        /// <returns>
        /// An <see cref="N2Error"/> value indicating the error status of the result.  The resulting response message is
        /// passed in <paramref name="response"/>.
        /// </returns>
        public static N2Error TryParse(byte[] frame, out ReadBinaryOutputResponse response)
        {
            response = new ReadBinaryOutputResponse();
            
            N2Error error = response.Read(new N2FrameReader(frame));
            
            if (error != N2Error.None)
            {
                response = null;
            }
            
            return error;
        }
        
        #endregion
        
        #region Public Properties
        
        /// <summary>
        /// Gets the message format.
        /// </summary>
        public MessageFormat Format
        {
            get => m_format;
        }
        
        /// <inheritdoc/>
        public override int Length
        {
            get => GetLength();
        }
        
        /// <summary>
        /// Gets/sets the binary output byte value.
        /// </summary>
        /// <remarks>
        /// The <see cref="MessageFormat"/> value of <see cref="Format"/> must be set to
        /// <see cref="MessageFormat.ByteValue"/> before calling.
        /// </remarks>
        /// <exception cref="InvalidOperationException">
        /// The message must have a <see cref="MessageFormat.ByteValue"/> format.
        /// </exception>
        public byte ByteValue
        {
            get => GetByteValue();
            set => SetByteValue(value);
        }
        
        /// <summary>
        /// Gets/sets the binary output integer value.
        /// </summary>
        /// <remarks>
        /// The <see cref="MessageFormat"/> value of <see cref="Format"/> must be set to
        /// <see cref="MessageFormat.IntegerValue"/> before calling.
        /// </remarks>
        /// <exception cref="InvalidOperationException">
        /// The message must have a <see cref="MessageFormat.IntegerValue"/> format.
        /// </exception>
        public ushort IntegerValue
        {
            get => GetIntegerValue();
            set => SetIntegerValue(value);
        }
        
        #endregion
    }
}
