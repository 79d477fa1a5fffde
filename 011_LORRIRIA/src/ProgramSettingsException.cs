using System;

namespace LORRIRIA {
	/// <summary>
	/// The <see cref="LORRIRIA.ProgramSettingsException"/> class describes an exception thrown when an error occurs with program settings.
	/// </summary>
	public class ProgramSettingsException : ApplicationException {
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="LORRIRIA.ProgramSettingsException"/> class.
		/// </summary>
		public ProgramSettingsException() : base() {
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="LORRIRIA.ProgramSettingsException"/> class with the specified
		/// error message.
		/// </summary>
		/// <param name="message">A message that describes the error.</param>
		public ProgramSettingsException(string message) : base(message) {
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="LORRIRIA.ProgramSettingsException"/> class with a specified
		/// error message and the exception that is the cause of this exception.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		/// <param name="innerException">The exception that is the cause of the current exception. If the innerException is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
		public ProgramSettingsException(string message, Exception innerException) : base(message, innerException) {
		}
		#endregion Constructors
	}
}
