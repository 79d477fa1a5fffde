using System;

namespace LORRIRIA.N2
{
    //*************************************************************************
    /// <summary>
    /// Represents an N2 ReadBinaryInputAttribs response message.
    /// </summary>
    //=========================================================================
    public sealed class ReadBinaryInputAttribsResponse : ResponseMessage
    {
        /// <summary>
        /// Length of a ReadBinaryInputAttribs response.
        /// </summary>
        public const int MessageLength = 20;

        /// <summary>
        /// Stores the Configuration of this message.
        /// </summary>
        private byte m_configuration;

        /// <summary>
        /// Stores the Status of this message.
        /// </summary>
        private byte m_status;

        /// <summary>
        /// Stores the Debouncing Value of this message.
        /// </summary>
        private UInt16 m_debouncingValue;

        /// <summary>
        /// Stores the Accumulator Value of this message.
        /// </summary>
        private Int32 m_accumlatorValue;

        /// <summary>
        /// Initializes a new instance of the ReadBinaryInputAttribsResponse
        /// class.
        /// </summary>
        private ReadBinaryInputAttribsResponse()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ReadBinaryInputAttribsResponse
        /// class with the specified frame.
        /// </summary>
        public ReadBinaryInputAttribsResponse(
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
        /// Sets the value of the Configuration property.
        /// </summary>
        private void SetConfiguration(
            BinaryInputConfiguration value
            )
        {
            // Null is rejected before the read-only check.
            if (value == null)
            {
                throw new ArgumentNullException();
            }

            CheckNotReadOnly();
            m_configuration = value.Value;
        }

        /// <summary>
        /// Sets the value of the Status property.
        /// </summary>
        private void SetStatus(
            BinaryInputStatus value
            )
        {
            // Null is rejected before the read-only check.
            if (value == null)
            {
                throw new ArgumentNullException();
            }

            CheckNotReadOnly();
            m_status = value.Value;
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
        /// Reads a message from the specified reader.
        /// </summary>
        protected override N2Error ReadMessage(
            N2FrameReader reader
            )
        {
            // Unlike the requests, this response has no address or command prefix, so body bytes
            // are read straight after the checksum reset.
            reader.ClearChecksum();

            // Twenty is the full frame length expected for a response.
            if (reader.Length != MessageLength)
            {
                return N2Error.DataField;
            }

            m_configuration = reader.ReadUInt8();
            m_status = reader.ReadUInt8();
            m_debouncingValue = reader.ReadUInt16();
            // This order (configuration, status, debounce, accumulator) must match WriteMessage.
            m_accumlatorValue = reader.ReadInt32();

            // The response checksum is compared against the sum of the body bytes read since
            // ClearChecksum.
            return ReadResponseChecksum(reader);
        }

        /// <summary>
        /// Writes this message to the specified writer.
        /// </summary>
        protected override void WriteMessage(
            N2FrameWriter writer
            )
        {
            writer.ClearChecksum();

            writer.WriteUInt8(m_configuration);
            writer.WriteUInt8(m_status);
            writer.WriteUInt16(m_debouncingValue);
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

            db.AppendLine("Configuration: {0}", m_configuration);
            db.AppendLine("Status: {0}", m_status);
            db.AppendLine("Debouncing Value: {0}", m_debouncingValue);
            db.AppendLine("Accumulator Value: {0}", m_accumlatorValue);
        }

        /// <summary>
        /// Try to parse the frame as a Read Binary Input Attribs response.
        /// </summary>
        /// <param name="frame">
        /// N2 frame bytes to try to parse.
        /// </param>
        /// <param name="request">
        /// Initialized reference to response returned if the parse succeeds.
        /// </param>
        public static
            N2Error TryParse(
            byte[] frame,
            out ReadBinaryInputAttribsResponse request
            )
        {
            // The out reference is null whenever the parse fails.
            request = new ReadBinaryInputAttribsResponse();
            N2FrameReader reader = new N2FrameReader(frame);
            N2Error error = request.Read(reader);
            if (error != N2Error.None)
            {
                request = null;
            }
            return error;
        }

        /// <summary>
        /// Gets or sets the Configuration property of this message.
        /// </summary>
        public BinaryInputConfiguration Configuration
        {
            get
            {
                // A new wrapper is returned each time, so edits need a set to take effect.
                return new BinaryInputConfiguration(m_configuration);
            }

            set
            {
                SetConfiguration(value);
            }
        }

        /// <summary>
        /// Gets or sets the Status property of this message.
        /// </summary>
        public BinaryInputStatus Status
        {
            get
            {
                // A new wrapper is returned each time, so edits need a set to take effect.
                return new BinaryInputStatus(m_status);
            }

            set
            {
                SetStatus(value);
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
    }
}
