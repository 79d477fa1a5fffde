/*
 * Exception for document format errors, with a default message, a caller's message, or an inner
 * exception.
 */
using System;

namespace LORRIRIA.MelveNix {
    public class DocumentFormatException : DocumentException {

        public DocumentFormatException() : base("Document Format Error") {}
        public DocumentFormatException(string message) : base(message) {}
        public DocumentFormatException(string message, Exception innerException) : base(message, innerException) {}
    }
}
