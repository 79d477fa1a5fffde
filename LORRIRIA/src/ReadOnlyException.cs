namespace LORRIRIA
{
	/// <summary>
	/// The exception that is thrown when there was an attempt to modify a read-only object.
	/// </summary>
	public class ReadOnlyException : System.Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ReadOnlyException"/> class.
		/// </summary>
		public ReadOnlyException() : base() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="ReadOnlyException"/> class
		/// with a specified error message.
		/// </summary>
		/// <param name="message">A message that describes the error.</param>
		public ReadOnlyException( string message ) : base( message ) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="ReadOnlyException"/> class
		/// with a specified error message and a reference to the inner exception
		/// that is the cause of this exception.
		/// </summary>
		/// <param name="message">The error message that explains the reason 
		/// for the exception.</param>
		/// <param name="innerException">The exception that is the cause of the
		/// current exception. 
		/// If the <paramref name="innerException"/> is not a null reference, 
		/// the current exception is raised in a <b>catch</b> block that handles 
		/// the inner exception.</param>
		public ReadOnlyException( string message, System.Exception innerException ) : base( message, innerException ) { }
	}
}
