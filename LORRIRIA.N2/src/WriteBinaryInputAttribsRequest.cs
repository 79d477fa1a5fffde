using System;

namespace LORRIRIA.N2
{
    //*************************************************************************
    /// <summary>
    /// Represents an N2 WriteBinaryInputAttribs request message.
    /// </summary>
    //=========================================================================
    public sealed class WriteBinaryInputAttribsRequest : RequestMessage
    {
        /// <summary>
        /// Binary Input message command identifier.
        /// </summary>
        public const byte SubCommand = 0x07;

        /// <summary>
        /// Specifies the N2 region targeted by Binary Input messages.
        /// </summary>
        public const N2Region Region = N2Region.BinaryInput;

        /// <summary>
        /// Length of a Write Binary Input Attribs request.
        /// </summary>
        public const int MessageLength = 26;

        /// <summary>
        /// Stores the Configuration of this message.
        /// </summary>
        private byte m_configuration;

        /// <summary>
        /// Stores the Debouncing Value of this message.
        /// </summary>
        private UInt16 m_debouncingValue;

        /// <summary>
        /// Stores the Accumulator Value of this message.
        /// </summary>
        private Int32 m_accumlatorValue;

        /// <summary>
        /// Stores the Object Number of this message.
        /// </summary>
        private byte m_objectNumber = 0;

        /// <summary>
        /// Initializes a new instance of the WriteBinaryInputAttribsRequest
        /// class.
        /// </summary>
        public WriteBinaryInputAttribsRequest()
        {
        }

        /// <summary>
        /// Initializes a new instance of the WriteBinaryInputAttribsRequest
        /// class with the specified frame.
        /// </summary>
        public WriteBinaryInputAttribsRequest(
            byte[] frame
            )
            : base(frame)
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
        /// Sets the value of the Configuration property.
        /// </summary>
        private void SetConfiguration(
            BinaryInputConfiguration value
            )
        {
            // A null configuration is rejected before the read-only check, so it throws
            // ArgumentNullException even on a read-only message.
            if (value == null)
            {
                throw new ArgumentNullException();
            }

            CheckNotReadOnly();
            // Only the raw byte is kept, so later changes to the caller's object do not affect
            // this message.
            m_configuration = value.Value;
        }

        /// <summary>
        /// Sets the value of the DebouncingValue property.
        /// </summary>
        private void SetDebouncingValue(
            UInt16 value
            )
        {
            CheckNotReadOnly();
            m_debouncingValue = value;
        }

        /// <summary>
        /// Sets the value of the AccumulatorValue property.
        /// </summary>
        private void SetAccumulatorValue(
            Int32 value
            )
        {
            CheckNotReadOnly();
            m_accumlatorValue = value;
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
            reader.ClearChecksum();

            N2Error error = ReadRequestAddress(reader);

            //
            // Check the command portion of the message.
            //

            if (reader.ReadUInt4() != (byte)Command)
            {
                // A command mismatch is reported as an error code rather than an exception.
                return N2Error.InvalidData;
            }

            if (reader.ReadUInt4() != SubCommand)
            {
                return N2Error.InvalidData;
            }


            // The length check follows the command checks, so a frame of the wrong type fails on
            // its command first.
            if (reader.Length != MessageLength)
            {
                return N2Error.DataField;
            }

            // The deferred address error is reported only when command and length both match.
            if (error != N2Error.None)
            {
                return error;
            }

            //
            // Make sure this is an N2 WriteBinaryInputAttribs request by
            // looking at the remaining portion of the message.
            //

            byte data = reader.ReadUInt8();

            // The region byte separates this request from other General messages that use
            // subcommand 0x07.
            if (data != (byte)Region)
            {
                return N2Error.InvalidData;
            }

            //
            // This is an N2 WriteBinaryInputAttribs request, so continue
            // parsing the message contents.
            //

            m_objectNumber = reader.ReadUInt8();
            m_configuration = reader.ReadUInt8();
            m_debouncingValue = reader.ReadUInt16();
            // The field order here (object, configuration, debounce, accumulator) must match
            // WriteMessage, or the checksum and field values shift.
            m_accumlatorValue = reader.ReadInt32();

            return ReadRequestChecksum(reader);
        }

        /// <summary>
        /// Writes this message to the specified writer.
        /// </summary>
        protected override void WriteMessage(
            N2FrameWriter writer
            )
        {
            // The checksum restarts so WriteChecksum covers only this frame's address and body
            // characters.
            writer.ClearChecksum();
            WriteRequestAddress(writer);

            writer.WriteUInt4((byte)Command);
            writer.WriteUInt4(SubCommand);

            writer.WriteUInt8((byte)Region);
            writer.WriteUInt8(m_objectNumber);
            writer.WriteUInt8(m_configuration);
            writer.WriteUInt16(m_debouncingValue);
            // A negative accumulator is written as its two's-complement eight hex digits, for
            // example -1 becomes FFFFFFFF, and reads back as -1 through ReadInt32.
            writer.WriteInt32(m_accumlatorValue);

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
            db.AppendLine("Configuration: {0}", m_configuration);
            db.AppendLine("Debouncing Value: {0}", m_debouncingValue);
            db.AppendLine("Accumulator Value: {0}", m_accumlatorValue);
        }

        /// <summary>
        /// Try to parse the frame as a Write Binary Input Attribs request.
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
            out WriteBinaryInputAttribsRequest request
        )
        {
            // The out reference is null whenever the returned error is not None.
            request = new WriteBinaryInputAttribsRequest();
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
            response = null;

            WriteBinaryInputAttribsResponse outResponse;
            if (WriteBinaryInputAttribsResponse.TryParse(frame, out outResponse)
                == N2Error.None)
            {
                response = outResponse;
            }

            return response != null;
        }

        /// <summary>
        /// Gets or sets the Configuration property of this message.
        /// </summary>
        public BinaryInputConfiguration Configuration
        {
            get
            {
                // Each get returns a new object, so changing it does not alter this message unless
                // it is assigned back.
                return new BinaryInputConfiguration(m_configuration);
            }

            set
            {
                // Assigning null throws ArgumentNullException.
                SetConfiguration(value);
            }
        }

        /// <summary>
        /// Gets or sets the Debouncing Value of this Binary Input.
        /// </summary>
        public UInt16 DebouncingValue
        {
            get
            {
                return m_debouncingValue;
            }

            set
            {
                SetDebouncingValue(value);
            }
        }

        /// <summary>
        /// Gets or sets the Accumulator Value of this Binary Input.
        /// </summary>
        public Int32 AccumulatorValue
        {
            get
            {
                return m_accumlatorValue;
            }

            set
            {
                SetAccumulatorValue(value);
            }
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
