using System;
using System.IO.Ports;
using System.Reflection;
namespace LORRIRIA.MelveNix
{
    public static class MelveNixTool
    {

        /// <summary>
        /// Reads the MelveNixProductInfoAttribute declared on the enum field of this product ID. An
        /// ID that names no enum field has no FieldInfo, so the lookup fails there.
        /// </summary>
        private static MelveNixProductInfoAttribute GetProductInfo(MelveNixProductID productID)
        {
            Type t = productID.GetType();
            FieldInfo i = t.GetField(productID.ToString());
            MelveNixProductInfoAttribute[] ra = i.GetCustomAttributes(typeof(MelveNixProductInfoAttribute), false) as MelveNixProductInfoAttribute[];
            // The array cast is non-null even when no attribute is declared, so an ID with no
            // attribute gives an empty array and null is returned.
            return (ra != null && ra.Length > 0) ? ra[0] : null;
        }


        /// <summary>
        /// A numeric code with no matching enum member gives None, not Invalid.
        /// </summary>
        public static MelveNixProductFamily GetProductFamily(ushort productFamily)
        {
            if (Enum.IsDefined(typeof(MelveNixProductFamily), productFamily))
            {
                return (MelveNixProductFamily)productFamily;
            }
            else
            {
                return MelveNixProductFamily.None;
            }
        }


        public static MelveNixProductFamily GetProductFamily(string productFamily)
        {
            // Slashes become underscores before parsing, because enum member names cannot contain
            // a slash.
            productFamily = productFamily.Replace('/', '_');
            // An unparseable name gives Invalid, unlike the numeric overload, which gives None.
            return (MelveNixProductFamily)EnumTool.Parse(
                typeof(MelveNixProductFamily), productFamily, MelveNixProductFamily.Invalid);
        }

        public static MelveNixProductFamily GetProductFamily(MelveNixProductID productID)
        {
            MelveNixProductInfoAttribute info = GetProductInfo(productID);
            return (info != null) ? info.Family : MelveNixProductFamily.Invalid;
        }


        public static string GetProductURL(MelveNixProductID productID)
        {
            MelveNixProductInfoAttribute info = GetProductInfo(productID);
            return (info != null) ? info.URL : string.Empty;
        }


        public static MelveNixProductID GetProductID(ushort productID)
        {
            if (Enum.IsDefined(typeof(MelveNixProductID), productID))
            {
                return (MelveNixProductID)productID;
            }
            else
            {
                return MelveNixProductID.None;
            }
        }

        /// <summary>
        /// Tries the enum member name first, then a case-insensitive match against each member's
        /// attribute ProductID. Invalid is returned only if neither matches.
        /// </summary>
        public static MelveNixProductID GetProductID(string productID)
        {
            MelveNixProductID id =
                (MelveNixProductID)EnumTool.Parse(typeof(MelveNixProductID), productID, MelveNixProductID.Invalid);
            if (id == MelveNixProductID.Invalid)
            {
                MelveNixProductInfoAttribute attr;
                bool found = false;
                foreach (object o in Enum.GetValues(typeof(MelveNixProductID)))
                {
                    id = (MelveNixProductID)o;
                    attr = GetProductInfo(id);
                    if (attr != null && string.Compare(productID, attr.ProductID, true) == 0)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    // The loop leaves id holding the last enum value tried, so it has to be
                    // reset here.
                    id = MelveNixProductID.Invalid;
                }
            }
            return id;
        }
    }
}
