namespace LORRIRIA {

	/// <summary>
	/// This interface defines an object spcific to handling debug messages.
	/// </summary>
	/// <example>
	/// <para>
	/// This code snippet shows how to use the MDITrackDebugMessageHandler.
	/// <code>
	/// MDITrackDebugMessageHandler.Instance.Add( "This is a debug message." );
	/// </code>
	/// </para>
	/// </example>
	public interface IDebugMessageHandler {

		#region methods

		/// <summary>
		/// Adds a message to the list of messages being watched.
		/// </summary>
		/// <param name="message">The message to add.</param>
		void Add( string message );

		#endregion

	}

}
