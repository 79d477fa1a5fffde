namespace LORRIRIA.SerialPort
{
  #region Parity Enumeration

  /// <summary>
  /// Types of data integrity schemes.
  /// </summary>
  public enum Parity
  {
    /// <summary>No Data Integrity</summary>
    None = 0,
    /// <summary>Even Data Integrity</summary>
    Even = 2,
    /// <summary>Odd Data Integrity</summary>
    Odd = 1,
    /// <summary>Mark Data Integrity</summary>
    Mark = 3,
    /// <summary>Space Data Integrity</summary>
    Space = 4
  }

  #endregion Parity Enumeration
}
