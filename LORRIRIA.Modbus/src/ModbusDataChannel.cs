/*
 * Builds named, typed data points on top of a register channel and guards configuration changes
 * with a password lock. Each Add method first registers the address, or both addresses, on the
 * inner ModbusRegisterChannel and, only if that succeeds, wraps the register in a matching adapter
 * and stores the data point under its name. Lookups by name, format string or enum all go through
 * GetDataPoint. Lock stores a SHA-1 hash of the password, and while it is set the methods that
 * call CheckLock throw until Unlock is given the same password. Open, Close, Dump and the port
 * settings are passed straight to the register channel.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace LORRIRIA.Modbus
{
    /// <summary>
    /// The ModbusDataChannel class is a wrapper around the ModbusRegisterChannel class
    /// and the ModbusDataAdapter class. The ModbusRegisterChannel allows one to obtain
    /// raw data through an open communications portion to a Modbus slave device.
    /// The ModbusDataChannel simplifies usage of the ModbusRegisterChannel by abstracting
    /// input registers into data points. Data channels also provide password locking
    /// against inadvertent access to the channel registers.
    /// </summary>
    public class ModbusDataChannel
    {
        /// <summary>
        /// Name-to-data-point map; names are case-sensitive because the dictionary uses the default
        /// string comparer.
        /// </summary>
        private class DataPointList
        {
            private class List : Dictionary<string, ModbusDataPoint>
            {
                /// <summary>
                /// Starts with room for 100 entries and grows beyond that as needed.
                /// </summary>
                public List() : base(100)
                {
                }
            }

            private List m_datapoints;

            public DataPointList()
            {
                m_datapoints = new List();
            }

            public void Add(string name, ModbusDataPoint datapoint)
            {
                // Dictionary.Add throws ArgumentException when the name is already used, so each
                // name maps to one data point.
                m_datapoints.Add(name, datapoint);
            }

            public void Clear()
            {
                m_datapoints.Clear();
            }

            public bool Contains(string name)
            {
                return m_datapoints.ContainsKey(name);
            }

            public ModbusDataPoint this[string name]
            {
                get
                {
                    // Unknown names throw IndexOutOfRangeException here; GetDataPoint checks first
                    // and throws KeyNotFoundException instead.
                    if (!m_datapoints.ContainsKey(name))
                        throw new IndexOutOfRangeException();

                    return m_datapoints[name];
                }
            }

        }

        private ModbusRegisterChannel m_channel;
        private DataPointList m_datapoints;
        /// <summary>
        /// SHA-1 hash of the lock password, or null while unlocked; IsLocked and CheckLock both
        /// test only this field.
        /// </summary>
        private byte[] m_key = null;

        public ModbusDataChannel()
        {
            m_channel = new ModbusRegisterChannel();
            m_datapoints = new DataPointList();
        }

        private void CheckLock()
        {
            // Called first by the Add methods, Clear, Lock and the MaxRegistersPerRange setter, so
            // none of them changes anything while locked.
            if (m_key != null)
                throw new AccessViolationException("The DataChannel is locked");
        }

        /// <summary>
        /// Returns whatever AddRange on the register channel returns; the lock is checked before
        /// anything is passed on.
        /// </summary>
        public bool AddAddressRange(UInt16 minAddress, UInt16 maxAddress)
        {
            CheckLock();
            return m_channel.AddRange(minAddress, maxAddress);
        }

        public bool AddAddressRange(UInt16 minAddress, UInt16 maxAddress, int updateIntervalSeconds)
        {
            CheckLock();
            return m_channel.AddRange(minAddress, maxAddress, updateIntervalSeconds);
        }

        public bool AddAddressRange(UInt16 minAddress, UInt16 maxAddress, int updateIntervalSeconds, byte updatePriority)
        {
            CheckLock();
            return m_channel.AddRange(minAddress, maxAddress, updateIntervalSeconds, updatePriority);
        }

        /// <summary>
        /// Pattern shared by the single-register Add methods: the address is added first, and the
        /// adapter is built from m_channel[address] only when Add returned true, so false leaves no
        /// data point. A bit above 15 makes the adapter constructor throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public bool AddBit(string name, UInt16 address, byte bit, Units units)
        {
            CheckLock();
            bool b = m_channel.Add(address);
            if (b)
            {
                ModbusDataAdapter adapter = new ModbusBitDataAdapter(m_channel[address], bit);
                m_datapoints.Add(name, new ModbusDataPoint(adapter, units));
            }
            return b;
        }

        /// <summary>
        /// Overloads without units use Units.None.
        /// </summary>
        public bool AddBit(string name, UInt16 address, byte bit)
        {
            return AddBit(name, address, bit, Units.None);
        }

        public bool AddFloat16(string name, UInt16 address, double multiplier, Units units)
        {
            CheckLock();
            bool b = m_channel.Add(address);
            if (b)
            {
                ModbusDataAdapter adapter = new ModbusFloat16DataAdapter(m_channel[address], multiplier);
                m_datapoints.Add(name, new ModbusDataPoint(adapter, units));
            }
            return b;
        }

        public bool AddFloat16(string name, UInt16 address, double multiplier)
        {
            return AddFloat16(name, address, multiplier, Units.None);
        }

        /// <summary>
        /// Overloads without a multiplier use 1.0, so the register value is taken unscaled and
        /// formatted with 0 decimal places.
        /// </summary>
        public bool AddFloat16(string name, UInt16 address, Units units)
        {
            return AddFloat16(name, address, 1.0, units);
        }

        public bool AddFloat16(string name, UInt16 address)
        {
            return AddFloat16(name, address, 1.0, Units.None);
        }

        public bool AddInt16(string name, UInt16 address, Units units)
        {
            CheckLock();
            bool b = m_channel.Add(address);
            if (b)
            {
                ModbusDataAdapter adapter = new ModbusInt16DataAdapter(m_channel[address]);
                m_datapoints.Add(name, new ModbusDataPoint(adapter, units));
            }
            return b;
        }

        public bool AddInt16(string name, UInt16 address)
        {
            return AddInt16(name, address, Units.None);
        }

        /// <summary>
        /// Both addresses must be added; &amp;&amp; stops at the first false, so the high address
        /// is not tried when the low one fails.
        /// </summary>
        public bool AddInt32(string name, UInt16 lowAddress, UInt16 highAddress, Units units)
        {
            CheckLock();
            bool b = m_channel.Add(lowAddress) && m_channel.Add(highAddress);
            if (b)
            {
                ModbusDataAdapter adapter = new ModbusInt32DataAdapter(m_channel[lowAddress], m_channel[highAddress]);
                m_datapoints.Add(name, new ModbusDataPoint(adapter, units));
            }
            return b;
        }

        public bool AddInt32(string name, UInt16 lowAddress, UInt16 highAddress)
        {
            return AddInt32(name, lowAddress, highAddress, Units.None);
        }

        public bool AddUFloat16(string name, UInt16 address, double multiplier, Units units)
        {
            CheckLock();
            bool b = m_channel.Add(address);
            if (b)
            {
                ModbusDataAdapter adapter = new ModbusUFloat16DataAdapter(m_channel[address], multiplier);
                m_datapoints.Add(name, new ModbusDataPoint(adapter, units));
            }
            return b;
        }

        public bool AddUFloat16(string name, UInt16 address, double multiplier)
        {
            return AddUFloat16(name, address, multiplier, Units.None);
        }

        public bool AddUFloat16(string name, UInt16 address, Units units)
        {
            return AddUFloat16(name, address, 1.0, units);
        }

        public bool AddUFloat16(string name, UInt16 address)
        {
            return AddUFloat16(name, address, 1.0, Units.None);
        }

        public bool AddUInt16(string name, UInt16 address, Units units)
        {
            CheckLock();
            bool b = m_channel.Add(address);
            if (b)
            {
                ModbusDataAdapter adapter = new ModbusUInt16DataAdapter(m_channel[address]);
                m_datapoints.Add(name, new ModbusDataPoint(adapter, units));
            }
            return b;
        }

        public bool AddUInt16(string name, UInt16 address)
        {
            return AddUInt16(name, address, Units.None);
        }

        public bool AddUInt32(string name, UInt16 lowAddress, UInt16 highAddress, Units units)
        {
            CheckLock();
            bool b = m_channel.Add(lowAddress) && m_channel.Add(highAddress);
            if (b)
            {
                ModbusDataAdapter adapter = new ModbusUInt32DataAdapter(m_channel[lowAddress], m_channel[highAddress]);
                m_datapoints.Add(name, new ModbusDataPoint(adapter, units));
            }
            return b;
        }

        public bool AddUInt32(string name, UInt16 lowAddress, UInt16 highAddress)
        {
            return AddUInt32(name, lowAddress, highAddress, Units.None);
        }

        /// <summary>
        /// Removes the data points before the register channel's registers; refused while locked.
        /// </summary>
        public void Clear()
        {
            CheckLock();
            m_datapoints.Clear();
            m_channel.Clear();
        }

        public void Close()
        {
            m_channel.Close();
        }

        public bool Contains(string name)
        {
            return m_datapoints.Contains(name);
        }

        public void Dump()
        {
            m_channel.Dump();
        }

        /// <summary>
        /// Throws KeyNotFoundException for unknown names rather than returning null.
        /// </summary>
        public ModbusDataPoint GetDataPoint(string name)
        {
            if (!m_datapoints.Contains(name))
                throw new KeyNotFoundException();

            return m_datapoints[name];
        }

        /// <summary>
        /// Locking an already locked channel throws, so a password cannot be replaced without
        /// Unlock first.
        /// </summary>
        public void Lock(string password)
        {
            CheckLock();

            // Convert password to byte[]
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(password);

            // Compute and store SHA1 hash of password
            SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider();
            // Only the 20-byte hash is kept; a null password makes GetBytes throw
            // ArgumentNullException before the field is set.
            m_key = sha.ComputeHash(buffer);
        }

        public void Open()
        {
            m_channel.Open();
        }
 
        /// <summary>
        /// Tries to unlock the channel.  On success, clears the lock code and returns true.
        /// On failure, returns false and keeps channel locked.
        /// </summary>
        /// <param name="password">Channel password</param>
        /// <returns>True on success, false on failure.</returns>
        public bool Unlock(string password)
        {
            // An unlocked channel reports success without hashing anything.
            if (!IsLocked)
                return true;

            // Convert password to byte[]
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(password);

            // We are expecting a lock code of 20 bytes (160 bits)
            SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider();
            // Hashed exactly as in Lock, so the same password gives the same 20 bytes.
            byte[] pravus = sha.ComputeHash(buffer);

            // Hashes of equal length are compared byte by byte; the first difference returns false
            // and the lock stays set.
            if (pravus.Length != m_key.Length)
                return false;

            // Compare the two codes 
            for(int i = 0; i < pravus.Length; i++)
            {
                if (pravus[i] != m_key[i])
                    return false;
            }

            // Passwords match.  Clear the lock code and
            // return success.
            m_key = null;
            return true;
        }

        public bool IsLocked
        {
            get { return m_key != null; }
        }

        public bool IsOpen
        {
            get { return m_channel.IsOpen; }
        }

        public DateTime LastModified
        {
            get { return m_channel.LastModified; }
        }

        /// <summary>
        /// Reading is always allowed; only the setter is blocked by the lock.
        /// </summary>
        public UInt16 MaxRegistersPerRange
        {
            get { return m_channel.MaxRegistersPerRange; }

            set 
            { 
                CheckLock();
                m_channel.MaxRegistersPerRange = value; 
            }
        }

        public byte ModbusAddress
        {
            get { return m_channel.ModbusAddress; }

            set { m_channel.ModbusAddress = value; }
        }

        public ModbusQueuedPort Port
        {
            get { return m_channel.ModbusPort; }

            set { m_channel.ModbusPort = value; }
        }
        
        public ModbusDataPoint this[string name]
        {
            get { return GetDataPoint(name); }
        }

        /// <summary>
        /// String indexers format the name first, so this["Temp{0}", 3] looks up "Temp3".
        /// </summary>
        public ModbusDataPoint this[string format, object arg0]
        {
            get { return GetDataPoint(String.Format(format, arg0)); }
        }

        public ModbusDataPoint this[string format, object arg0, object arg1]
        {
            get { return GetDataPoint(String.Format(format, arg0, arg1)); }
        }

        public ModbusDataPoint this[string format, object arg0, object arg1, object arg2]
        {
            get { return GetDataPoint(String.Format(format, arg0, arg1, arg2)); }
        }

        /// <summary>
        /// Uses the enum member name, so a member named Pressure finds the point added as
        /// "Pressure".
        /// </summary>
        public ModbusDataPoint this[Enum name]
        {
            get { return GetDataPoint(name.ToString()); }
        }

    }
}
