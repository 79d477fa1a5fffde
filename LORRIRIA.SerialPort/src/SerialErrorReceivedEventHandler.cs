using System;

namespace LORRIRIA.SerialPort
{
  #region Serial Delegates

  /// <summary>
  /// Represents the method that will handle the <see cref="SerialPort.SerialErrorReceived"/> event.
  /// </summary>
  /// <param name="sender"><see cref="SerialPort"/> Object that raised the event.</param>
  /// <param name="e"><see cref="SerialErrorReceivedEventArgs"/> data for the event.</param>
  /// <seealso cref="SerialPort.SerialErrorReceived"/>
  public delegate void SerialErrorReceivedEventHandler(object sender, SerialErrorReceivedEventArgs e);

  #endregion Serial Delegates
}
