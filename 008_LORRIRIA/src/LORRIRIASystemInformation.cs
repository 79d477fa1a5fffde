/*
 * Lists the machine's serial and modem ports and identifies the running Windows version. It walks
 * the registry device enumeration tree and keeps only entries whose port name the serial driver
 * also reports. The version comes from Environment.OSVersion. SerialPorts runs the whole scan on
 * every read: it classifies the OS through WindowsVersion, and only the 2000, XP and Vista
 * families (which include every later NT release) get a registry scan, while other versions get an
 * empty array. SerialPortExists is built on SerialPorts, so each call repeats the full scan, and
 * nothing is cached between calls.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace LORRIRIA
{
    /// <summary>
    /// Container class for system information methods.
    /// </summary>
    public static class LORRIRIASystemInformation
    {
        // Standard cctor.
        static LORRIRIASystemInformation()
        {
        }

        /// <summary>
        /// Returns a list of COM port names.
        /// </summary>
        /// <returns></returns>
        private static List<string> GetActiveComPorts()
        {
            // The names reported here act as a filter, so registry entries for devices that are
            // not currently present are dropped from the result.
            string[] names = SerialPort.GetPortNames();

            return new List<string>(names);
        }

        /// <summary>
        /// Gets information about system serial ports.
        /// </summary>
        /// <returns>Returns an array of SerialPortInfo elements.</returns>
        private static SerialPortInfo[] GetSerialPortInfo()
        {
            // This reads the WindowsVersion property, so the operating system is classified anew
            // on every call.
            switch (WindowsVersion)
            {
                case WindowsVersion.Windows2000:
                case WindowsVersion.WindowsXP:
                case WindowsVersion.WindowsXP64:
                case WindowsVersion.WindowsVista:
                case WindowsVersion.WindowsVista64:

                    return GetSerialPortInfoXP();

                default:

                    // Unknown, the 9x family and NT 3.51/4.0 fall through to here and yield an
                    // empty array rather than an error.
                    return new SerialPortInfo[0];
            }
        }

        /// <summary>
        /// Gets information on serial ports for WinNT and XP machines.
        /// </summary>
        /// <returns></returns>
        private static SerialPortInfo[] GetSerialPortInfoXP()
        {
            List<SerialPortInfo> list = new List<SerialPortInfo>(0);
            List<string> portlist = GetActiveComPorts();

            // Get a list of COM and MODEM devices.
            RegistryKey hklmEnum = Registry.LocalMachine.OpenSubKey("SYSTEM\\CURRENTCONTROLSET\\ENUM");

            // The scan descends three key levels below Enum, and only the innermost keys are
            // checked for Class, ClassGUID and Device Parameters values.
            foreach (string name in hklmEnum.GetSubKeyNames())
            {
                RegistryKey hklmEnumSubKey = hklmEnum.OpenSubKey(name);

                foreach (string deviceName in hklmEnumSubKey.GetSubKeyNames())
                {
                    RegistryKey deviceKey = hklmEnumSubKey.OpenSubKey(deviceName);

                    foreach (string subKeyName in deviceKey.GetSubKeyNames())
                    {
                        RegistryKey key = deviceKey.OpenSubKey(subKeyName);
                        Guid classGuid = Guid.Empty;

                        string deviceClassName = RegistryTool.GetStringValue(key, "Class", "").ToLower();
                        // Guid.Empty is the fallback, so a missing or unparsable ClassGUID can
                        // never match the port or modem class compared below.
                        classGuid = StringConvert.ToGuid(RegistryTool.GetStringValue(key, "ClassGUID", ""), Guid.Empty);

                        if (classGuid == RegistryGuids.PortsClass || classGuid == RegistryGuids.ModemClass)
                        {
                            RegistryKey deviceParamKey = key.OpenSubKey("Device Parameters");
                            if (deviceParamKey != null)
                            {
                                // A null default lets the emptiness check below reject keys that
                                // have no PortName value as well as those with an empty one.
                                string deviceRegPortName = RegistryTool.GetStringValue(deviceParamKey, "PortName", null);

                                if (!String.IsNullOrEmpty(deviceRegPortName))
                                {
                                    // List.Contains compares strings exactly, so the registry name
                                    // must match the driver-reported name with the same case.
                                    if (portlist.Contains(deviceRegPortName))
                                    {
                                        string deviceDesc = RegistryTool.GetStringValue(key, "FriendlyName", deviceRegPortName);
                                        string deviceService = RegistryTool.GetStringValue(key, "Service", "");
                                        string deviceHardwareId = RegistryTool.GetStringValue(key, "HardwareID", "");

                                        // Example: FriendlyName "USB Serial Device" with PortName
                                        // "COM3" becomes "USB Serial Device (COM3)". A
                                        // FriendlyName that already contains "COM3" is kept
                                        // unchanged, and a key without FriendlyName gives just
                                        // "COM3" because the port name is the fallback.
                                        if (deviceDesc.IndexOf(deviceRegPortName) < 0)
                                            deviceDesc = string.Format("{0} ({1})", deviceDesc, deviceRegPortName);

                                        list.Add(new SerialPortInfo(classGuid, deviceRegPortName, deviceDesc, deviceService, deviceHardwareId));
                                    }
                                }
                            }
                        }

                        // Keys opened in the loops are closed innermost first once their values
                        // have been read.
                        key.Close();
                    }

                    deviceKey.Close();
                }

                hklmEnumSubKey.Close();
            }

            return list.ToArray();
        }

        /// <summary>
        /// Gets the current operating system being used.
        /// </summary>
        /// <returns></returns>
        private static WindowsVersion GetWindowsVersion()
        {
            // Platform selects the 9x or NT branch, then the major and minor version numbers
            // select the release.
            OperatingSystem os = Environment.OSVersion;
            WindowsVersion winver = WindowsVersion.Unknown;

            switch (os.Platform)
            {
                case PlatformID.Win32Windows:
                    if (os.Version.Major == 4)
                    {
                        switch (os.Version.Minor)
                        {
                            case 0:
                                winver = WindowsVersion.Windows95;
                                break;
                            case 10:
                                if (os.Version.Revision.ToString() == "2222A")
                                    winver = WindowsVersion.Windows98SE;
                                else
                                    winver = WindowsVersion.Windows98;
                                break;
                            case 90:
                                winver = WindowsVersion.WindowsMe;
                                break;
                        }
                    }
                    break;

                case PlatformID.Win32NT:

                    switch (os.Version.Major)
                    {
                        case 3:
                            winver = WindowsVersion.WindowsNT351;
                            break;

                        case 4:
                            winver = WindowsVersion.WindowsNT40;
                            break;

                        case 5:
                            switch (os.Version.Minor)
                            {
                                case 0:
                                    winver = WindowsVersion.Windows2000;
                                    break;

                                case 1:
                                    // IntPtr.Size is 8 only in a 64-bit process, so a 32-bit
                                    // process on a 64-bit system still gets the plain WindowsXP
                                    // value; the same holds for the Vista values below.
                                    winver = ((IntPtr.Size == 8) ? WindowsVersion.WindowsXP64 : WindowsVersion.WindowsXP);
                                    break;
                            }
                            break;

                        case 6:
                            // NT 6.0 and every later version, including major versions above 6,
                            // map to the Vista values, so GetSerialPortInfo scans on them too.
                            switch (os.Version.Minor)
                            {
                                default:
                                    winver = ((IntPtr.Size == 8) ? WindowsVersion.WindowsVista64 : WindowsVersion.WindowsVista);
                                    break;
                            }
                            break;

                        default:
                            if (os.Version.Major > 6)
                                winver = ((IntPtr.Size == 8) ? WindowsVersion.WindowsVista64 : WindowsVersion.WindowsVista);
                            break;
                    }
                    break;
            }

            // Unknown is returned for NT 5.x with a minor version other than 0 or 1, for unmatched
            // 9x versions, and for any platform other than Win32Windows or Win32NT.
            return winver;
        }

        /// <summary>
        /// Determines if a serial port with the specified port name exists.
        /// </summary>
        /// <param name="portName">Name of the port.</param>
        /// <returns>Returns true if the specified port name exists.</returns>
        public static bool SerialPortExists(string portName)
        {
            // Both sides are upper-cased before comparing, so "com3" matches a port listed as
            // "COM3".
            portName = portName.ToUpper();

            foreach (SerialPortInfo s in SerialPorts)
            {
                if (portName == s.PortName.ToUpper())
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Gets information about system serial ports.
        /// </summary>
        public static SerialPortInfo[] SerialPorts
        {
            // Each read repeats the version check and the registry scan, so callers needing the
            // list more than once should keep the returned array.
            get { return GetSerialPortInfo(); }
        }

        /// <summary>
        /// Gets the version of Windows currently in use.
        /// </summary>
        public static WindowsVersion WindowsVersion
        {
            get { return GetWindowsVersion(); }
        }
    }
}
