namespace LORRIRIA.MelveNix {
    /// <summary>
    /// MelveNix exception for document that are open
    /// </summary>
    public class DocumentOpenException : DocumentException {
        /// <summary>
        /// Raised by operations that require the document to be closed first.
        /// </summary>
        public DocumentOpenException() : base("The requested operation could not be performed when the document is open.") { }
    }
}
