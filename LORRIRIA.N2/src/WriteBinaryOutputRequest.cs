using System;

namespace LORRIRIA.N2
{
    /// <summary>
    /// Represents a block write request for the <c>Binary Output Object</c> region.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Block sizes are fixed to per attribute and the object number.
    /// </para>
    /// </remarks>
    public sealed class WriteBinaryOutputRequest : RequestMessage
    {
        /// <summary>
        /// The region associated with this type of message. (<c>BinaryOutput</c>)
        /// </summary>
        public const N2Region Region = N2Region.BinaryOutput;
        
        /// <summary>
        /// Fixed part of the request; the payload adds 2 for a byte value or 4 for an integer,
        /// giving 14 or 16.
        /// </summary>
        private const int BaseMessageLength = 12;

        /// <summary>
        /// The minimum length of this type of message. (<c>14</c>)
        /// </summary>
        public const int MinMessageLength = BaseMessageLength + (int)MessageFormat.ByteValue;
        
        /// <summary>
        /// The maximum length of this type of message. (<c>16</c>)
        /// </summary>
        public const int MaxMessageLength = BaseMessageLength + (int)MessageFormat.IntegerValue;

        /// <summary>
        /// The message format selector, based on attribute.
        /// </summary>
        private enum MessageFormat
        {
            /// <summary>
            /// Values are payload lengths in frame characters: 2 for a byte, 4 for a 16-bit
            /// integer.
            /// </summary>
            ByteValue = 2,
            IntegerValue = 4
        }
        
        /// <inheritdoc/>
        public override N2Command Command
        {
            get => N2Command.Write;
        }
        
        private byte m_objectNumber = 0;
        private BinaryOutputAttribute m_attribute = BinaryOutputAttribute.Status;
        private byte m_byteValue;
        private short m_integerValue;
        
        #region Constructors
        
        /// <summary>
        /// Initializes a new <see cref="WriteBinaryOutputRequest"/> instance.
        /// </summary>
        public WriteBinaryOutputRequest()
        {
        }
        
        /// <summary>
        /// Initializes a new <see cref="WriteBinaryOutputRequest"/> instance with the specified binary output
        /// attribute.
        /// </summary>
        /// <param name="attribute">
        /// An <see cref="BinaryOutputAttribute"/> value.
        /// </param>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// <paramref name="attribute"/> is <see cref="BinaryOutputAttribute.Status"/>.
        /// </exception>
        public WriteBinaryOutputRequest(BinaryOutputAttribute attribute)
        {
            // Status cannot be written; it is rejected here and again when parsing a frame.
            if (attribute == BinaryOutputAttribute.Status)
            {
                throw new ArgumentOutOfRangeException();
            }
            
            m_attribute = attribute;
        }
        
        /// <summary>
        /// Initializes a new <see cref="WriteBinaryOutputRequest"/> instance from the specified frame.
        /// </summary>
        /// <param name="frame">
        /// A <see cref="System.Byte"/> array that contains data to initialize from.
        /// </param>
        public WriteBinaryOutputRequest(byte[] frame)
            : base(frame)
        {
        }

        #endregion

        #region Private Utility Methods

        /// <summary>
        /// Configuration and Status use a byte payload; every other attribute, defined or not, uses
        /// a 16-bit payload.
        /// </summary>
        private MessageFormat GetMessageFormat(BinaryOutputAttribute attribute)
        {
            switch (attribute)
            {
                case BinaryOutputAttribute.Configuration:
                case BinaryOutputAttribute.Status:
                    return MessageFormat.ByteValue;
                default:
                    return MessageFormat.IntegerValue;
            }
        }

        private int GetLength()
        {
            return BaseMessageLength + (int)GetMessageFormat(m_attribute);
        }

        #endregion
        
        #region Private Getters/Setters

        private byte GetByteValue()
        {
            if (GetMessageFormat(m_attribute) != MessageFormat.ByteValue)
            {
                throw new InvalidOperationException();
            }
            
            return m_byteValue;
        }
        
        private short GetIntegerValue()
        {
            if (GetMessageFormat(m_attribute) != MessageFormat.IntegerValue)
            {
                throw new InvalidOperationException();
            }
            
            return m_integerValue;
        }

        private void SetByteValue(byte value)
        {
            CheckNotReadOnly();
            
            if (GetMessageFormat(m_attribute) != MessageFormat.ByteValue)
            {
                throw new InvalidOperationException();
            }
            
            m_byteValue = value;
        }

        private void SetIntegerValue(short value)
        {
            CheckNotReadOnly();
            
            if (GetMessageFormat(m_attribute) != MessageFormat.IntegerValue)
            {
                throw new InvalidOperationException();
            }
            
            m_integerValue = value;
        }

        private void SetObjectNumber(byte value)
        {
            CheckNotReadOnly();
            m_objectNumber = value;
        }
        
        #endregion
        
        #region Protected Methods

        /// <inheritdoc/>
        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            reader.ClearChecksum();
            
            N2Error error = ReadRequestAddress(reader);

            byte command = reader.ReadUInt4();
                
            if (command != (byte)Command)
            {
                return N2Error.InvalidData;
            }
            
            // Only the two payload sizes are accepted here; whether the size matches the attribute
            // is checked once the attribute is read.
            switch (reader.Length - BaseMessageLength)
            {
                case (int)MessageFormat.ByteValue:
                case (int)MessageFormat.IntegerValue:
                    break;
                default:
                    return N2Error.DataField;
            }
            
