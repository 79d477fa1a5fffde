using System;

using static N2.Tester.Configuration;

namespace N2.Tester
{
    /// <summary>
    /// Runtime infrormation about a data point contained within a device.
    /// </summary>
    internal sealed class DataPointInfo
    {
        // required
        private DataPoint m_dataPoint;
        private DeviceInfo m_deviceInfo;

        // read/write
        private Guid m_id = Guid.NewGuid();
        private bool m_monitor = false;

        // read only
        private DateTime m_lastReadTime = DateTime.MinValue;

        #region Constructors

        /// <summary>
        /// Both arguments are required, because DataPointInfoList reads the device address and the
        /// region through them.
        /// </summary>
        public DataPointInfo(DataPoint dataPoint, DeviceInfo deviceInfo)
        {
            if (dataPoint == null)
            {
                throw new ArgumentNullException();
            }
            if (deviceInfo == null)
            {
                throw new ArgumentNullException();
            }

            m_dataPoint = dataPoint;
            m_deviceInfo = deviceInfo;
        }

        #endregion
        
        #region Read/Write Properties

        /// <summary>
        /// GUID used as index.
        /// </summary>
        public Guid ID
        {
            // A new Guid is created for each instance, so two infos for the same data point never
            // share an ID.
            get { return m_id; }
        }

        /// <summary>
        /// Configuration describing the data point.
        /// </summary>
        public DataPoint DataPoint
        {
            get { return m_dataPoint; }
        }

        /// <summary>
        /// DeviceInfo that the DataPoint belongs to.
        /// </summary>
        public DeviceInfo DeviceInfo
        {
            get { return m_deviceInfo; }
        }

        /// <summary>
        /// Same "Device - Point" format as the dialogs' name labels.
        /// </summary>
        public string FullName
        {
            get {  return String.Format("{0} - {1}", m_deviceInfo.Device.Name, m_dataPoint.Name); }
        }

        /// <summary>
        /// Time the data point was last read from the device.
        /// </summary>
        public DateTime LastReadTime
        {
            get { return m_lastReadTime; }
            // WriteInternalParameterDialog sets DateTime.MinValue after a write to mark the point
            // as not yet read.
            set { m_lastReadTime = value; }
        }

        /// <summary>
        /// Automatically read the data point value from the device during idle.
        /// </summary>
        public bool Monitor
        {
            get { return m_monitor; }
            // Off by default; it changes only when a caller sets it.
            set { m_monitor = value; }
        }

        public string Name
        {
            get {  return m_dataPoint.Name; }
        }
        
        #endregion
    }
}
