using System;

namespace LORRIRIA.N2
{
    /// <summary>
    /// Represents a write response for the <c>Binary Output Object</c> region.
    /// </summary>
    public sealed class WriteBinaryOutputResponse : ResponseMessage
    {
        /// <summary>
        /// The length of the associated message. (<c>2</c>)
        /// </summary>
        /// <remarks>
        /// The length of a message is a constant for this types of message.
        /// </remarks>
        public const int MessageLength = 2;
        
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="WriteBinaryOutputResponse"/> instance.
        /// </summary>
        private WriteBinaryOutputResponse()
        {
        }
        
        /// <summary>
        /// Initializes a new <see cref="WriteBinaryOutputResponse"/> instance from the specified frame.
        /// </summary>
        /// <param name="frame">
        /// A <see cref="System.Byte"/> array containing data to initialize the message from.
        /// </param>
        public WriteBinaryOutputResponse(byte[] frame)
            : base(frame)
        {
        }
        
        #endregion
        
        #region Protected Methods

        /// <inheritdoc/>
        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            // This response carries no payload, so reading and writing do nothing beyond the base
            // class handling.
            return N2Error.None;
        }

        /// <inheritdoc/>
        protected override void WriteMessage(N2FrameWriter writer)
        {
        }
        
        #endregion
        
        #region Public Utility Methods
        
        /// <inheritdoc/>
        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);

        }
        
        /// <summary>
        /// Parses a response message from the specified frame.
        /// </summary>
        /// <param name="frame">
        /// A <see cref="System.Byte"/> array containing a response message.
        /// </param>
        /// <param name="response">
        /// A <see cref="WriteBinaryOutputResponse"/> variable that receives the resulting response message.
        /// </param>
        /// <returns>
        /// An <see cref="N2Error"/> value indicating the error status of the result.  The resulting response message is
        /// passed in <paramref name="response"/>.
        /// </returns>
        public static N2Error TryParse(byte[] frame, out WriteBinaryOutputResponse response)
        {
            response = new WriteBinaryOutputResponse();
            
            N2Error error = response.Read(new N2FrameReader(frame));
            
            if (error != N2Error.None)
            {
                response = null;
            }
            
            return error;
        }
        
        #endregion
        
        #region Public Properties
        
        /// <inheritdoc/>
        public override int Length
        {
            get => MessageLength;
        }

        #endregion
    }
}
