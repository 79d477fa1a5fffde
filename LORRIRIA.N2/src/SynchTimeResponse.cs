/*
 * The acknowledgement to a time update, with no fields of its own. ReadMessage reports None
 * without reading anything and WriteMessage writes nothing, so the message is just its fixed
 * Length of 2. TryParse wraps Read in the same way as the other messages, nulling the result on
 * failure.
 */
using System;

namespace LORRIRIA.N2
{
    public sealed class SynchTimeResponse : ResponseMessage
    {
        public const int MessageLength = 2;

        #region lifecycle
        /// <summary>
        /// Private; TryParse creates the instance through this constructor and then reads the frame
        /// into it.
        /// </summary>
        SynchTimeResponse()
        {
        }

        public SynchTimeResponse(byte[] frame)
            : base(frame)
        {
        }
        #endregion

        #region I/O
        /// <summary>
        /// Unlike the other readers in this set, this one consumes no bytes and checks no checksum.
        /// </summary>
        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            return N2Error.None;
        }

        protected override void WriteMessage(N2FrameWriter writer)
        {
        }
        #endregion

        #region Object overrides
        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);
        }
        #endregion

        #region static parse factory
        public static N2Error TryParse(byte[] frame,
            out SynchTimeResponse response)
        {
            response = new SynchTimeResponse();
            var reader = new N2FrameReader(frame);
            N2Error err = response.Read(reader);
            if (err != N2Error.None)
                response = null;
            return err;
        }

        #endregion

        #region Accessors and Mutators
        public override int Length
        {
            get { return MessageLength; }
        }
        #endregion
    }
}
