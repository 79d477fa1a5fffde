/*
 * Carries one SerialPinChange value, set in the constructor and read through PinChange; MSCOMPort
 * fills it by casting the framework's pin-change type.
 */
namespace FirmwareUpdate
{
	using System;

	/// <summary>
    /// Provides data for the <see cref="CustomPort.PinChanged"/> event.
	/// </summary>
	/// 
	public class SerialPinChangedEventArgs : EventArgs 
	{
		#region Member Variables
			private SerialPinChange m_pinChange;
		#endregion

		#region Constructors
			public SerialPinChangedEventArgs(SerialPinChange pinChange)
			{
				m_pinChange = pinChange;
			}
		#endregion

        #region Properties
			public SerialPinChange PinChange
			{
				get { return m_pinChange; }
			}
		#endregion
	}
}
