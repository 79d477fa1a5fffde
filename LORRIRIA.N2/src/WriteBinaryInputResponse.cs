/*
 * Represents the reply to a binary input write, which has no body: the 'A' start character and the
 * carriage return, two bytes in all. ReadMessage reads nothing and WriteMessage writes nothing, so
 * this frame carries no checksum. TryParse returns None once Read finds both markers, while wrong
 * markers throw FormatException from Read.
 */
using LORRIRIA.N2;

namespace LORRIRIA.N2
{
    // N2/LordaTia write binary input response
    //
    public sealed class WriteBinaryInputResponse : ResponseMessage
    {
        //---------------------------------------------------------------------
        // Constants

        public const int MessageLength = 2;

        //---------------------------------------------------------------------
        // Construction / destruction

        private WriteBinaryInputResponse()
        { }

        public WriteBinaryInputResponse(byte[] frame)
            : base(frame)
        { }

        //---------------------------------------------------------------------
        // Protected methods

        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            // Nothing is read here, so Read checks the end marker directly after the start
            // character.
            return N2Error.None;
        }

        protected override void WriteMessage(N2FrameWriter writer)
        { }

        //---------------------------------------------------------------------
        // Public methods

        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);
        }

        public static N2Error TryParse(byte[] frame, out WriteBinaryInputResponse response)
        {
            response = new WriteBinaryInputResponse();

            N2FrameReader reader = new N2FrameReader(frame);

            N2Error error = response.Read(reader);
            if (error != N2Error.None)
                response = null;

            return error;
        }

        //---------------------------------------------------------------------
        // Public properties

        public override int Length
        {
            get { return MessageLength; }
        }
    }
}
