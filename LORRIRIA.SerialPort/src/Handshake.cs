namespace LORRIRIA.SerialPort
{
  #region Handshake Enumeration

  /// <summary>
  /// Handshake options for serial communications.
  /// </summary>
  public enum Handshake
  {
    /// <summary>No Hardware Handshake</summary>
    None = System.IO.Ports.Handshake.None,
    /// <summary>RTS Hardware Handshake</summary>
    RTS = System.IO.Ports.Handshake.RequestToSend,
    /// <summary>XON/XOFF Handshake</summary>
    XOnXOff = System.IO.Ports.Handshake.XOnXOff
  }

  #endregion Handshake Enumeration
}
