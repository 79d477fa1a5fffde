/*
 * Holds DataPointInfo entries in insertion order and keeps two dictionaries that map keys to
 * positions in that list. One dictionary is keyed by the entry's ID. The other is keyed by a
 * string built from the device address, region and object number. Add appends an entry and records
 * its new position in both dictionaries, and Clear empties all three together. Because entries are
 * never removed one at a time, the stored positions stay valid. Lookups by position, ID or region
 * key all read through the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using LORRIRIA.N2;
using static N2.Tester.Configuration;

namespace N2.Tester
{
    /// <summary>
    /// Strongly typed DataPointInfo container with ID, RegionNumber index.
    /// </summary>
    internal sealed class DataPointInfoList : IEnumerable<DataPointInfo>
    {
        /// <summary>
        /// Backing store in insertion order; both indexes hold positions into it.
        /// </summary>
        private List<DataPointInfo> m_list;
        private Dictionary<Guid, int> m_idIndex;
        private Dictionary<string, int> m_regionNumberIndex;

        #region Constructors

        public DataPointInfoList() : this(16) { }

        public DataPointInfoList(int capacity)
        {
            m_list = new List<DataPointInfo>(capacity);
            m_idIndex = new Dictionary<Guid, int>(capacity);
            m_regionNumberIndex = new Dictionary<string, int>(capacity);
        }

        #endregion

        #region IEnumerable<DataPointInfo> Implementation

        /// <summary>
        /// Both enumerators come from the list, so enumeration follows insertion order.
        /// </summary>
        IEnumerator<DataPointInfo> IEnumerable<DataPointInfo>.GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_list.GetEnumerator();
        }
        #endregion
        
        /// <summary>
        /// Builds the lookup key; for example, address 5, region AnalogOutput and object 3 give
        /// "5.AnalogOutput.3". Add and TryGetDataPoint format it the same way, so their keys match.
        /// </summary>
        private string GetRegionNumberKey(byte deviceAddress, N2Region region, byte objectNumber)
        {
            return string.Format("{0}.{1}.{2}", deviceAddress, region.ToString(), objectNumber);
        }

        public void Add(DataPointInfo dataPointInfo)
        {
            if (dataPointInfo == null)
            {
                throw new ArgumentNullException();
            }
            // DataPointInfo assigns its ID from Guid.NewGuid with no setter, so a repeat here
            // means the same object is being added again.
            if (m_idIndex.ContainsKey(dataPointInfo.ID))
            {
                throw new ArgumentException("Key already Exists");
            }

            // Add to collection
            m_list.Add(dataPointInfo);

            // Update index
            int index = m_list.Count - 1;
            // Right after the append the new entry sits at Count - 1, for example 0 for the first
            // item.
            m_idIndex.Add(dataPointInfo.ID, index);

            string key = GetRegionNumberKey(dataPointInfo.DeviceInfo.Address,
                                            dataPointInfo.DataPoint.Region,
                                            dataPointInfo.DataPoint.ObjectNumber);
            // A second point with the same address, region and object number makes Dictionary.Add
            // throw ArgumentException.
            m_regionNumberIndex.Add(key, index);
        }

        public void Clear()
        {
            m_list.Clear();
            m_idIndex.Clear();
            m_regionNumberIndex.Clear();
        }

        /// <summary>
        /// Attempt to get DataPointInfo based upon the associated device address, region and object number.
        /// </summary>
        public bool TryGetDataPoint(byte deviceAddress, N2Region region, byte objectNumber, out DataPointInfo dataPointInfo)
        {
            // Set first so the out value is null when the key is missing.
            dataPointInfo = null;

            string key = GetRegionNumberKey(deviceAddress, region, objectNumber);

            if (m_regionNumberIndex.ContainsKey(key))
            {
                int index = m_regionNumberIndex[key];
                dataPointInfo = m_list[index];
            }

            return (dataPointInfo != null);
        }

        /// <summary>
        /// Collection Items count.
        /// </summary>
        public int Count
        {
            get { return m_list.Count; }
        }

        /// <summary>
        /// Get the DataPointInfo based upon its collection index value.
        /// </summary>
        public DataPointInfo this[int index]
        {
            get
            {
                // A position at or past Count throws IndexOutOfRangeException.
                if (index >= m_list.Count)
                {
                    throw new IndexOutOfRangeException();
                }

                return m_list[index];
            }
        }

        /// <summary>
        /// Get the DataPointInfo based upon its ID value.
        /// </summary>
        public DataPointInfo this[Guid id]
        {
            get
            {
                // A missing ID throws KeyNotFoundException; only the region key has a Try lookup.
                if (!m_idIndex.ContainsKey(id))
                {
                    throw new KeyNotFoundException();
                }

                return m_list[m_idIndex[id]];
            }
        }
    }
}
