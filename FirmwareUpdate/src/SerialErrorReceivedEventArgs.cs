/*
 * Carries one SerialError value, set in the constructor and read through Error; MSCOMPort fills it
 * from the framework's error code cast to the local enum.
 */
namespace FirmwareUpdate
{
	using System;

	/// <summary>
    /// Provides data for the <see cref="CustomPort.ErrorReceived"/> event.
	/// </summary>
	/// 
	public class SerialErrorReceivedEventArgs : EventArgs 
	{
		#region Member Variables
			private SerialError m_serialError;
		#endregion

		#region Constructors
			public SerialErrorReceivedEventArgs(SerialError serialError)
			{
				m_serialError = serialError;
			}
		#endregion

        #region Properties
			public SerialError Error
			{
				get { return m_serialError; }
			}
		#endregion
	}
}
