namespace LORRIRIA.MelveNix
{
  /// <summary>This class derives from the Modbus Data Channel class.  It adds a
  /// product ID, a firmware version and an MelveNixDataPointInfoList to that class.
  /// These additions allow this class to be used in the applications that have been
  /// written for various MelveNix products.
  /// </summary>
  public  class MelveNixDataChannel: LORRIRIA.Modbus.ModbusDataChannel
  {
    /// <summary>
    /// Kept by reference and never copied, so changes the caller makes to the list show through
    /// this channel.
    /// </summary>
    private               MelveNixDataPointInfoList        m_dataPointInfoList;
    private               MelveNixProductID                m_productID;
    private               MelveNixFirmwareVersion          m_firmwareVersion;

    /// <summary>Constructs an MelveNixDataChannel object and stores the specified product ID,
    /// firmware version and data point info list.</summary>
    /// <param name="productID">The product ID that identifies the product this channel
    /// represents.</param>
    /// <param name="firmwareVersion">The firmware version of the product this channel
    /// represents.</param>
    /// <param name="dataPointInfoList">A reference of an MelveNixDataPointInfoList dataset
    /// to be operated on.</param>
    public            MelveNixDataChannel    (MelveNixProductID    productID,
                                             string              firmwareVersion,
                                             MelveNixDataPointInfoList dataPointInfoList)
    {
      // Checked only in debug builds. A release build accepts null and stores it.
      System.Diagnostics.Debug.Assert (dataPointInfoList != null);

      m_productID                   = productID;
      // The version string is parsed once, at construction.
      m_firmwareVersion             = new MelveNixFirmwareVersion (firmwareVersion);
      m_dataPointInfoList           = dataPointInfoList;
    }

    /// <summary>This property gets the product ID associated with this data channel.</summary>
    public            MelveNixProductID   ProductID                     {get {return m_productID;}}
    /// <summary>This property gets the firmware version associated with this data channel.</summary>
    public            MelveNixFirmwareVersion FirmwareVersion             {get {return m_firmwareVersion;}}
    /// <summary>This property gets the MelveNixDataPointInfoList associated with this data
    /// channel.</summary>
    public            MelveNixDataPointInfoList DataPointInfoList          {get {return m_dataPointInfoList;}}
  }
}
