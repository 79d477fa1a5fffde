namespace LORRIRIA.SerialPort
{
  #region SerialError Enumeration

  /// <summary>
  /// Set of events that can occur during <see cref="SerialPort"/> communication.
  /// </summary>
  public enum SerialError : int
  {
    /// <summary>Character framing error.</summary>
    Frame = System.IO.Ports.SerialError.Frame,
    /// <summary>Hardware buffer overflow.</summary>
    Overrun = System.IO.Ports.SerialError.Overrun,
    /// <summary>Driver buffer overflow.</summary>
    RxOverflow = System.IO.Ports.SerialError.RXOver,
    /// <summary>Receive parity error.</summary>
    RxParity = System.IO.Ports.SerialError.RXParity,
    /// <summary>Transmit buffer overflow.</summary>
    TxFull = System.IO.Ports.SerialError.TXFull
  }

  #endregion SerialError Enumeration
}