            if (error != N2Error.None)
            {
                return error;
            }
            
            byte region = reader.ReadUInt4();
                
            if (region != (byte)N2Region.BinaryOutput)
            {
                return N2Error.InvalidData;
            }
                
            m_objectNumber = reader.ReadUInt8();
                
            byte attribute = reader.ReadUInt8();
                
            if (!Enum.IsDefined(typeof(BinaryOutputAttribute), attribute))
            {
                return N2Error.InvalidData;
            }
                
            m_attribute = (BinaryOutputAttribute)attribute;
            
            // Status is a defined attribute but not writable, so a frame that tries to write it is
            // InvalidData.
            if (m_attribute == BinaryOutputAttribute.Status)
            {
                return N2Error.InvalidData;
            }
            
            if (reader.Length - BaseMessageLength != (int)GetMessageFormat(m_attribute))
            {
                return N2Error.DataField;
            }
            
            // The value payload follows the attribute, sized by the attribute's format, and the
            // checksum follows the value.
            switch (GetMessageFormat(m_attribute))
            {
                case MessageFormat.ByteValue:
                    m_byteValue = reader.ReadUInt8();
                    break;
                case MessageFormat.IntegerValue:
                    m_integerValue = reader.ReadInt16();
                    break;
            }
            
            return ReadRequestChecksum(reader);
        }

        /// <inheritdoc/>
        protected override void WriteMessage(N2FrameWriter writer)
        {
            writer.ClearChecksum();
            
            WriteRequestAddress(writer);
            
            writer.WriteUInt4((byte)Command);
            writer.WriteUInt4((byte)N2Region.BinaryOutput);
            writer.WriteUInt8(m_objectNumber);
            writer.WriteUInt8((byte)m_attribute);
            
            switch (GetMessageFormat(m_attribute))
            {
                case MessageFormat.ByteValue:
                    writer.WriteUInt8(m_byteValue);
                    break;
                case MessageFormat.IntegerValue:
                    // The integer payload is written signed, unlike the unsigned value in the read
                    // response.
                    writer.WriteInt16(m_integerValue);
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
            
            db.AppendLine("Command: {0}", Command);
            db.AppendLine("Region: {0}", N2Region.BinaryOutput);
            db.AppendLine("Object Number: {0}", m_objectNumber);
            db.AppendLine("Attribute: {0} ({1})", (int)(byte)m_attribute, m_attribute);
            
            switch (GetMessageFormat(m_attribute))
            {
                case MessageFormat.ByteValue:
                    db.AppendLine("Value (Byte): {0} ({1})", (int)m_byteValue, N2DataBits.ToString(m_byteValue));
                    break;
                case MessageFormat.IntegerValue:
                    db.AppendLine("Value (Integer): {0}", m_integerValue);
                    break;
            }
        }
        
        /// <summary>
        /// Parses a request message from the specified frame.
        /// </summary>
        /// <param name="frame">
        /// A <see cref="System.Byte"/> array containing a request message.
        /// </param>
        /// <param name="request">
        /// A <see cref="WriteBinaryOutputRequest"/> variable that receives the resulting request message.
        /// </param>
        /// <returns>
        /// An <see cref="N2Error"/> value indicating the error status of the result.  The resulting request message is
        /// passed in <paramref name="request"/>.
        /// </returns>
        public static N2Error TryParse(byte[] frame, out WriteBinaryOutputRequest request)
        {
            request = new WriteBinaryOutputRequest();
            
            N2Error error = request.Read(new N2FrameReader(frame));
            
            if (error != N2Error.None)
            {
                request = null;
            }
            
            return error;
        }
        
        /// <inheritdoc/>
        public override bool TryParseResponse(byte[] frame, out ResponseMessage response)
        {
            response = null;
            
            WriteBinaryOutputResponse tmp;
                
            if (WriteBinaryOutputResponse.TryParse(frame, out tmp) == N2Error.None)
            {
                response = tmp;
            }
            
            return (response != null);
        }
        
        #endregion
        
        #region Public Properties
        
        /// <summary>
        /// Gets the requested binary output attribute.
        /// </summary>
        public BinaryOutputAttribute Attribute
        {
            get => m_attribute;
        }
        
        /// <summary>
        /// Gets/sets the binary output byte value.
        /// </summary>
        /// <remarks>
        /// <see cref="MessageFormat.ByteValue" /> must be the selected format before attempting to write this
        /// property.
        /// </remarks>
        /// <exception cref="InvalidOperationException">
        /// <see cref="IntegerValue"/> is the selected message format.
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
        /// <see cref="MessageFormat.IntegerValue" /> must be the selected format before attempting to write this
        /// property.
        /// </remarks>
        /// <exception cref="InvalidOperationException">
        /// <see cref="ByteValue"/> is the selected message format.
        /// </exception>
        public short IntegerValue
        {
            get => GetIntegerValue();
            set => SetIntegerValue(value);
        }
        
        /// <inheritdoc/>
        public override int Length
        {
            get => GetLength();
        }
        
        /// <summary>
        /// Gets/sets the binary output object number.
        /// </summary>
        public byte ObjectNumber
        {
            get => m_objectNumber;
            set => SetObjectNumber(value);
        }
        
        #endregion
    }
}
