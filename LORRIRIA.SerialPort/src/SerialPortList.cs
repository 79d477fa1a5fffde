/*
 * Builds snapshot lists of serial ports on Windows. FtdiUsbPortList asks the FTDI D2XX driver,
 * when its DLL is present in the system folder, for each device's location ID and COM port name.
 * SerialPortList walks the device enumeration tree under the local-machine registry and keeps
 * port-class and modem-class devices that have a PortName. It links each kept device to the FTDI
 * entry with the same COM name. Both lists scan in their constructor, rescan only on Refresh,
 * swallow every exception during a scan, and expose entries sorted by name through an int indexer,
 * a name indexer and enumeration.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Microsoft.Win32;

using FTD2XX_NET;
using System.IO;

namespace LORRIRIA.SerialPort
{
    public class FtdiUsbPortList : IEnumerable<FtdiUsbPortList.Info>
    {
        /// <summary>
        /// Pairs an FTDI device's location ID with its COM port name and stores a null name as
        /// empty; nothing changes after construction.
        /// </summary>
        public class Info
        {
            uint m_locationID;
            string m_comPortName;
            
            internal Info(uint locationID, string comPortName)
            {
                if (comPortName == null)
                    comPortName = string.Empty;
                m_locationID = locationID;
                m_comPortName = comPortName;
            }

            public uint LocationID { get { return m_locationID; } }
            public string ComPortName { get { return m_comPortName; } }
        }

        /// <summary>
        /// UpdateList looks for this file in the system folder and skips the scan when it is
        /// absent, so the FTDI library is called only when the driver file exists.
        /// </summary>
        public const string FtdiDriverName = "ftd2xx.dll";

        /// <summary>
        /// Keyed by COM port name with the default string comparer, so enumeration and the int
        /// indexer follow that sort order; for example, COM10 comes before COM2.
        /// </summary>
        SortedList<string, Info> m_list = new SortedList<string, Info>();

        internal FtdiUsbPortList()
        {
            UpdateList();
        }

        #region IEnumerable<Info> Members

        IEnumerator<Info> IEnumerable<Info>.GetEnumerator()
        {
            return m_list.Values.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return m_list.Values.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Clears the list first, so a failed scan leaves an empty or partial list rather than
        /// stale entries. Each device is opened by location only long enough to read its COM name,
        /// then closed. A device that fails to open is skipped. A COM name already in the list
        /// makes Add throw, and the empty catch absorbs that exception, ending the scan with the
        /// entries gathered so far.
        /// </summary>
        void UpdateList()
        {
            m_list.Clear();

            try
            {
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.System);
                string filepath = Path.Combine(folder, FtdiDriverName);

                if (!File.Exists(filepath))
                    return;

                FTDI ftdi = new FTDI();
                uint count = 0;
                // The device count sizes the array that GetDeviceList fills. With 0 devices,
                // nothing more is requested from the driver.
                ftdi.GetNumberOfDevices(ref count);
                if (count != 0)
                {
                    FTDI.FT_DEVICE_INFO_NODE[] list = new FTDI.FT_DEVICE_INFO_NODE[count];
                    ftdi.GetDeviceList(list);

                    for (uint i = 0; i < count; i++)
                    {
                        FTDI.FT_DEVICE_INFO_NODE info = list[i];

                        if (ftdi.OpenByLocation(info.LocId) == FTDI.FT_STATUS.FT_OK)
                        {
                            string comName;
                            ftdi.GetCOMPort(out comName);
                            ftdi.Close();
                            m_list.Add(comName, new Info(info.LocId, comName));
                        }
                    }
                }
            }
            catch { }
        }

        #region public members

        public int Count
        {
            get { return m_list.Count; }
        }

        public bool Contains(string comPortName)
        {
            return m_list.ContainsKey(comPortName);
        }

        /// <summary>
        /// Checks the position against the sorted order and throws IndexOutOfRangeException, rather
        /// than the ArgumentOutOfRangeException that SortedList.Values would raise.
        /// </summary>
        public Info this[int index]
        {
            get 
            {
                if (index < 0 || index >= Count)
                    throw new IndexOutOfRangeException();
                return m_list.Values[index]; 
            }
        }

        /// <summary>
        /// Returns null for an unknown name instead of letting the SortedList indexer throw
        /// KeyNotFoundException. A null name still throws ArgumentNullException from ContainsKey.
        /// </summary>
        public Info this[string comPortName]
        {
            get
            {
                if (!m_list.ContainsKey(comPortName))
                    return null;

                return m_list[comPortName];
            }
        }
        
        /// <summary>
        /// Rescans the driver from scratch; the constructor has already done one scan.
        /// </summary>
        public void Refresh()
        {
            UpdateList();
        }


        #endregion
    }

    public class SerialPortList : IEnumerable<SerialPortList.Info>
    {
        /// <summary>
        /// Describes one port as read from its registry entry. UpdateList fills in the hardware ID
        /// and the FTDI link after construction through the internal setters.
        /// </summary>
        public class Info
        {
            string m_portName;
            string m_friendlyName;
            string m_hardwareID;
            string m_class;
            Guid m_classGuid;
            string m_service;
            FtdiUsbPortList.Info m_ftdiUsbPortInfo;

            /// <summary>
            /// Rejects a null or empty port name and a null class name. An empty friendly name
            /// becomes, for example, "Serial Port (COM3)", and a null service becomes empty.
            /// HardwareID starts empty and the FTDI link starts null.
            /// </summary>
            public Info(string portName, string friendlyName, string className, Guid classGuid, string service)
            {
                if (portName == null)
                    throw new ArgumentNullException();
                if (string.IsNullOrEmpty(portName))
                    throw new ArgumentOutOfRangeException();
                if (string.IsNullOrEmpty(friendlyName))
                    friendlyName = string.Format("Serial Port ({0})", portName);
                if (className == null)
                    throw new ArgumentNullException();
                if (service == null)
                    service = string.Empty;

                m_portName = portName;
                m_friendlyName = friendlyName;
                m_hardwareID = string.Empty;
                m_class = className;
                m_classGuid = classGuid;
                m_service = service;
            }

            internal void SetHardwareID(string hardwareID)
            {
                if (hardwareID == null)
                    hardwareID = string.Empty;
                m_hardwareID = hardwareID;
            }

            /// <summary>
            /// Joins several IDs with commas, so {"a", "b"} gives "a,b". A null array gives an
            /// empty string.
            /// </summary>
            internal void SetHardwareID(string[] hardwareIDs)
            {
                if(hardwareIDs == null)
                    SetHardwareID(string.Empty);
                else
                {
                    SetHardwareID(string.Join(",", hardwareIDs));
                }
            }

            internal void SetFtdiUsbPortInfo(FtdiUsbPortList.Info info)
            {
                m_ftdiUsbPortInfo = info;
            }

            public string PortName { get { return m_portName; } }
            public string FriendlyName { get { return m_friendlyName; } }
            public string HardwareID { get { return m_hardwareID; } }
            public string Class { get { return m_class; } }
            public Guid ClassGuid { get { return m_classGuid; } }
            public string Service { get { return m_service; } }

            public FtdiUsbPortList.Info FtdiUsbPortInfo { get { return m_ftdiUsbPortInfo; } }
            /// <summary>
            /// True only when UpdateList found an FTDI entry with the same COM name.
            /// </summary>
            public bool IsFtdiUsbPort { get { return FtdiUsbPortInfo != null; } }

            /// <summary>
            /// Decided by the registry class GUID alone, not by the port name or the service.
            /// </summary>
            public bool IsModem { get { return m_classGuid == RegistryGuids.ModemClass; } }
        }

        SortedList<string, Info> m_list = new SortedList<string, Info>();

        public SerialPortList()
        {
            UpdateList();
        }

        #region IEnumerable<Info> Members

        IEnumerator<Info> IEnumerable<Info>.GetEnumerator()
        {
            return m_list.Values.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return m_list.Values.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Walks SYSTEM\CurrentControlSet\Enum three levels deep (enumerator, device, instance) and
        /// examines each instance key. A fresh FtdiUsbPortList is built on every call, so Refresh
        /// also rescans the FTDI driver. Any exception ends the scan silently with the entries
        /// gathered so far. That includes a missing Enum key, where OpenSubKey yields null and
        /// GetSubKeyNames then throws.
        /// </summary>
        void UpdateList()
        {
            m_list.Clear();

            try
            {
                FtdiUsbPortList ftdiList = new FtdiUsbPortList();

                RegistryKey enumKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CURRENTCONTROLSET\ENUM");
                string[] enumkeyValueNames = enumKey.GetSubKeyNames();

                foreach (string name1 in enumkeyValueNames)
                {
                    RegistryKey subkey1 = enumKey.OpenSubKey(name1);
                    if (subkey1 == null)
                        continue;
                    string[] subkeyValueNames1 = subkey1.GetSubKeyNames();

                    foreach (string name2 in subkeyValueNames1)
                    {
                        RegistryKey subkey2 = subkey1.OpenSubKey(name2);
                        if (subkey2 == null)
                            continue;
                        string[] subkeyValueNames2 = subkey2.GetSubKeyNames();

                        foreach (string name3 in subkeyValueNames2)
                        {
                            RegistryKey subkey3 = subkey2.OpenSubKey(name3);
                            if (subkey3 == null)
                                continue;
                            Guid classGuid = StringConvert.ToGuid(RegistryTool.GetStringValue(subkey3, "ClassGUID", string.Empty), default(Guid));

                            // Only instances whose class GUID is the ports class or the modem
                            // class are considered; all other devices are passed over.
                            if (classGuid == RegistryGuids.PortsClass ||
                                classGuid == RegistryGuids.ModemClass)
                            {
                                RegistryKey parameterKey = subkey3.OpenSubKey(@"Device Parameters");
                                if (parameterKey == null)
                                    continue;
                                // An instance without a PortName value, or with an empty one, adds
                                // nothing.
                                string portName = RegistryTool.GetStringValue(parameterKey, "PortName", (string)null);

                                if (!string.IsNullOrEmpty(portName))
                                {
                                    // The first instance seen for a port name is kept, and later
                                    // instances with the same name are ignored.
                                    if (m_list.ContainsKey(portName))
                                        continue;

                                    string friendlyName = RegistryTool.GetStringValue(subkey3, "FriendlyName", string.Empty);
                                    string[] hardwareIDs = RegistryTool.GetMultiStringValue(subkey3, "HardwareID", (string[])null);
                                    string service = RegistryTool.GetStringValue(subkey3, "Service", (string)null);
                                    // When the Class value is absent, the GUID in braces format
                                    // serves as the class name, so the constructor's null check on
                                    // className passes.
                                    string className = RegistryTool.GetStringValue(subkey3, "Class", classGuid.ToString("B"));

                                    // Appends the port name when the friendly name lacks it, so
                                    // "USB Serial Port" with COM4 becomes "USB Serial Port
                                    // (COM4)". An empty friendly name becomes " (COM4)", which
                                    // Info keeps because it is not empty.
                                    if (!friendlyName.Contains(portName))
                                    {
                                        friendlyName = string.Format("{0} ({1})", friendlyName, portName);
                                    }

                                    Info info = new Info(portName, friendlyName, className, classGuid, service);
                                    info.SetHardwareID(hardwareIDs);

                                    // An equal COM port name is the only link between the registry
                                    // entry and the FTDI device list.
                                    if (ftdiList.Contains(info.PortName))
                                    {
                                        info.SetFtdiUsbPortInfo(ftdiList[info.PortName]);
                                    }

                                    m_list.Add(info.PortName, info);
                                }

                                parameterKey.Close();
                            }

                            subkey3.Close();
                        }

                        subkey2.Close();
                    }

                    subkey1.Close();
                }

                enumKey.Close();
            }
            catch (Exception) { }
        }

        #region public members

        public int Count 
        { 
            get { return m_list.Count; }
        }

        public bool Contains(string portName)
        {
            return m_list.ContainsKey(portName);
        }

        /// <summary>
        /// Same range check and exception as the FTDI list: the position is taken in name-sorted
        /// order.
        /// </summary>
        public Info this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                    throw new IndexOutOfRangeException();
                return m_list.Values[index];
            }
        }

        /// <summary>
        /// Returns null for an unknown port name, while a null name throws ArgumentNullException
        /// from ContainsKey.
        /// </summary>
        public Info this[string portName]
        {
            get
            {
                if (!m_list.ContainsKey(portName))
                    return null;

                return m_list[portName];
            }
        }

        public void Refresh()
        {
            UpdateList();
        }

        #endregion
    }
}
