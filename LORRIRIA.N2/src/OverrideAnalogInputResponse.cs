namespace LORRIRIA.N2 {
    /// <summary>Represents a message containing the response to the Override Analog Input request.</summary>
    public sealed class OverrideAnalogInputResponse : ResponseMessage {
        /// <summary>The length of the message.</summary>
        public const int MessageLength = 2;  // Length of the message, always 2 bytes

        /// <summary>Initializes a new instance of the OverrideAnalogInputResponse class.</summary>
        OverrideAnalogInputResponse() {}

        /// <summary>Initializes a new instance of the OverrideAnalogInputResponse class.</summary>
        public OverrideAnalogInputResponse(byte [] frame) : base(frame) {}

        /// <summary>Returns the length of the message in bytes.</summary>
        public override int Length { get { return MessageLength; } }

        /// <summary>
        /// The override reply has no data of its own, so parsing always succeeds once the base
        /// class has read the frame.
        /// </summary>
        protected override N2Error ReadMessage( N2FrameReader reader ) {
            return N2Error.None;
        }

        /// <summary>
        /// Nothing to write; the two-byte length is fixed by MessageLength.
        /// </summary>
        protected override void WriteMessage( N2FrameWriter writer ) {}

        /// <summary>Dumps the message to the dump builder.</summary>
        public override void Dump(DumpBuilder db) {
            base.Dump(db);
        }

        /// <summary>Parses an object from a message.</summary>
        public static N2Error TryParse(byte [] frame, out OverrideAnalogInputResponse response) {
            // On any parse error the out value is set to null and the error is passed back.
            response = new OverrideAnalogInputResponse();
            N2FrameReader reader = new N2FrameReader(frame);
            N2Error error = response.Read(reader);
            if ( error != N2Error.None )
                response = null;
            return error;
        }
    }
}
