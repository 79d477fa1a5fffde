using System;

namespace LORRIRIA.SerialPort
{
  #region Serial Delegates

  /// <summary>
  /// Represents the method that will handle the <see cref="SerialPort.SerialDataReceived"/> event.
  /// </summary>
  /// <param name="sender"><see cref="SerialPort"/> Object that raised the event.</param>
  /// <param name="e"><see cref="SerialDataReceivedEventArgs"/> data for the event.</param>
  /// <seealso cref="SerialPort.SerialDataReceived"/>
  public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

  #endregion Serial Delegates
}
