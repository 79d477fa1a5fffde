namespace LORRIRIA.N2
{
    /// <summary>
    /// Defines the response to a Write analog output request.
    /// </summary>
    public sealed class WriteAnalogOutputResponse : ResponseMessage
    {
        /// <summary>
        /// The response carries no payload fields, only what the base class reads.
        /// </summary>
        public const int MessageLength = 2;
        #region - Fields -
        #endregion
        #region - (ctor) WriteAnalogOutputResponse -
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        private WriteAnalogOutputResponse()
        {
        }
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public WriteAnalogOutputResponse(byte[] frame)
            : base(frame)
        {
        }
        #endregion
        #region + ReadMessage +
        /// <summary>
        /// Nothing beyond what the base class handles is parsed, so any frame the base accepts
        /// succeeds.
        /// </summary>
        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            return N2Error.None;
        }
        #endregion
        #region + WriteMessage +
        /// <summary>
        /// Nothing to write: the response has no payload fields.
        /// </summary>
        protected override void WriteMessage(N2FrameWriter writer)
        {
        }
        #endregion
        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);
        }
        #region - TryParse -
        /// <summary>
        /// On any error the out value is null.
        /// </summary>
        public static N2Error TryParse(byte[] frame, out WriteAnalogOutputResponse response)
        {
            // create the response
            response = new WriteAnalogOutputResponse();
            // create the reader
            N2FrameReader reader = new N2FrameReader(frame);
            // read the request
            N2Error error = response.Read(reader);
            // check for errors
            if (error != N2Error.None)
                response = null;
            // return the error
            return error;
        }
        #endregion
        #region - Public Properties -
        public override int Length
        {
            get { return MessageLength; }
        }
        #endregion
    }
}
