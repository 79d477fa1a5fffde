/*
 * Base for every frame type: a start character, a type-specific body and a carriage return.
 * Parsing goes through Read, which checks the start character, calls the subclass's ReadMessage
 * and then checks the end character. Building goes through GetFrame, which sizes a buffer from
 * Length and calls Write, which wraps WriteMessage in the same markers. The frame constructor runs
 * Read, turns any returned error into an N2ErrorException and then marks the object read-only with
 * SetReadOnly.
 */
using System;
using LORRIRIA.N2;

namespace LORRIRIA.N2
{
    // N2 base message class
    //
    public abstract class N2Message : ReadOnlyObject
    {
        //---------------------------------------------------------------------
        // Constants

        public const int MinLength = 2;
        public const int MaxLength = 0x100;

        //---------------------------------------------------------------------
        // Construction / destruction

        protected internal N2Message()
        { }

        /// <summary>
        /// Accepts 2 to 256 bytes, and 2 is enough for a start and an end character with an empty
        /// body. Null throws ArgumentNullException and other lengths throw
        /// ArgumentOutOfRangeException, before anything is read.
        /// </summary>
        protected internal N2Message(byte[] frame)
        {
            if (frame == null)
                throw new ArgumentNullException();
            if (frame.Length < MinLength)
                throw new ArgumentOutOfRangeException();
            if (frame.Length > MaxLength)
                throw new ArgumentOutOfRangeException();

            N2FrameReader reader = new N2FrameReader(frame, 0, frame.Length);

            // No need to verify the checksum again. A checksum error will throw an exception.

            N2Error error = Read(reader);
            if (error != N2Error.None)
                throw new N2ErrorException(error);

            SetReadOnly(true);
        }

        //---------------------------------------------------------------------
        // Protected methods

        protected void WriteChecksum(N2FrameWriter writer)
        {
            // Emits the checksum the writer has accumulated. Subclasses call ClearChecksum after
            // Write has emitted the start character, so the sum covers only the body written up to
            // this point.
            writer.WriteUInt8(writer.Checksum);
        }

        //---------------------------------------------------------------------
        // Internal methods

        internal byte[] GetFrame()
        {
            // The buffer is exactly Length bytes, so Length must equal what Write emits for the
            // current field values.
            byte[] frame = new byte[Length];
            N2FrameWriter writer = new N2FrameWriter(frame, 0, frame.Length);

            Write(writer);

            return frame;
        }

        //---------------------------------------------------------------------
        // Public methods

        public virtual void Dump(DumpBuilder db)
        {
            db.AppendLine(GetType().FullName);

            byte[] frame = GetFrame();
            string s = System.Text.Encoding.ASCII.GetString(frame);
            // Replacing the carriage return with a visible backslash-r keeps the end marker
            // readable and the dump on one line.
            s = s.Replace("\r", "\\r");

            db.AppendLine(@"Message: '{0}'", s);
        }

        public N2Error Read(N2FrameReader reader)
        {
            // Read and validate the start of message

            char som = reader.ReadChar();
            // A wrong start or end character throws FormatException instead of returning an
            // N2Error, so callers of the TryParse methods can still receive an exception.
            if (som != StartOfMessage)
                throw new FormatException();

            // Read the message

            N2Error error = ReadMessage(reader);
            // The end character is checked only after a clean body read. When ReadMessage returns
            // an error, the reader is left where it stopped.
            if (error == N2Error.None)
            {
                // Read and validate the end of message

                char eom = reader.ReadChar();
                if (eom != EndOfMessage)
                    throw new FormatException();
            }

            return error;
        }

        public void Write(N2FrameWriter writer)
        {
            writer.WriteChar(StartOfMessage);

            // Write the message

            WriteMessage(writer);

            // Write the end of message

            writer.WriteChar(EndOfMessage);
        }

        //---------------------------------------------------------------------
        // Public properties

        public abstract int Length { get; }
        public abstract N2MessageType MessageType { get; }
        public abstract char StartOfMessage { get; }

        public char EndOfMessage
        {
            get { return '\r'; }
        }

        //---------------------------------------------------------------------
        // Protected abstract methods

        protected abstract N2Error ReadMessage(N2FrameReader reader);
        protected abstract void WriteMessage(N2FrameWriter writer);
    }
}
