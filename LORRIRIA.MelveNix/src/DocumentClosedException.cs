namespace LORRIRIA.MelveNix {
    /// <summary>
    /// MelveNix exception for documents that are closed
    /// </summary>
    public class DocumentClosedException : DocumentException {
        /// <summary>
        /// Raised by operations that require the document to be open first.
        /// </summary>
        public DocumentClosedException() : base("The requested operation could not be performed when the document is closed.") { }
    }
}
