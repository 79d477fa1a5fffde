namespace LORRIRIA.SerialPort
{
  #region BaudRate Enumeration

  /// <summary>
  /// Series of rates that can be assigned to serial communications.
  /// </summary>
  public enum BaudRate
  {
    /// <summary>300 Baud</summary>
    Baud_300 = 300,
    /// <summary>600 Baud</summary>
    Baud_600 = 600,
    /// <summary>1200 Baud</summary>
    Baud_1200 = 1200,
    /// <summary>1800 Baud</summary>
    Baud_1800 = 1800,
    /// <summary>2400 Baud</summary>
    Baud_2400 = 2400,
    /// <summary>4800 Baud</summary>
    Baud_4800 = 4800,
    /// <summary>7200 Baud</summary>
    Baud_7200 = 7200,
    /// <summary>9600 Baud</summary>
    Baud_9600 = 9600,
    /// <summary>14400 Baud</summary>
    Baud_14400 = 14400,
    /// <summary>19200 Baud</summary>
    Baud_19200 = 19200,
    /// <summary>38400 Baud</summary>
    Baud_38400 = 38400,
    /// <summary>57600 Baud</summary>
    Baud_57600 = 57600,
    /// <summary>76800 Baud</summary>
    Baud_76800 = 76800,
    /// <summary>115200 Baud</summary>
    Baud_115200 = 115200,
    /// <summary>230400 Baud</summary>
    Baud_230400 = 230400,
    /// <summary>460800 Baud</summary>
    Baud_460800 = 460800,
    /// <summary>921600 Baud</summary>
    Baud_921600 = 921600,
  }

  #endregion BaudRate Enumeration
}
