namespace LORRIRIA.SerialPort
{
  #region SerialPinChange Enumeration

  /// <summary>
  /// Set of events that can occur during pinout changes of communication.
  /// </summary>
  public enum SerialPinChange : int
  {
    /// <summary>Serial pin break change.</summary>
    Break = System.IO.Ports.SerialPinChange.Break,
    /// <summary>Serial pin CD change.</summary>
    CD = System.IO.Ports.SerialPinChange.CDChanged,
    /// <summary>Serial pin CTS change.</summary>
    CTS = System.IO.Ports.SerialPinChange.CtsChanged,
    /// <summary>Serial pin DSR change.</summary>
    DSR = System.IO.Ports.SerialPinChange.DsrChanged,
    /// <summary>Serial pin Ring change.</summary>
    Ring = System.IO.Ports.SerialPinChange.Ring
  }

  #endregion SerialPinChange Enumeration
}
