namespace LORRIRIA.N2 {
    /// <summary>Represents a message containing the response to a write analog input request.</summary>
    /// <remarks>See N2 Open Reference Manual 3.16 for message format.</remarks>
    public sealed class WriteAnalogInputResponse : ResponseMessage {
        /// <summary>The length of the message.</summary>
        public const int MessageLength = 2;  // Length of the message, always 2 bytes

        /// <summary>Initializes a new instance of the WriteAnalogInputResponse class.</summary>
        WriteAnalogInputResponse() {}

        /// <summary>Initializes a new instance of the WriteAnalogInputResponse class.</summary>
        public WriteAnalogInputResponse(byte [] frame) : base(frame) {}

        /// <summary>Returns the length of the message in bytes.</summary>
        public override int Length { get { return MessageLength; } }

        /// <summary>
        /// The reply carries no data beyond what the base class handles, so there is nothing to
        /// read or check.
        /// </summary>
        protected override N2Error ReadMessage( N2FrameReader reader ) {
            return N2Error.None;
        }

        /// <summary>
        /// Nothing is written for the same reason; the fixed two-byte length comes from the Length
        /// property.
        /// </summary>
        protected override void WriteMessage( N2FrameWriter writer ) {}

        /// <summary>Dumps the message to the dump builder.</summary>
        public override void Dump(DumpBuilder db) {
            base.Dump(db);
        }

        /// <summary>Parses an object from a message.</summary>
        public static N2Error TryParse(byte [] frame, out WriteAnalogInputResponse response) {
            // A parse error leaves the out value null, so callers can test either the returned
            // error or the reference.
            response = new WriteAnalogInputResponse();
            N2FrameReader reader = new N2FrameReader(frame);
            N2Error error = response.Read(reader);
            if ( error != N2Error.None )
                response = null;
            return error;
        }
    }
}
