using System;

namespace LORRIRIA.N2
{
    //*************************************************************************
    /// <summary>
    /// Represents an N2 ReadBinaryOutputAttribs request message.
    /// </summary>
    //=========================================================================
    public sealed class ReadBinaryOutputAttribsRequest : RequestMessage
    {
        /// <summary>
        /// Binary Output message command identifier.
        /// </summary>
        public const byte SubCommand = 0x08;

        /// <summary>
        /// Specifies the N2 region targeted by Binary Output messages.
        /// </summary>
        public const N2Region Region = N2Region.BinaryOutput;

        /// <summary>
        /// Length of a ReadBinaryOutputAttribs request.
        /// </summary>
        public const int MessageLength = 12;

        /// <summary>
        /// Stores the Object Number of this message.
        /// </summary>
        private byte m_objectNumber = 0;

        /// <summary>
        /// Initializes a new instance of the ReadBinaryOutputAttribsRequest
        /// class.
        /// </summary>
        public ReadBinaryOutputAttribsRequest()
        {
        }

        /// <summary>
        /// Gets the decoded length of this message.
        /// </summary>
        private int GetLength()
        {
            return MessageLength;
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
        /// Reads a message from the specified reader.
        /// </summary>
        protected override N2Error ReadMessage(
            N2FrameReader reader
            )
        {
            // Restarting the checksum keeps it limited to this frame's bytes.
            reader.ClearChecksum();

            // The address result is checked later, after the command and length are confirmed.
            N2Error error = ReadRequestAddress(reader);

            //
            // Check the command portion of the message.
            //

            if (reader.ReadUInt4() != (byte)Command)
            {
                // A command mismatch returns an N2Error, so TryParse reports it through its
                // error code.
                return N2Error.InvalidData;
            }

            if (reader.ReadUInt4() != SubCommand)
            {
                return N2Error.InvalidData;
            }


            // Twelve is the full frame length, with one region byte and one object byte after the
            // command.
            if (reader.Length != MessageLength)
            {
                return N2Error.DataField;
            }

            if (error != N2Error.None)
            {
                return error;
            }

            //
            // Make sure this is an N2 ReadBinaryOutputAttribs request by
            // looking at the remaining portion of the message.
            //

            byte data = reader.ReadUInt8();

            // The region byte distinguishes this request from other General messages with
            // subcommand 0x08.
            if (data != (byte)Region)
            {
                return N2Error.InvalidData;
            }

            //
            // This is an N2 ReadBinaryOutputAttribs request, so continue
            // parsing the message contents.
            //

            m_objectNumber = reader.ReadUInt8();

            // The checksum must follow the object number directly. Any added read changes the sum
            // it is compared against.
            return ReadRequestChecksum(reader);
        }

        /// <summary>
        /// Writes this message to the specified writer.
        /// </summary>
        protected override void WriteMessage(
            N2FrameWriter writer
            )
        {
            // The write order must match ReadMessage for the receiver's checksum to agree.
            writer.ClearChecksum();
            WriteRequestAddress(writer);

            writer.WriteUInt4((byte)Command);
            writer.WriteUInt4(SubCommand);

            writer.WriteUInt8((byte)Region);
            writer.WriteUInt8(m_objectNumber);

            WriteChecksum(writer);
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

            db.AppendLine(
                "Region: {0} {1}",
                (byte)Region, Region.ToString()
                );

            db.AppendLine("Object Number: {0}", m_objectNumber);
        }

        /// <summary>
        /// Try to parse the frame as a Read Binary Output Attribs request.
        /// </summary>
        /// <param name="frame">
        /// N2 frame bytes to try to parse.
        /// </param>
        /// <param name="request">
        /// Initialized reference to request returned if the parse succeeds.
        /// </param>
        public static N2Error TryParse
        (
            byte[] frame,
            out ReadBinaryOutputAttribsRequest request
        )
        {
            request = new ReadBinaryOutputAttribsRequest();
            N2FrameReader reader = new N2FrameReader(frame);
            // Errors from Read are returned as they are, and exceptions are not caught.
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
            response = null;

            ReadBinaryOutputAttribsResponse outResponse;
            // Only a ReadBinaryOutputAttribsResponse counts, so other frame types give false.
            if (ReadBinaryOutputAttribsResponse.TryParse(frame, out outResponse)
                == N2Error.None)
            {
                response = outResponse;
            }

            return response != null;
        }

        /// <summary>
        /// Gets the length of this message.
        /// </summary>
        public override int Length
        {
            get
            {
                return GetLength();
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
    }
}
