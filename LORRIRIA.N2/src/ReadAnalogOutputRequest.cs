using System;

namespace LORRIRIA.N2
{
    /// <summary>
    /// Defines the Read command for accessing the N2 Analog Output point type.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Each N2 Analog Output point type object has one of three attributes: Status, Analog Value, or Configuration.  
    /// A particular Object Number is associated with only one attribute (Status, Analog Value, or Configuration). 
    /// </para>
    /// </remarks>
    public sealed class ReadAnalogOutputRequest : RequestMessage
    {
        /// <summary>
        /// Fixed frame length in characters as counted by the reader; ReadMessage rejects any other
        /// length with DataField.
        /// </summary>
        public const N2Region Region = N2Region.AnalogOutput;
        public const int MessageLength = 12;
        #region - Properties -
        /// <summary>
        /// The command for this message.
        /// </summary>
        public override N2Command Command
        {
            get
            {
                return N2Command.Read;
            }
        }
        #endregion
        #region - Fields -
        /// <summary>
        /// The object number specified in this message.
        /// </summary>
        private byte m_objectNumber;
        /// <summary>
        /// The attribute specified in this message.
        /// </summary>
        private AnalogOutputAttribute m_attribute = AnalogOutputAttribute.AnalogValue;
        #endregion
        #region - (ctor) ReadAnalogOutputRequest -
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        private ReadAnalogOutputRequest()
        {
        }
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public ReadAnalogOutputRequest(AnalogOutputAttribute attribute)
        {
            m_attribute = attribute;
        }
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public ReadAnalogOutputRequest(byte[] frame)
            : base(frame)
        {
        }
        #endregion
        #region - SetObjectNumber -
        private void SetObjectNumber(byte value)
        {
            CheckNotReadOnly();
            m_objectNumber = value;
        }
        #endregion
        #region + ReadMessage +
        /// <summary>
        /// Order matters: the address and command are read before the length check so a wrong
        /// command returns InvalidData, while an address error is only reported after the length
        /// passes.
        /// </summary>
        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            // clear the checksum
            reader.ClearChecksum();
            // read the request address
            N2Error error = ReadRequestAddress(reader);
            // read the command
            byte command = reader.ReadUInt4();
            // check the command
            if (command != (byte)Command)
                return N2Error.InvalidData;
            // check the length
            if (reader.Length != MessageLength)
                return N2Error.DataField;
            // check the error
            if (error != N2Error.None)
                return error;
            // read the sub-command (always 3)
            byte subCommand = reader.ReadUInt4();
            // The sub-command nibble must be 3 for this region; any other value yields InvalidData
            // rather than an exception.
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
            // Attribute bytes outside the enum are rejected here, so m_attribute always holds a
            // defined value after a successful read.
            if (!validAttribute)
                return N2Error.InvalidData;
            // save the attribute
            m_attribute = (AnalogOutputAttribute)attribute;
            // read the checksum
            return ReadRequestChecksum(reader);
        }
        #endregion
        #region + WriteMessage +
        /// <summary>
        /// Field order must mirror ReadMessage: address, command, sub-command 3, object number,
        /// attribute, checksum.
        /// </summary>
        protected override void WriteMessage(N2FrameWriter writer)
        {
            // clear the checksum
            writer.ClearChecksum();
            // write the request address
            WriteRequestAddress(writer);
            // write the command
            writer.WriteUInt4((byte)Command);
            // write the sub-command (always 3)
            writer.WriteUInt4(3);
            // write the object number
            writer.WriteUInt8(m_objectNumber);
            // write the attribute
            writer.WriteUInt8((byte)m_attribute);
            // write the checksum
            WriteChecksum(writer);
        }
        #endregion
        /// <summary>
        /// The region is printed as the literal 3 alongside the enum name, matching the sub-command
        /// written on the wire.
        /// </summary>
        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);
            db.AppendLine("Command: {0}", Command);
            db.AppendLine("Region: {0} {1}", (byte)3, N2Region.AnalogOutput.ToString());
            db.AppendLine("Object Number: {0}", m_objectNumber);
            db.AppendLine("Attribute: {0} ({1})", (byte)m_attribute, m_attribute.ToString());
        }
        #region - TryParse -
        /// <summary>
        /// On any error the partially filled request is discarded and the out value is null.
        /// </summary>
        public static N2Error TryParse(byte[] frame, out ReadAnalogOutputRequest request)
        {
            // create the request
            request = new ReadAnalogOutputRequest();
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
        /// A response is accepted only when its format matches what the requested attribute
        /// returns; a well-formed frame of the wrong shape still yields false.
        /// </summary>
        public override bool TryParseResponse(byte[] frame, out ResponseMessage response)
        {
            // clear the return value
            response = null;
            // try to parse as a response
            ReadAnalogOutputResponse message;
            if (ReadAnalogOutputResponse.TryParse(frame, out message) == N2Error.None)
            {
                // check the attribute
                switch (m_attribute)
                {
                    // Configuration comes back as a single byte value (6-character response).
                    case AnalogOutputAttribute.Configuration:
                        if (message.Format == ReadAnalogOutputResponse.MessageFormat.ByteValue)
                            response = message;
                        break;
                    // Ranging attributes come back as a float value (12-character response).
                    case AnalogOutputAttribute.LowLinearRanging:
                    case AnalogOutputAttribute.HighLinearRanging:
                        if (message.Format == ReadAnalogOutputResponse.MessageFormat.FloatValue)
                            response = message;
                        break;
                    // Status and Analog Value both come back as a status byte plus a float
                    // (14-character response).
                    case AnalogOutputAttribute.Status:
                    case AnalogOutputAttribute.AnalogValue:
                        if (message.Format == ReadAnalogOutputResponse.MessageFormat.StatusAndValue)
                            response = message;
                        break;
                }
            }
            // return result
            return (response != null);
        }
        #endregion
        #region - Public Properties -
        public AnalogOutputAttribute Attribute
        {
            get { return m_attribute; }
        }
        public byte ObjectNumber
        {
            get { return m_objectNumber; }
            set { SetObjectNumber(value); }
        }
        public override int Length
        {
            get { return MessageLength; }
        }
        #endregion
    }
}
