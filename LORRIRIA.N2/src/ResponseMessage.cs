/*
 * Base for replies: a response starts with 'A' instead of the request's '>' and carries no
 * address, so only the checksum helper is shared with subclasses.
 */
using LORRIRIA.N2;

namespace LORRIRIA.N2
{
    // N2 base response message class
    //
    public abstract class ResponseMessage : N2Message
    {
        //---------------------------------------------------------------------
        // Constants

        const char SOM = 'A';

        protected const int ResponseMinLength = 2;

        //---------------------------------------------------------------------
        // Construction / destruction

        protected ResponseMessage()
        { }

        public ResponseMessage(byte[] frame)
            : base(frame)
        { }

        //---------------------------------------------------------------------
        // Protected methods

        protected N2Error ReadResponseChecksum(N2FrameReader reader)
        {
            // Same comparison as on the request side. The sum since ClearChecksum is taken before
            // the transmitted checksum is read, and a mismatch yields N2Error.Checksum.
            byte checksum = reader.Checksum;
            byte checksumRead = reader.ReadUInt8();

            if (checksum != checksumRead)
                return N2Error.Checksum;

            return N2Error.None;
        }

        //---------------------------------------------------------------------
        // Public properties

        public override N2MessageType MessageType
        {
            get { return N2MessageType.Response; }
        }

        public override char StartOfMessage
        {
            get { return SOM; }
        } 
    }
}
