/*
 * Exception with the three standard constructors, thrown by ReadOnlyObject.CheckNotReadOnly when
 * the object is in read-only mode.
 */
using System;

namespace LORRIRIA
{
	public class ReadOnlyException : Exception
	{
		public ReadOnlyException() : base()
		{
		}
		public ReadOnlyException(string message) : base(message)
		{
		}
		public ReadOnlyException(string message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
}
