namespace LORRIRIA.N2
{
    //*************************************************************************
    /// <summary>
    /// Represents an N2 WriteBinaryOutputAttribs response message.
    /// </summary>
    //=========================================================================
    public sealed class WriteBinaryOutputAttribsResponse : ResponseMessage
    {
        /// <summary>
        /// Length of a this message.
        /// </summary>
        public const int MessageLength = 2;

        /// <summary>
        /// Initializes a new instance of the
        /// WriteBinaryOutputAttribsResponse class.
        /// </summary>
        private WriteBinaryOutputAttribsResponse()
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
            // The response has no body fields, so only base data is dumped.
            base.Dump(db);
        }

        /// <summary>
        /// Try to parse the frame as a Write Binary Output Attribs response.
        /// </summary>
        /// <param name="frame">
        /// N2 frame bytes to try to parse.
        /// </param>
        /// <param name="response">
        /// Initialized reference to response returned if the parse succeeds.
        /// </param>
        public static N2Error TryParse
        (
            byte[] frame,
            out WriteBinaryOutputAttribsResponse response
        )
        {
            // The private constructor leaves TryParse as the way to build an empty instance.
            response = new WriteBinaryOutputAttribsResponse();
            N2FrameReader reader = new N2FrameReader(frame);
            // ReadMessage always succeeds here, so only the base Read can fail.
            N2Error error = response.Read(reader);
            if (error != N2Error.None)
            {
                // On failure the out reference is null, so check the error first.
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
                // Two is the fixed length of this body-less response.
                return MessageLength;
            }
        }
    }
}
