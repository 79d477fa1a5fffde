using System;

namespace LORRIRIA.N2
{
    /// <summary>
    /// Represents a block read request for the <c>Binary Output Object</c> region.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Block sizes are fixed to per attribute and the object number.
    /// </para>
    /// </remarks>
    public sealed class ReadBinaryOutputRequest : RequestMessage
    {
        /// <summary>
        /// The region associated with this type of message. (<c>BinaryOutput</c>)
        /// </summary>
        public const N2Region Region = N2Region.BinaryOutput;
        
        /// <summary>
        /// The length of the associated message. (<c>12</c>)
        /// </summary>
        /// <remarks>
        /// The length of a message is a constant for this types of message.
        /// </remarks>
        public const int MessageLength = 12;

        /// <inheritdoc/>
        public override N2Command Command
        {
            get => N2Command.Read;
        }
        
        private BinaryOutputAttribute m_attribute = BinaryOutputAttribute.Status;
        private byte m_objectNumber = 0;
        
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="ReadBinaryOutputRequest"/> instance.
        /// </summary>
        public ReadBinaryOutputRequest()
        {
        }
        
        /// <summary>
        /// Initializes a new <see cref="ReadBinaryOutputRequest"/> instance with the specified binary output attribute.
        /// </summary>
        /// <param name="attribute">
        /// An <see cref="BinaryOutputAttribute"/> value.
        /// </param>
        public ReadBinaryOutputRequest(BinaryOutputAttribute attribute)
        {
            m_attribute = attribute;
        }
        
        /// <summary>
        /// Initializes a new <see cref="ReadBinaryOutputRequest"/> instance from the specified frame.
        /// </summary>
        /// <param name="frame">
        /// A <see cref="System.Byte"/> array that contains data to initialize from.
        /// </param>
        public ReadBinaryOutputRequest(byte[] frame)
            : base(frame)
        {
        }

        #endregion
        
        #region Private Setters
        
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
            // The checksum accumulator is reset before any field is read so it covers only this
            // message.
            reader.ClearChecksum();
            
            // An address error is held back until the command and length have been checked, so a
            // wrong command still reports InvalidData and a wrong length DataField first.
            N2Error error = ReadRequestAddress(reader);

            byte command = reader.ReadUInt4();
                
            if (command != (byte)Command)
            {
                // A mismatched command is returned as an error code rather than thrown.
                return N2Error.InvalidData;
            }
                
            // The frame must be exactly 12 characters; any other length is DataField before any
            // further field is parsed.
            if (reader.Length != MessageLength)
            {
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
            db.AppendLine("Attribute: {0} ({1})", (byte)m_attribute, m_attribute);
        }

        /// <summary>
        /// Parses a request message from the specified frame.
        /// </summary>
        /// <param name="frame">
        /// A <see cref="System.Byte"/> array containing a request message.
        /// </param>
        /// <param name="request">
        /// A <see cref="ReadBinaryOutputRequest"/> variable that receives the resulting request message.
        /// </param>
        /// <returns>
        /// An <see cref="N2Error"/> value indicating the error status of the result.  The resulting request message is
        /// passed in <paramref name="request"/>.
        /// </returns>
        public static N2Error TryParse(byte[] frame, out ReadBinaryOutputRequest request)
        {
            request = new ReadBinaryOutputRequest();
            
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

            ReadBinaryOutputResponse tmp;
        
            // A response is accepted only if its format matches the attribute requested:
            // Configuration and Status expect the byte form, the timing and cycle attributes
            // expect the integer form.
            if (ReadBinaryOutputResponse.TryParse(frame, out tmp) == N2Error.None)
            {
                switch (m_attribute)
                {
                    case BinaryOutputAttribute.Configuration:
                    case BinaryOutputAttribute.Status:
                        if (tmp.Format == ReadBinaryOutputResponse.MessageFormat.ByteValue)
                        {
                            response = tmp;
                        }
                        break;
                    case BinaryOutputAttribute.MinOnTime:
                    case BinaryOutputAttribute.MinOffTime:
                    case BinaryOutputAttribute.MaxCyclesPerHour:
                    case BinaryOutputAttribute.InterstageOnDelay:
                    case BinaryOutputAttribute.InterstageOffDelay:
                        if (tmp.Format == ReadBinaryOutputResponse.MessageFormat.IntegerValue)
                        {
                            response = tmp;
                        }
                        break;
                }
            }
            
            // Attributes not listed above never yield a response, so the method returns false for
            // them.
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
        /// Gets/sets the requested binary output object number.
        /// </summary>
        public byte ObjectNumber
        {
            get => m_objectNumber;
            set => SetObjectNumber(value);
        }
        
        /// <inheritdoc/>
        public override int Length
        {
            get => MessageLength;
        }
        
        #endregion
    }
}
