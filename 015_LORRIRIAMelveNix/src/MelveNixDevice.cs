using System;

namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// Matches USB serial adapters by driver service name, friendly name and hardware ID so their
    /// COM ports can be recognised and renamed.
    /// </summary>
    public static class MelveNixDevice
    {
        private const string MELVENIX_PORT = "MelveNix USB-Serial Port";

        /// <summary>
        /// Compared against the lowercased service name, so entries here must stay lower case.
        /// </summary>
        private static readonly string[] TI_USBSERVICE_NAMES = { "umpusbxp", "umpusbvista" };
        private static readonly string[] TI_FRIENDLYNAMES = { "TUSB3410 (RS485) Device" };
        private static readonly string[] FTDI_USBSERVICE_NAMES = { "ftser2k" };
        /// <summary>
        /// Matched as a substring of the lowercased hardware ID list, so entries must be lower
        /// case.
        /// </summary>
        private static readonly string[] FTDI_MELVENIX_PIDVIDS = { "vid_1cea&pid_0010" };


        /// <summary>
        /// Exact, case-sensitive comparison; callers lowercase the value first.
        /// </summary>
        private static bool ArrayContains(string[] array, string value)
        {
            foreach (string test in array)
            {
                if (test == value) return true;
            }
            return false;
        }

        /// <summary>
        /// Determines if the device service name corresponds to a MelveNix USBSerial device service. 
        /// </summary>
        /// <param name="service">Device service name (lower case)</param>
        /// <returns>True if the service is a MelveNix USB service.</returns>
        [Obsolete("Use IsTiUsbService(string service, string friendlyName)")]
        public static bool IsTiUsbService(string service)
        {
            // Matches on the service name alone, so any device using these drivers counts,
            // whatever its friendly name.
            return MelveNixDevice.ArrayContains(TI_USBSERVICE_NAMES, service.ToLower());
        }   
        
        /// <summary>
        /// Determines if the device service name corresponds to a MelveNix USBSerial device service. 
        /// </summary>
        /// <param name="friendlyName">The friendly name of the device (i.e. does it contain the description given for a MelveNix).</param>
        /// <param name="service">Device service name (lower case)</param>
        /// <returns>True if the service is a MelveNix USB service.</returns>
        public static bool IsTiUsbService(string friendlyName, string service)
        {
            // Both the driver service and a known friendly-name fragment must match; the
            // friendly-name test is case-sensitive.
            if (MelveNixDevice.ArrayContains(TI_USBSERVICE_NAMES, service.ToLower()))
            {
                foreach (string test in TI_FRIENDLYNAMES)
                {
                    if (friendlyName.Contains(test)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True only when the service is a known FTDI driver and the hardware ID contains one of
        /// the listed VID/PID pairs.
        /// </summary>
        public static bool IsFtdiUsbService(string service, string hardwareID)
        {
            bool oService = MelveNixDevice.ArrayContains(FTDI_USBSERVICE_NAMES, service.ToLower());
            bool oHardware = false;
            hardwareID = hardwareID.ToLowerInvariant();
            // The hardware ID may hold several IDs in one string, so a substring test is used
            // rather than equality.
            foreach (string pidvid in FTDI_MELVENIX_PIDVIDS) oHardware |= hardwareID.Contains(pidvid);

            return oService ? oHardware : false;
        }

        [Obsolete("Use IsMelveNixUsbService(string friendlyName, string service, string hardwareID)")]
        public static bool IsMelveNixUsbService(string service, string hardwareID)
        {
            // Passes a known friendly name so the TI test reduces to the service-name check, as
            // the older overload did.
            return IsTiUsbService(TI_FRIENDLYNAMES[0], service) || IsFtdiUsbService(service, hardwareID);
        }
                  
        /// <summary>
        /// Determines if the device service name corresponds to a MelveNix USBSerial device service. 
        /// </summary>
        /// <param name="friendlyName">The friendly name of the device (i.e. does it contain the description given for a MelveNix).</param>
        /// <param name="service">Device service name</param>
        /// <param name="hardwareID">Hardware ID list for the device.</param>
        /// <returns>True if the service is a MelveNix USB service.</returns>
        public static bool IsMelveNixUsbService(string friendlyName, string service, string hardwareID)
        {
            return IsTiUsbService(friendlyName, service) || IsFtdiUsbService(service, hardwareID);
        }

        [Obsolete("Use GetMelveNixUsbPortFriendlyName(string friendlyName)")]
        public static string GetMelveNixPortFriendlyName(string friendlyName)
        {
            return GetMelveNixUsbPortFriendlyName(friendlyName);
        }

        /// <summary>
        /// Converts an existing COM port friendly name to one that better describes MelveNix.
        /// </summary>
        /// <param name="friendlyName">The current friendly name of the device.</param>
        /// <returns>A new friendly name that better describes the MelveNix COM port.</returns>
        public static string GetMelveNixUsbPortFriendlyName(string friendlyName)
        {
            // Only the first matching fragment is replaced; a name matching none is returned
            // unchanged.
            foreach (string test in TI_FRIENDLYNAMES)
            {
                if (friendlyName.Contains(test))
                {
                    // Keeps the rest of the name, such as a COM port suffix, and swaps only the
                    // matched part.
                    return friendlyName.Replace(test, MELVENIX_PORT);
                }
            }
            return friendlyName;
        }
    }
}
