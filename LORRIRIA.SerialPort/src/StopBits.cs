namespace LORRIRIA.SerialPort
{
  #region StopBits Enumeration

  /// <summary>
  /// Designators of the end of communication protocol.
  /// </summary>
  public enum StopBits
  {
    /// <summary>0 Stop Bit</summary>
    None = 0,
    /// <summary>One Stop Bit</summary>
    One,
    /// <summary>2 Stop Bits</summary>
    Two,
    /// <summary>1.5 Stop Bits</summary>
    OnePointFive
  }

  #endregion StopBits Enumeration
}
