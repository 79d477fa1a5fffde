using System;

using LORRIRIA.N2;
using static N2.Tester.Configuration;

namespace N2.Tester
{
    /// <summary>
    /// Runtime infrormation about a device.
    /// </summary>
    internal sealed class DeviceInfo
    {
        // required
        private Device m_device;

        // read/write
        private Guid m_id = Guid.NewGuid();
        private byte m_address;
        private bool m_identified;

        // read only
        private DateTime m_lastPollTime = DateTime.MinValue;
        
        // temporary
        private bool m_pollAcknowledge = true;

        #region Constructors

        /// <summary>
        /// A device is required; the address starts at its DefaultAddress.
        /// </summary>
        public DeviceInfo(Device device)
        {
            if (device == null)
            {
                throw new ArgumentNullException();
            }

            m_device = device;
            m_address = device.DefaultAddress;
        }

        #endregion 

        #region Read/Write Properties

        /// <summary>
        /// GUID used as index.
        /// </summary>
        public Guid ID
        {
            // A new Guid is created for each instance, independent of the device or its address.
            get { return m_id; }
        }

        /// <summary>
        /// Configuration describing the device.
        /// </summary>
        public Device Device
        {
            get { return m_device; }
        }

        /// <summary>
        /// N2 Network address.
        /// </summary>
        public byte Address
        {
            get { return m_address; }
            // Changing the address does not update keys already built from it in
            // DataPointInfoList.
            set { m_address = value; }
        }

        /// <summary>
        /// Device identity has been established.
        /// </summary>
        public bool Identified
        {
            get { return m_identified; }
            set { m_identified = value; }
        }
        #endregion

        #region Read Only Properties

        /// <summary>
        /// Time stamp that device was last polled.
        /// </summary>
        public DateTime LastPollTime
        {
            get { return m_lastPollTime; }
            // This stays at DateTime.MinValue until a poll time is assigned.
            set { m_lastPollTime = value; }
        }

        /// <summary>
        /// Has a response to the Poll been received.
        /// </summary>
        public bool PollAcknowlege
        {
            // This starts as true, before any poll has been answered.
            get { return m_pollAcknowledge; }
            set { m_pollAcknowledge = value; }
        }
        #endregion
    }
}
