using System;

namespace LORRIRIA.SerialPort
{
  #region DataBits Enumeration

  /// <summary>
  /// Number of bits in a data byte.
  /// </summary>
  public enum DataBits : byte
  {
    /// <summary>5 Bit Byte</summary>
    Five = 5,
    /// <summary>6 Bit Byte</summary>
    Six = 6,
    /// <summary>7 Bit Byte</summary>
    Seven = 7,
    /// <summary>8 Bit Byte</summary>
    Eight = 8
  }

  #endregion DataBits Enumeration
}
