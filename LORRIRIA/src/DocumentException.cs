using System;

namespace LORRIRIA
{
	/// <summary>
	/// Base of the exceptions a document or data file throws.
	/// </summary>
	public class DocumentException : Exception
	{
		public DocumentException() : base() { }
		public DocumentException(string message) : base(message) { }
		public DocumentException(string message, Exception innerException) : base(message, innerException) { }
	}
}
