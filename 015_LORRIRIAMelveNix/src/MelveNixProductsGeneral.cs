namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// Thrown when the document is unexpectedly open.
    /// </summary>
    public class DocumentOpenException : DocumentException
    {
        /// <summary>
        /// Constructor. 
        /// </summary>
        public DocumentOpenException() : base("The requested operation could not be performed when the document is open.") { }
    }

    /// <summary>
    /// Thrown when the document is unexpectedly closed.
    /// </summary>
    public class DocumentClosedException : DocumentException
    {
        /// <summary>
        /// Constructor. 
        /// </summary>
        public DocumentClosedException() : base("The requested operation could not be performed when the document is closed.") { }
    }
}
