namespace FirmwareUpdate
{
	using System;

	/// <summary>
	/// Provides data for the <see cref="CustomPort.DataReceived"/> 
	/// event.
	/// </summary>
	/// 
	public class SerialDataReceivedEventArgs : EventArgs 
	{
		/// <summary>
		/// Carries no payload; handlers must query the port, for example BytesToRead, to learn how
		/// much arrived.
		/// </summary>
		public SerialDataReceivedEventArgs() { }
	}
}
