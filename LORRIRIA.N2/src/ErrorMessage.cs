/*
 * An error reply frame, marked by start character 'N' and holding a single byte error code,
 * together with an exception type that wraps an N2Error. TryParse builds an empty message, passes
 * a reader over the frame to Read, and hands the message back only when the result is None.
 * ReadMessage and WriteMessage each move just the one code byte.
 */
using System;

namespace LORRIRIA.N2
{
    public class ErrorMessage : N2Message
    {
        const char SOM = 'N';
        private const int MessageLength = 4;
        /// <summary>
        /// Holds Reset (0) until a constructor or ReadMessage replaces it.
        /// </summary>
        private N2Error m_error = N2Error.Reset;

        #region identification
        public override char StartOfMessage
        {
            get
            {
                return ErrorMessage.SOM;
            }
        }

        public override N2MessageType MessageType
        {
            get
            {
                return N2MessageType.Error;
            }
        }
        #endregion

        #region lifecycle
        /// <summary>
        /// Only TryParse uses this, and it then fills the error from a frame.
        /// </summary>
        private ErrorMessage()
        {
        }

        public ErrorMessage(N2Error error)
        {
            // The code is written as a single byte, so values outside 0 to 255 are refused. This
            // also rejects None (-1), which has no byte form.
            if (((int)error) < 0 || (int)error > 0xFF)
                throw new ArgumentException();
            m_error = error;
        }

        public ErrorMessage(byte[] frame)
            : base(frame)
        {
        }
        #endregion

        #region I/O
        protected override N2Error ReadMessage(N2FrameReader reader)
        {
            reader.ClearChecksum();
            int err = reader.ReadUInt8();
            // A byte that is not a defined N2Error, such as 0x04, gives InvalidData and leaves the
            // stored error unchanged.
            if (!Enum.IsDefined(typeof(N2Error), err))
                return N2Error.InvalidData;
            m_error = (N2Error)err;
            return N2Error.None;
        }

        protected override void WriteMessage(N2FrameWriter writer)
        {
            writer.ClearChecksum();
            writer.WriteUInt8((byte)m_error);
        }
        #endregion

        #region Object overrides
        public override void Dump(DumpBuilder db)
        {
            base.Dump(db);
            db.AppendLine("Error: {0}" + Environment.NewLine, Error);
        }
        #endregion

        #region static parse factory
        /// <summary>
        /// Returns the read result. For any result other than None, the out message is null.
        /// </summary>
        public static N2Error TryParse(byte[] frame,
            out ErrorMessage error)
        {
            error = new ErrorMessage();
            var reader = new N2FrameReader(frame);
            N2Error err = error.Read(reader);
            if (err != N2Error.None)
                error = null;
            return err;
        }
        #endregion

        #region Accessors and Mutators
        public N2Error Error
        {
            get { return m_error; }
        }

        public override int Length
        {
            get { return MessageLength; }
        }
        #endregion
    }

    /// <summary>
    /// Exception carrying an N2Error; its message text is the error's enum name, for example
    /// "Checksum".
    /// </summary>
    public class N2ErrorException : Exception
    {
        N2Error m_error = N2Error.None;

        public N2ErrorException(N2Error error)
            : base(error.ToString())
        {
            m_error = error;
        }

        public N2ErrorException(N2Error error, Exception innerException)
            : base(error.ToString(), innerException)
        {
            m_error = error;
        }

        public N2Error Error
        {
            get { return m_error; }
        }
    }
}
