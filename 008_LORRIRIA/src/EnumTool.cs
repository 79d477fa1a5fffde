using System;
using System.Collections;

namespace LORRIRIA
{
    /// <summary>
    /// Provides utility methods to assist with using the <see cref="Enum"/> class.
    /// </summary>
    public static class EnumTool
    {
        #region Public Methods

        /// <summary>
        /// Attempts to determine the category an item is in by it's <see cref="CategoryAttribute"/>.
        /// </summary>
        /// <param name="value">The <see cref="Enum"/> value to inspect.</param>
        /// <returns>Returns the category an item is in or empty string if unable to determine.</returns>
        public static string GetCategory(Enum value)
        {
            Type type = value.GetType();
            // A value with no matching member, such as a combined flag value or an undefined
            // number, finds no field and falls to the empty result.
            System.Reflection.FieldInfo fieldinfo = type.GetField(value.ToString());

            if (fieldinfo == null) return string.Empty;

            System.ComponentModel.CategoryAttribute[] attribs =
                (System.ComponentModel.CategoryAttribute[])
                fieldinfo.GetCustomAttributes(typeof(System.ComponentModel.CategoryAttribute), false);

            if (attribs != null)
            {
                if (attribs.Length > 0) return attribs[0].Category;
            }

            return string.Empty;
        }

        /// <summary>
        /// Attempts to determine the description of the item its <see cref="DescriptionAttribute"/>.
        /// </summary>
        /// <param name="value">The <see cref="Enum"/> value to inspect.</param>
        /// <returns>Returns the specified description or the string name of the item if unable to determine.</returns>
        public static string GetDescription(Enum value)
        {
            Type type = value.GetType();

            System.Reflection.FieldInfo fieldinfo = type.GetField(value.ToString());

            if (fieldinfo != null)
            {
                System.ComponentModel.DescriptionAttribute[] attribs =
                    (System.ComponentModel.DescriptionAttribute[])
                    fieldinfo.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);

                if (attribs != null)
                    if (attribs.Length > 0) return attribs[0].Description;
            }

            // When no description attribute exists, the member name is used, and for an undefined
            // value its number.
            return value.ToString();
        }

        /// <summary>
        /// Gets an <see cref="ArrayList"/>of name/value pairs for an enumerated type.
        /// </summary>
        /// <param name="enumType">The <see cref="Type"/> of enumeration descriptor to use.</param>
        /// <returns></returns>
        public static ArrayList NameValueList(Type enumType)
        {
            Array ary = GetValues(enumType);
            ArrayList list = new ArrayList(ary.Length);

            foreach (Enum val in ary)
            {
                list.Add(new NameValue(GetDescription(val), val));
            }

            return list;
        }

        /// <summary>
        /// Gets an array of name/value pairs for an enumerated type.
        /// </summary>
        /// <param name="enumType">The <see cref="Type"/> of enumeration descriptor to use.</param>
        /// <returns></returns>
        public static object[] NameValueArray(Type enumType)
        {
            Array ary = GetValues(enumType);
            object[] na = new object[ary.Length];

            for (int i = 0; i < ary.Length; i++)
            {
                Enum val = (Enum)ary.GetValue(i);
                na[i] = new NameValue(GetDescription(val), val);
            }

            return na;
        }

        /// <summary>
        /// Gets an <see cref="Array"/> of values for the specified <see cref="Enum"/> type.
        /// </summary>
        /// <param name="enumType">The <see cref="Type"/> of enumeration descriptor to use.</param>
        /// <returns></returns>
        public static Array GetValues(Type enumType)
        {
            // Only public static fields are taken. For an enum these are exactly its members,
            // listed in declaration order and not by value.
            System.Reflection.FieldInfo[] fieldinfo = enumType.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            object[] arr = new object[fieldinfo.Length];

            for (int i = 0; i < fieldinfo.Length; i++)
            {
                // Parsing by name means two members with the same value both yield that value, so
                // duplicates can appear in the result.
                arr[i] = Enum.Parse(enumType, fieldinfo[i].Name, false);
            }

            return arr;
        }

        /// <summary>
        /// Converts the specified value to an enumeration value of the specified type.
        /// </summary>
        /// <param name="from">Object to convert.</param>
        /// <param name="toEnumType">Enumeration type.</param>
        /// <param name="defaultValue">Default value if type cannot be converted.</param>
        /// <returns>Returns an enumeration value of the specified type.</returns>
        [Obsolete("This function has been replaced with ToEnum().", true)]
        public static object Convert(object from, Type toEnumType, Enum defaultValue)
        {
            return ToEnum(from, toEnumType, defaultValue);
        }

        /// <summary>
        /// Converts the specified object to a new enumeration value of the specified type.
        /// </summary>
        /// <param name="enumType">Enumeration type.</param>
        /// <param name="value">Object to convert.</param>
        /// <param name="defaultValue">Default value if type cannot be converted.</param>
        /// <returns></returns>
        public static Enum Parse(Type enumType, object value, Enum defaultValue)
        {
            try
            {
                // IsDefined throws when the value's type does not match the enum's. The catch
                // turns that into the default.
                if (Enum.IsDefined(enumType, value))
                {
                    // Parsing ignores case here, but IsDefined on a string is case-sensitive. A
                    // name in the wrong case is therefore rejected before it gets this far.
                    return (Enum)Enum.Parse(enumType, value.ToString(), true);
                }
            }
            catch { }

            return defaultValue;
        }

        /// <summary>
        /// Converts the specified object to a new enumeration value of the specified type.
        /// </summary>
        /// <param name="value">Object to convert.</param>
        /// <param name="enumType">Enumeration type.</param>
        /// <param name="defaultValue">Default value if type cannot be converted.</param>
        /// <returns></returns>
        public static object ToEnum(object value, Type enumType, Enum defaultValue)
        {
            try
            {
                // A null value throws here and is caught, so null yields the default.
                Type fromType = value.GetType();

                if (fromType.IsPrimitive)
                {
                    // A primitive is converted to the enum's underlying type because IsDefined
                    // needs a matching type. A value out of range for that type throws and returns
                    // the default.
                    value = System.Convert.ChangeType(value, Enum.GetUnderlyingType(enumType));
                }
                else
                {
                    value = value.ToString();
                }

                if (Enum.IsDefined(enumType, value))
                {
                    return Enum.Parse(enumType, value.ToString());
                }
                else
                {
                    return defaultValue;
                }
            }
            catch
            {
                return defaultValue;
            }
        }


        #endregion
    }
}
