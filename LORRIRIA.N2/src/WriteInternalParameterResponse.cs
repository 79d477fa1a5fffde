/*
 * Models the reply to an internal-parameter write. The reply has no body of its own and a fixed
 * length of 2, and reading and writing add nothing beyond what the base ResponseMessage handles.
 * TryParse runs the base Read on a fresh instance and returns it only on success.
 */
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace LORRIRIA.N2
{
    public sealed class WriteInternalParameterResponse : ResponseMessage
    {
        // ======================================================================
        public const int MessageLength = 2;

        // ======================================================================
        private WriteInternalParameterResponse()
        {
        }

        public WriteInternalParameterResponse(byte[] frame)
            : base(frame)
        {
        }

        // ======================================================================
        public override int Length
        {
            get { return MessageLength; }
        }

        // ======================================================================
        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            return N2Error.None;
        }

        /// <summary>
        /// Left empty so that a written frame carries only the base class's content.
        /// </summary>
        protected override void WriteMessage(N2FrameWriter writer)
        {
        }

        // ======================================================================
        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);
        }

        // ======================================================================
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static N2Error TryParse(byte[] frame, 
                                       out WriteInternalParameterResponse response)
        {
            // Guarantees a None result exactly when a non-null response is returned.
            Contract.Ensures( (Contract.Result<N2Error>() == N2Error.None) == (Contract.ValueAtReturn(out response) != null) );

            response = new WriteInternalParameterResponse();
            N2FrameReader reader = new N2FrameReader(frame);
            N2Error error = response.Read(reader);
            // A failed parse returns null alongside the error, never a partly read object.
            if (error != N2Error.None)
                response = null;
            return error;
        }
    }
}
