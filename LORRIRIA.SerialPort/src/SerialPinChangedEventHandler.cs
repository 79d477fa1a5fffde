using System;

namespace LORRIRIA.SerialPort
{
  #region Serial Delegates

  /// <summary>
  /// Represents the method that will handle the <see cref="SerialPort.SerialPinChanged"/> event.
  /// </summary>
  /// <param name="sender"><see cref="SerialPort"/> Object that raised the event.</param>
  /// <param name="e"><see cref="SerialPinChangedEventArgs"/> data for the event.</param>
  /// <seealso cref="SerialPort.SerialPinChanged"/>
  public delegate void SerialPinChangedEventHandler(object sender, SerialPinChangedEventArgs e);

  #endregion Serial Delegates
}
