namespace LORRIRIA.N2
{
    //*************************************************************************
    /// <summary>
    /// Represents an N2 OverrideBinaryInput response message.
    /// </summary>
    //=========================================================================
    public sealed class OverrideBinaryInputResponse : ResponseMessage
    {
        /// <summary>
        /// Length of a this message.
        /// </summary>
        public const int MessageLength = 2;

        /// <summary>
        /// Initializes a new instance of the OverrideBinaryInputResponse
        /// class.
        /// </summary>
        private OverrideBinaryInputResponse()
        {
        }

        /// <summary>
        /// Initializes a new instance of the OverrideBinaryInputResponse class
        /// with the specified frame.
        /// </summary>
        public OverrideBinaryInputResponse(
            byte[] frame
            )
            : base(frame)
        {
        }

        /// <summary>
        /// Reads a message from the specified reader.
        /// </summary>
        protected override N2Error ReadMessage(
            N2FrameReader reader
            )
        {
            // Nothing to read for this response.

            return N2Error.None;
        }

        /// <summary>
        /// Writes this message to the specified writer.
        /// </summary>
        protected override void WriteMessage(
            N2FrameWriter writer
            )
        {
            // Nothing to write for this response.
        }

        /// <summary>
        /// Dump this message to the specified dump builder.
        /// </summary>
        /// <param name="db">
        /// Dump builder to which to append.
        /// </param>
        public override void Dump(DumpBuilder db)
        {
            // This response carries no fields of its own, so the base dump is the whole output.
            base.Dump(db);
        }

        /// <summary>
        /// Try to parse the frame as an Override Binary Input response.
        /// </summary>
        /// <param name="frame">
        /// N2 frame bytes to try to parse.
        /// </param>
        /// <param name="response">
        /// Initialized reference to response returned if the parse succeeds.
        /// </param>
        public static N2Error TryParse(
            byte[] frame,
            out OverrideBinaryInputResponse response
            )
        {
            // The parameterless constructor is private, so TryParse is the only way to build an
            // empty response outside the frame constructor.
            response = new OverrideBinaryInputResponse();
            N2FrameReader reader = new N2FrameReader(frame);
            // ReadMessage reads nothing, so any error comes from the base Read.
            N2Error error = response.Read(reader);
            if (error != N2Error.None)
            {
                // Callers must test the returned error, because the reference is null on failure.
                response = null;
            }
            return error;
        }

        /// <summary>
        /// Gets the length of this message.
        /// </summary>
        public override int Length
        {
            get
            {
                // Two is the fixed length, since the body holds no data fields.
                return MessageLength;
            }
        }
    }
}
