using System;

namespace LORRIRIA.N2
{
    /// <summary>
    /// Defines the Override message for the N2 Analog Output point type.
    /// </summary>
    public sealed class OverrideAnalogOutputRequest : RequestMessage
    {
        /// <summary>
        /// Override uses the General command with sub-command 2, not the Read or Write commands.
        /// </summary>
        public const byte SubCommand = (byte)0x02;
        public const N2Region Region = N2Region.AnalogOutput;
        /// <summary>
        /// Address, command, sub-command, region byte, object number and a float value plus
        /// checksum make 20 characters.
        /// </summary>
        public const int MessageLength = 20;
        #region - Fields -
        private float m_value;
        #endregion
        #region - Properties -
        #region + Length +
        public override int Length
        {
            get { return MessageLength; }
        }
        #endregion
        #region + Command +
        public override N2Command Command
        {
            get { return N2Command.General; }
        }
        #endregion
        #endregion
        #region - Fields -
        private byte m_objectNumber = 0;
        #endregion
        #region - (ctor) OverrideAnalogOutputRequest -
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public OverrideAnalogOutputRequest()
        {
        }
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public OverrideAnalogOutputRequest(byte[] frame)
            : base(frame)
        {
        }
        #endregion
        #region - SetValue -
        private void SetValue(float value)
        {
            CheckNotReadOnly();
            m_value = value;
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
        /// Command and sub-command mismatches return InvalidData, and a length or address
        /// error returns its error code; the length is checked after both nibbles are read.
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
            // read the sub-command
            byte subCommand = reader.ReadUInt4();
            // validate the sub-command
            if (subCommand != SubCommand)
                return N2Error.InvalidData;
            // check the length
            if (reader.Length != MessageLength)
                return N2Error.DataField;
            // check the error
            if (error != N2Error.None)
                return error;
            // read the region
            byte objectConfiguration = reader.ReadUInt8();
            // validate the region
            if (objectConfiguration != 0x03)
                return N2Error.InvalidData;
            // read the object number
            m_objectNumber = reader.ReadUInt8();
            // read the value
            m_value = reader.ReadFloat32();
            // read the checksum
            return ReadRequestChecksum(reader);
        }
        #endregion
        #region + WriteMessage +
        /// <summary>
        /// Sub-command 2 and region 3 are written as literals and must stay in step with SubCommand
        /// and the check in ReadMessage.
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
            writer.WriteUInt4(2);
            // write the region
            writer.WriteUInt8(3);
            // write the object number
            writer.WriteUInt8(m_objectNumber);
            // write the value
            writer.WriteFloat32(m_value);
            // write the checksum
            WriteChecksum(writer);
        }
        #endregion
        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);
            db.AppendLine("Command: {0}", this.Command);
            db.AppendLine("SubCommand: {0}", (byte)2);
            db.AppendLine("Region: {0} {1}", (byte)3, N2Region.AnalogOutput.ToString());
            db.AppendLine("Object Number: {0}", m_objectNumber);
            db.AppendLine("Value: {0}", m_value);
        }
        #region - TryParse -
        /// <summary>
        /// On any error the partially filled request is discarded and the out value is null.
        /// </summary>
        public static N2Error TryParse(byte[] frame, out OverrideAnalogOutputRequest request)
        {
            // create the request
            request = new OverrideAnalogOutputRequest();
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
        /// Any frame that parses as an override response is accepted.
        /// </summary>
        public override bool TryParseResponse(byte[] frame, out ResponseMessage response)
        {
            // clear the return value
            response = null;
            // try to parse the response
            OverrideAnalogOutputResponse message;
            if (OverrideAnalogOutputResponse.TryParse(frame, out message) == N2Error.None)
            {
                // save the response
                response = message;
            }
            return (response != null);
        }
        #endregion
        #region - Public Properties -
        public byte ObjectNumber
        {
            get { return m_objectNumber; }
            set { SetObjectNumber(value); }
        }
        public float Value
        {
            get { return m_value; }
            set { SetValue(value); }
        }
        #endregion
    }
}
