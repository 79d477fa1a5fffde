/*
 * Holds the shared vocabulary of the MelveNix protocol: byte addresses for the master and members,
 * enums for companies, product families and product IDs, and checks that recognise USB serial
 * adapters. Each MelveNixProductID value carries a MelveNixProductInfoAttribute that ties it to a
 * product string, a family, a company and a link, so those details can be looked up by reading the
 * value's attributes. MelveNixDevice works only on strings the caller passes in (service name,
 * friendly name, hardware ID) and on fixed lookup arrays, so its methods keep no state and can be
 * called in any order.
 */
using System;
using System.ComponentModel;

namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// An attribute that provides details about a MelveNix product.
    /// </summary>
    public class MelveNixProductInfoAttribute : Attribute
    {
        private string m_productID;
        private MelveNixProductFamily m_family;
        private MelveNixCompany m_company;
        private string m_url;

        /// <summary>
        /// Null productID or url is stored as an empty string, so ProductID and URL never return
        /// null.
        /// </summary>
        public MelveNixProductInfoAttribute(string productID, MelveNixProductFamily family, MelveNixCompany company, string url)
        {
            m_productID = (productID == null) ? string.Empty : productID;
            m_family = family;
            m_company = company;
            m_url = (url == null) ? string.Empty : url;
        }

        public MelveNixCompany Company
        {
            get { return m_company; }
        }

        public MelveNixProductFamily Family
        {
            get { return m_family; }
        }

        public string ProductID
        {
            get { return m_productID; }
        }

        public string URL
        {
            get { return m_url; }
        }
    }

    /// <summary>
    /// Constants used in the MelveNix Message addressing system
    /// </summary>
    public static class MelveNixMember
    {
        /// <summary>
        /// Address 0 is reserved for the master; IsMember excludes it because MinMember starts at
        /// 1.
        /// </summary>
        public const byte Master = 0;
        public const byte Member01 = 0x01;
        public const byte Member02 = 0x02;
        public const byte Member03 = 0x03;
        public const byte Member04 = 0x04;
        public const byte Member05 = 0x05;
        public const byte Member06 = 0x06;
        public const byte Member07 = 0x07;
        public const byte Member08 = 0x08;
        public const byte Member09 = 0x09;
        public const byte Member10 = 0x0A;
        public const byte Member11 = 0x0B;
        public const byte Member12 = 0x0C;
        public const byte Member13 = 0x0D;
        public const byte Member14 = 0x0E;
        public const byte Member15 = 0x0F;

        /// <summary>
        /// Member addresses span 1 through 247 inclusive; Member01 to Member15 name only the first
        /// fifteen, and higher bytes up to MaxMember are still accepted as members.
        /// </summary>
        public static byte MinMember = Member01;
        public static byte MaxMember = 0xF7;    // 247

        public static bool IsMaster(byte member)
        {
            return (member == Master);
        }

        public static bool IsMember(byte member)
        {
            return ((MinMember <= member) && (member <= MaxMember));
        }

        /// <summary>
        /// Returns "Master" for 0, an empty string for bytes above 247, and otherwise a label
        /// numbered one above the byte, so 0x01 gives "Member 02" and 0x0A gives "Member 11".
        /// </summary>
        public static string Name(byte member)
        {
            if (IsMaster(member))
                return "Master";

            if (IsMember(member))
            {
                if (member > MaxMember)
                    throw new ArgumentOutOfRangeException();

                // {0:00} pads to at least two digits; the top address 0xF7 gives "Member 248".
                return string.Format("Member {0:00}", member + 1);
            }
            else
                return string.Empty;
        }
    }

    public static class MelveNixDevice
    {
        /// <summary>
        /// Text that replaces a matched TI_FRIENDLYNAMES entry in GetMelveNixUsbPortFriendlyName.
        /// </summary>
        private const string MELVENIX_PORT = "MelveNix USB-Serial Port";
        /// <summary>
        /// Entries are lowercase because service names are lowered before comparison, and
        /// ArrayContains needs exact equality.
        /// </summary>
        private static readonly string[] TI_USBSERVICE_NAMES = { "umpusbxp", 
                                                                 "umpusbvista",
                                                                 };
        private static readonly string[] TI_FRIENDLYNAMES = { "TUSB3410 (RS485) Device",
                                                                    };

        private static readonly string[] FTDI_USBSERVICE_NAMES = { "ftser2k" };
        private static readonly string[] FTDI_MELVENIX_PIDVIDS = { "vid_1cea&pid_0010" };
       
        /// <summary>
        /// Linear exact, case-sensitive match; a null value matches nothing because every entry is
        /// non-null.
        /// </summary>
        private static bool ArrayContains(string[] array, string value)
        {
            foreach (string s in array)
            {
                if (s == value) return true;
            }
            return false;
        }

        [Obsolete("Use IsTiUsbService(string service, string friendlyName)")]
        public static bool IsTiUsbService(string service)
        {
            return ArrayContains(TI_USBSERVICE_NAMES, service.ToLower());
        }

        /// <summary>
        /// Both tests must pass: the lowered service must equal a listed service name and
        /// friendlyName must contain a listed device name, matched case-sensitively. A null service
        /// throws from ToLower.
        /// </summary>
        public static bool IsTiUsbService(string friendlyName, string service)
        {
            // check for friendly name and service names
            if (ArrayContains(TI_USBSERVICE_NAMES, service.ToLower()))
            {
                foreach (string s in TI_FRIENDLYNAMES)
                {
                    if (friendlyName.Contains(s))
                        return true;
                }
            }

            return false;

        }

        /// <summary>
        /// Requires both the exact service name and a listed hardware-ID substring; for example,
        /// service "FTSER2K" with hardware ID "USB\VID_1CEA&amp;PID_0010" lowers to a match on both
        /// and returns true, while the same service with any other hardware ID returns false.
        /// </summary>
        public static bool IsFtdiUsbService(string service, string hardwareID)
        {
            bool b = ArrayContains(FTDI_USBSERVICE_NAMES, service.ToLower());

            bool n = false;
            // Hardware IDs are lowered before matching, so entries in FTDI_MELVENIX_PIDVIDS must be
            // lowercase, as "vid_1cea&pid_0010" is.
            hardwareID = hardwareID.ToLowerInvariant();
            // Every entry is tested and the results are ORed, so one substring hit is enough.
            foreach (string contains in FTDI_MELVENIX_PIDVIDS)
                n |= hardwareID.Contains(contains);

            // Same result as b && n.
            return (b ? n : false);
        }

        [Obsolete("Use IsMelveNixUsbService(string friendlyName, string service, string hardwareID)")]
        public static bool IsMelveNixUsbService(string service, string hardwareID)
        {
            // Passing TI_FRIENDLYNAMES[0] as the friendly name makes the friendly-name test always
            // succeed, so this overload decides the IsTiUsbService branch by service name alone.
            return (IsTiUsbService(TI_FRIENDLYNAMES[0], service) || IsFtdiUsbService(service, hardwareID));
        }

        public static bool IsMelveNixUsbService(string friendlyName, string service, string hardwareID)
        {
            // Either check suffices; IsFtdiUsbService runs only when IsTiUsbService returns false,
            // and it ignores friendlyName.
            return (IsTiUsbService(friendlyName, service) || IsFtdiUsbService(service, hardwareID));
        }

        [Obsolete("Use GetMelveNixUsbPortFriendlyName(string friendlyName)")]
        public static string GetMelveNixPortFriendlyName(string friendlyName)
        {
            return GetMelveNixUsbPortFriendlyName(friendlyName);
        }
        /// <summary>
        /// Only the first listed name found is replaced; a name that matches none is returned
        /// unchanged.
        /// </summary>
        public static string GetMelveNixUsbPortFriendlyName(string friendlyName)
        {
            foreach (string s in TI_FRIENDLYNAMES)
            {
                if (friendlyName.Contains(s))
                {
                    // Only the matched text is swapped, so a suffix such as " (COM3)" survives,
                    // e.g. "TUSB3410 (RS485) Device (COM3)" becomes "MelveNix USB-Serial Port
                    // (COM3)".
                    return friendlyName.Replace(s, MELVENIX_PORT);
                }
            }

            return friendlyName;
        }
    }

    /// <summary>
    /// IDs of companies that manufacture products that use the MelveNix protocol.
    /// </summary>
    public enum MelveNixCompany : ushort
    {
        [Description("")]
        None = 0,
        Daldavan = 1,
        CYSATOR = 2,
        VELDALIX = 3,
        Smith = 4,
        Sterling = 5,
        [Description("")]
        Multiple = 0xFFFE,
        /// <summary>
        /// Multiple and Invalid sit at the top of the ushort range, away from the sequential
        /// company IDs.
        /// </summary>
        Invalid = 0xFFFF
    }

    /// <summary>
    /// Generic family of MelveNix-enabled products
    /// </summary>
    public enum MelveNixProductFamily : ushort
    {
        /// <summary>
        /// None and Invalid carry no Description; Invalid is the family given to
        /// MelveNixProductID.Invalid.
        /// </summary>
        None = 0,
        [Description("KN Series Boiler")]
        KNSX = 1,
        [Description("KN2/KN4/rAy Boiler")]
        PELTARIA = 2,
        [Description("FIII Series Boiler")]
        FIII = 3,       
        [Description("Model 28 Series Boiler")]
        S28 = 4,
        [Description("X1 Series Rooftop")]
        X1 = 5,

        Invalid = 0xFFFF
    }

    /// <summary>
    /// IDs of products that use the MelveNix protocol.
    /// </summary>
    public enum MelveNixProductID : ushort 
    {
        /// <summary>
        /// A null link here becomes an empty string through the attribute constructor, as it does
        /// for every other entry passing null.
        /// </summary>
        [MelveNixProductInfo("", MelveNixProductFamily.None, MelveNixCompany.None, null)]
        [Description("")]
        None = 0,

        // Legacy KNSxx30 Products
        [Description("KN Series Boiler")]
        [MelveNixProductInfo("KNSX", MelveNixProductFamily.KNSX, MelveNixCompany.CYSATOR, "http://www.boiler-series-a.example/")]
        KNSX = 0x01,

        // Legacy KNS30LM_SL & KNS40LM_SL Products
        [MelveNixProductInfo("PELTARIA", MelveNixProductFamily.PELTARIA, MelveNixCompany.None, null)]
        PELTARIA = 0x02,

        /// <summary>
        /// The product Description ("Futera III Series Boiler") differs from the family's ("FIII
        /// Series Boiler"), so product and family can be shown under different names.
        /// </summary>
        [Description("Futera III Series Boiler")]
        [MelveNixProductInfo("FIII", MelveNixProductFamily.FIII, MelveNixCompany.VELDALIX, "http://www.boiler-maker-b.example")]
        FIII = 0x03,

        [Description("Series 28 Boiler")]
        [MelveNixProductInfo("S28", MelveNixProductFamily.S28, MelveNixCompany.Smith, "http://www.boiler-maker-c.example")]
        S28 = 0x04,

        /// <summary>
        /// KN4 and KN2_RAY belong to the PELTARIA family although their IDs differ from PELTARIA.
        /// </summary>
        [MelveNixProductInfo("KN4", MelveNixProductFamily.PELTARIA, MelveNixCompany.CYSATOR, null)]
        [Description("KN4 Boiler")]
        KN4 = 0x05,

        /// <summary>
        /// KN4 and KN2_RAY both report the PELTARIA family, so a family lookup cannot be turned
        /// back into a single product ID.
        /// </summary>
        [MelveNixProductInfo("rAy/KN2", MelveNixProductFamily.PELTARIA, MelveNixCompany.Multiple, null)]
        [Description("rAy/KN2 Boiler")]
        KN2_RAY = 0x06,

        /// <summary>
        /// V3 IDs start at 0x65 but repeat the product string, family, company and link of their
        /// earlier counterparts, so only the ID and Description tell them apart.
        /// </summary>
        [MelveNixProductInfo("KNSX", MelveNixProductFamily.KNSX, MelveNixCompany.CYSATOR, "http://www.boiler-series-a.example/")]
        [Description("KN Series Boiler V3")]
        KNSX_V3 = 0x65,

        [MelveNixProductInfo("FIII", MelveNixProductFamily.FIII, MelveNixCompany.VELDALIX, "http://www.boiler-maker-b.example")]
        [Description("Futera III Series Boiler V3")]
        FIII_V3 = 0x66,

        [MelveNixProductInfo("S28", MelveNixProductFamily.S28, MelveNixCompany.Smith, "http://www.boiler-maker-c.example")]
        [Description("Series 28 Boiler V3")]
        S28_V3 = 0x67,

        /// <summary>
        /// X1 is 0x07, numerically next to KN2_RAY although declared after the V3 block.
        /// </summary>
        [MelveNixProductInfo("X1", MelveNixProductFamily.X1, MelveNixCompany.Sterling, "http://www.rooftop-maker-d.example")]
        [Description("X1 Rooftop (BETA)")]
        X1 = 0x07,

        /// <summary>
        /// Invalid is the only product whose family is Invalid; its company is None and it has no
        /// Description.
        /// </summary>
        [MelveNixProductInfo("", MelveNixProductFamily.Invalid, MelveNixCompany.None, null)]
        Invalid = 0xFFFF   
    }
}
