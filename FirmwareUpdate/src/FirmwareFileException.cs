/*
 * Exception for firmware file errors whose Message also carries the inner exception's message.
 */
using System;

namespace FirmwareUpdate
{
    public class FirmwareFileException : Exception
    {
        public FirmwareFileException()
            : base("Firmware File Exception")
        {
        }

        public FirmwareFileException(string message)
            : base(message)
        {
        }

        public FirmwareFileException(string message, Exception inner)
            : base(message, inner)
        {
        }


        public override string Message
        {
            get
            {
                string msg = base.Message;
                // With no inner exception the base message is returned unchanged; otherwise "Bad
                // header" with inner "EOF" becomes "Bad header: EOF".
                if(null != InnerException)
                    msg = msg + ": " + InnerException.Message;
                return msg;
            }
        }

    }
}
