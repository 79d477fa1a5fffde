/*
 * Classifies a USB serial device from its driver service name and hardware ID, and rewrites its
 * port's display name. TI driver services match on the service name alone, while FTDI ones also
 * need a listed vendor/product pair in the hardware ID; IsMelveNixUsbService accepts either.
 */
using System;

namespace LORRIRIA.MelveNix
{
    /// <remarks>
    /// The <see cref="MelveNixDevice"/> class provides static methods to
    /// recognize USB ports associated with MelveNix.
    /// </remarks>
    public static class MelveNixDevice
    {
        #region Constants...

        private const String MELVENIX_PORT = "MelveNix USB-Serial Port";

        private static readonly String[] TI_USBSERVICE_NAMES = new String[] { "umpusbxp", "umpusbvista" };
        private static readonly String[] TI_FRIENDLYNAMES = new String[] { "TUSB3410 Device" };

        private static readonly String[] FTDI_USBSERVICE_NAMES = new String[] { "ftser2k" };
        private static readonly String[] FTDI_MELVENIX_PIDVIDS = new String[] { "vid_1cea&pid_0010" };

        #endregion

        #region Private methods...
	
	    /// <summary>
	    /// Exact, case-sensitive comparison, so callers lowercase the value first to match the
	    /// lowercase tables.
	    /// </summary>
	    private static Boolean ArrayContains(String[] array, String value)
	    {
            foreach (String element in array) if (element == value) return true;
            return false;
	    }

        #endregion

        #region Public methods...
	
	    public static Boolean IsTiUsbService(String service)
	    {
		    return ArrayContains(TI_USBSERVICE_NAMES, service.ToLower());
	    }
		
	    public static Boolean IsFtdiUsbService(String service, String hardwareID)
	    {
		    Boolean isFtdiDriver = ArrayContains(FTDI_USBSERVICE_NAMES, service.ToLower());
    		
		    Boolean isMelveNixDevice = false;
    		
		    // Substring test, so an ID such as "USB\VID_1CEA&PID_0010" matches once lowercased.
		    hardwareID = hardwareID.ToLowerInvariant();
		    foreach ( String pidVid in FTDI_MELVENIX_PIDVIDS )
			    isMelveNixDevice |= hardwareID.Contains(pidVid);
    		
		    // Both the driver and the hardware ID must match.
		    return isFtdiDriver && isMelveNixDevice;
	    }

        /// <summary>
        /// Static method to determine if the specified device is a MelveNix USB device.
        /// </summary>
        public static Boolean IsMelveNixUsbService(String service, String hardwareID)
        {
            return IsTiUsbService(service) || IsFtdiUsbService(service, hardwareID);
        }

        public static String GetMelveNixPortFriendlyName(String friendlyName)
        {
            foreach (String name in TI_FRIENDLYNAMES)
            {
                // E.g. "TUSB3410 Device (COM3)" becomes "MelveNix USB-Serial Port (COM3)"; the
                // first listed name found wins and later ones are not tried.
                if (friendlyName.Contains(name))
                { return friendlyName.Replace(name, MELVENIX_PORT); }
            }
            // Names containing none of the listed TI names come back unchanged.
            return friendlyName;
        }
    
        #endregion
    }
}
