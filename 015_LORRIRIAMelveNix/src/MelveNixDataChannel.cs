/*
 * Holds the identity of one detected device, its product ID and firmware version, together with
 * the list of data point descriptions for it, on top of the Modbus data channel base. All three
 * values are fixed by the constructor and exposed read-only.
 */
using System.Diagnostics;
using LORRIRIA.Modbus;

namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// Implements a MelveNixDataChannel.
    /// </summary>
    public class MelveNixDataChannel : ModbusDataChannel
    {
        #region Private Data Member

        private MelveNixDataPointInfoList m_dataPointInfoList;

        private MelveNixProductID m_productID;

        private MelveNixFirmwareVersion m_firmwareVersion;

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// Constructor of MelveNixDataChannel.
        /// </summary>
        public MelveNixDataChannel(MelveNixProductID productID, string firmwareVersion, MelveNixDataPointInfoList dataPointInfoList)
        {
            // Debug.Assert is compiled only into debug builds, so a release build stores a null
            // list without complaint and DataPointInfoList then returns null.
            Debug.Assert(null != dataPointInfoList);
            m_productID = productID;
            // The firmware string is wrapped once here, and FirmwareVersion returns this same
            // object on every read.
            m_firmwareVersion = new MelveNixFirmwareVersion(firmwareVersion);
            m_dataPointInfoList = dataPointInfoList;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the MelveNixProductID.
        /// </summary>
        public MelveNixProductID ProductID
        {
            get { return m_productID; }
        }

        /// <summary>
        /// Gets the MelveNixFirmwareVersion.
        /// </summary>
        public MelveNixFirmwareVersion FirmwareVersion
        {
            get { return m_firmwareVersion; }
        }

        /// <summary>
        /// Gets the MelveNixDataPointInfoList.
        /// </summary>
        public MelveNixDataPointInfoList DataPointInfoList
        {
            get { return m_dataPointInfoList; }
        }

        #endregion
    }
}
