using System;

namespace LORRIRIA.N2
{
    //*************************************************************************
    /// <summary>
    /// Represents an N2 OverrideBinaryOutput request message.
    /// </summary>
    //=========================================================================
    public sealed class OverrideBinaryOutputRequest : RequestMessage
    {
        /// <summary>
        /// Binary Output message command identifier.
        /// </summary>
        public const byte SubCommand = 0x02;

        /// <summary>
        /// Specifies the N2 region targeted by Binary Output messages.
        /// </summary>
        public const N2Region Region = N2Region.BinaryOutput;

        /// <summary>
        /// Length of an Override Binary Output request.
        /// </summary>
        public const int MessageLength = 14;

        /// <summary>
        /// Stores the Object Number of this message.
        /// </summary>
        private byte m_objectNumber = 0;

        /// <summary>
        /// Stores the Value of this message.
        /// </summary>
        private byte m_value;

        /// <summary>
        /// Initializes a new instance of the OverrideBinaryOutputRequest class.
        /// </summary>
        public OverrideBinaryOutputRequest()
        {
        }

        /// <summary>
        /// Gets the command of this message.
        /// </summary>
        public override N2Command Command
        {
            get
            {
                return N2Command.General;
            }
        }

        /// <summary>
        /// Sets the value of the ObjectNumber property.
        /// </summary>
        private void SetObjectNumber(
            byte value
            )
        {
            CheckNotReadOnly();
            m_objectNumber = value;
        }

        /// <summary>
        /// Sets the value of the Value property.
        /// </summary>
        private void SetValue(
            byte value
            )
        {
            CheckNotReadOnly();
            m_value = value;
        }

        /// <summary>
        /// Reads a message from the specified reader.
        /// </summary>
        protected override N2Error ReadMessage(
            N2FrameReader reader
            )
        {
            // The running checksum restarts here so it covers only the bytes of this frame that
            // ReadRequestAddress and the fields below consume.
            reader.ClearChecksum();

            // The address error is held back until the command and length checks have run, so a
            // frame of another message type still fails with InvalidData rather than an
            // address error.
            N2Error error = ReadRequestAddress(reader);

            //
            // Check the command portion of the message.
            //

            if (reader.ReadUInt4() != (byte)Command)
            {
                // A wrong command digit is returned as an error code, so TryParse reports it
                // instead of throwing.
                return N2Error.InvalidData;
            }

            if (reader.ReadUInt4() != SubCommand)
            {
                return N2Error.InvalidData;
            }

            // The frame length is checked only after the command bytes, so a short frame with the
            // right command still reports DataField. Length is the whole stream, not the bytes
            // left.
            if (reader.Length != MessageLength)
            {
                return N2Error.DataField;
            }

            if (error != N2Error.None)
            {
                return error;
            }

            //
            // Make sure this is an N2 OverrideBinaryOutput request by
            // looking at the remaining portion of the message.
            //

            byte data = reader.ReadUInt8();

            // The region byte tells this message apart from other General messages that share
            // subcommand 0x02.
            if (data != (byte)Region)
            {
                return N2Error.InvalidData;
            }

            //
            // This is an N2 OverrideBinaryOutput request, so continue parsing
            // the message contents.
            //

            m_objectNumber = reader.ReadUInt8();
            // Any nonzero byte in this field reads back through Value as true.
            m_value = reader.ReadUInt8();

            // The checksum compares against the sum of every byte read since ClearChecksum, so no
            // extra read may happen before this call.
            return ReadRequestChecksum(reader);
        }

        /// <summary>
        /// Writes this message to the specified writer.
        /// </summary>
        protected override void WriteMessage(
            N2FrameWriter writer
            )
        {
            // The write order must match ReadMessage exactly, because the checksum is the byte sum
            // of the ASCII hex characters in that order.
            writer.ClearChecksum();
            WriteRequestAddress(writer);

            writer.WriteUInt4((byte)Command);
            writer.WriteUInt4(SubCommand);

            // Region, object number and value each take two hex characters after the two
            // single-digit command fields.
            writer.WriteUInt8((byte)Region);
            writer.WriteUInt8(m_objectNumber);
            writer.WriteUInt8(m_value);

            WriteChecksum(writer);
        }

        /// <summary>
        /// Try to parse the frame as an Override Binary Output request.
        /// </summary>
        /// <param name="frame">
        /// N2 frame bytes to try to parse.
        /// </param>
        /// <param name="request">
        /// Initialized reference to request returned if the parse succeeds.
        /// </param>
        public static N2Error TryParse(
            byte[] frame,
            out OverrideBinaryOutputRequest request
            )
        {
            // A failed parse sets the out reference to null, so callers must test the returned
            // error before using it.
            request = new OverrideBinaryOutputRequest();
            N2FrameReader reader = new N2FrameReader(frame);
            N2Error error = request.Read(reader);
            if (error != N2Error.None)
            {
                request = null;
            }
            return error;
        }

        /// <summary>
        /// Attempts to parse the specified frame into a response to this
        /// request message.
        /// </summary>
        /// <param name="frame">
        /// Frame containing the bytes of the message to parse.
        /// </param>
        /// <param name="response">
        /// Reference to the parsed response.
        /// </param>
        /// <returns>
        /// true if the message was parsed into a response, or false if not.
        /// </returns>
        public override bool TryParseResponse(
            byte[] frame,
            out ResponseMessage response
            )
        {
            // Only a parse that returns None yields a response; any other error leaves it null and
            // returns false.
            response = null;

            OverrideBinaryOutputResponse outResponse;
            if (OverrideBinaryOutputResponse.TryParse(frame, out outResponse)
                == N2Error.None)
            {
                response = outResponse;
            }

            return response != null;
        }

        /// <summary>
        /// Dump this message to the specified dump builder.
        /// </summary>
        /// <param name="db">
        /// Dump builder to which to append.
        /// </param>
        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);

            db.AppendLine("Command: {0}", Command);
            db.AppendLine("SubCommand: {0}", SubCommand);
            db.AppendLine("Region: {0}", Region);
            db.AppendLine("Object Number: {0}", m_objectNumber);
            db.AppendLine("Value: {0}", m_value);
        }

        /// <summary>
        /// Gets the length of this message.
        /// </summary>
        public override int Length
        {
            get
            {
                return MessageLength;
            }
        }

        /// <summary>
        /// Gets or sets the Object Number field of this message.
        /// </summary>
        public byte ObjectNumber
        {
            get
            {
                return m_objectNumber;
            }

            set
            {
                SetObjectNumber(value);
            }
        }

        /// <summary>
        /// Gets or sets the Value of this Binary Output.
        /// </summary>
        public bool Value
        {
            get
            {
                // Convert.ToBoolean treats any nonzero stored byte as true.
                return Convert.ToBoolean(m_value);
            }

            set
            {
                // A bool stores 1 for true and 0 for false.
                SetValue(Convert.ToByte(value));
            }
        }
    }
}
