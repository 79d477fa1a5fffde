using System;
using System.Collections;
using System.Collections.Generic;

namespace N2.Tester
{
    /// <summary>
    /// Strongly typed DeviceInfo container, searchable by address and by device name.
    /// </summary>
    internal sealed class DeviceInfoList : IEnumerable<DeviceInfo>
    {
        private List<DeviceInfo> m_list = new List<DeviceInfo>();

        #region IEnumerable<DeviceInfo> Implementation

        IEnumerator<DeviceInfo> IEnumerable<DeviceInfo>.GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        #endregion

        public void Add(DeviceInfo deviceInfo)
        {
            if (deviceInfo == null)
            {
                throw new ArgumentNullException();
            }

            m_list.Add(deviceInfo);
        }

        public void Clear()
        {
            m_list.Clear();
        }

        /// <summary>
        /// Attempt to get the DeviceInfo at the specified N2 address. Addresses may change after Add,
        /// so the current address of each device is compared.
        /// </summary>
        public bool TryGetDeviceInfo(byte address, out DeviceInfo deviceInfo)
        {
            deviceInfo = m_list.Find(item => item.Address == address);
            return (deviceInfo != null);
        }

        /// <summary>
        /// Attempt to get the first DeviceInfo whose device has the specified name.
        /// </summary>
        public bool TryGetDeviceInfo(string name, out DeviceInfo deviceInfo)
        {
            deviceInfo = m_list.Find(item => item.Device.Name == name);
            return (deviceInfo != null);
        }

        /// <summary>
        /// Collection Items count.
        /// </summary>
        public int Count
        {
            get { return m_list.Count; }
        }

        /// <summary>
        /// Get the DeviceInfo based upon its collection index value.
        /// </summary>
        public DeviceInfo this[int index]
        {
            get { return m_list[index]; }
        }
    }
}
