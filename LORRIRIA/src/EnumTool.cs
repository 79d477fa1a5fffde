using System;
using System.ComponentModel;
using System.Collections;
using System.Reflection;

namespace LORRIRIA
{
	/// <summary>
	/// Utility class to help with Enum type operations.
	/// </summary>
    public static class EnumTool
    {
		#region helpers

        /// <summary>
        /// Returns the Category attribute text of an enum member, or the empty string when the
        /// member has none.
        /// </summary>
        public static string GetCategory(System.Enum value)
        {
            Type enumType = value.GetType();
            // ToString gives a field name only for a single defined member. Combined flags such as
            // "A, B" or undefined numbers such as "5" find no field and fall through to the empty
            // string.
            FieldInfo fieldInfo = enumType.GetField(value.ToString());
            if (fieldInfo != null)
            {
                CategoryAttribute[] attributes = fieldInfo.GetCustomAttributes(typeof(CategoryAttribute), false) as CategoryAttribute[];
                if (attributes != null)
                {
                    if (attributes.Length > 0)
                        return attributes[0].Category;
                }
            }
            return string.Empty;

        }
		/// <summary>
		/// Returns the description of the supplied enum value.
		/// If the supplied value is not an enum defined member, or has no
		/// description, the value's ToString is returned.
		/// </summary>
		/// <param name="value">The enum value.</param>
        public static string GetDescription( this System.Enum value )
        {
            Type enumType = value.GetType();
            // Gets the Description attriute for a particular value of an enum, if it exists.
            FieldInfo fieldInfo = enumType.GetField( value.ToString() );
            // Combined flags and undefined numbers have no matching field, so their ToString text,
            // such as "A, B" or "5", is returned.
            if( fieldInfo != null )
            {
                DescriptionAttribute[] attributes = fieldInfo.GetCustomAttributes( typeof( DescriptionAttribute ), false ) as DescriptionAttribute[];
                if( attributes != null )
                {
                    if( attributes.Length > 0 )
                        return attributes[0].Description;
                }
            }
            return value.ToString(); //not found! Return the value's ToString
        }

		/// <summary>
		/// Returns an ArrayList of NameValues (Enum Description, Enum) 
		/// for the supplied System.Enum type.
		/// <para><remarks>
		/// The name value pairs do not include the value zero if it is omitted by the defined enum.
		/// </remarks></para>
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// Thrown if you attempt to convert a null Enum type.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// Thrown if supplied type is not Enum.
		/// </exception>
		/// <param name="enumType">The type of Enum from which to get name value pairs.</param>
		/// <returns>An ArrayList of NameValuePairs from the supplied System.Enum type.</returns>
        public static ArrayList NameValueList( System.Type enumType )
        {
            // Each entry pairs the description text with the boxed enum value.
            Array arr = EnumTool.GetValues(enumType);
            ArrayList ret = new ArrayList(arr.Length);
            foreach( Enum value in arr )
            {
                ret.Add( new NameValue( GetDescription( value ), value ) );
            }
            return ret;
        }

		/// <summary>
		/// Returns an object array of NameValues (Enum Description, Enum) 
		/// for the supplied System.Enum type.
		/// <para><remarks>
		/// The name value pairs do not include the value zero if it is omitted by the defined enum.
		/// </remarks></para>
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// Thrown if you attempt to convert a null Enum type.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// Thrown if supplied type is not Enum.
		/// </exception>
		/// <param name="enumType">The type of Enum from which to get name value pairs.</param>
		/// <returns>An object array of NameValuePairs from the supplied System.Enum type.</returns>
		public static object[] NameValueArray( System.Type enumType )
		{
			Array arr = EnumTool.GetValues(enumType);
			object[] array = new object[arr.Length];
			for( int i=0; i<arr.Length; ++i ) {
				Enum value = (Enum)arr.GetValue(i);
				array[i] = new NameValue( GetDescription( value ), value );
			}
			return array;
		}

		/// <summary>
		/// Gets the enumeration member data defined by the supplied enumerated type.
		/// <para><remarks>
		/// The value array does not include the value zero if it is omitted by the defined enum.
		/// </remarks></para>
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// Thrown if you attempt to convert a null Enum type.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// Thrown if supplied type is not Enum.
		/// </exception>
		/// <param name="enumType">The type of Enum from which to get value data.</param>
		/// <returns>An array of value data from the supplied System.Enum type.</returns>
		public static Array GetValues( System.Type enumType )
		{
			// An enum's members are its public static fields, and the Static flag leaves out the
			// instance field that holds the value. Members that share a value each yield their own
			// entry. A non-enum type that has public static fields makes Enum.Parse throw
			// ArgumentException.
			FieldInfo[] fields = enumType.GetFields( BindingFlags.Static | BindingFlags.Public );
			object[] values = new object[fields.Length];
			for( int i=0; i < fields.Length; ++i ) {
				values[i] = Enum.Parse( enumType, fields[i].Name, false );
			}
			return values;
		}

		/// <summary>
		/// Converts the supplied object to the supplied enum type.
		/// <para><remarks>
		/// If there is a problem converting using ToEnum then the value of
		/// the defaultValue is returned. The defaultValue type must be a type of System.Enum
		/// and also be compatible with the supplied type.
		/// </remarks></para>
		/// </summary>
		/// <param name="from">The value to be converted.</param>
		/// <param name="toEnumType">The type to which the object should be converted.</param>
		/// <param name="defaultValue">The default value to return if there is a problem.</param>
		/// <returns>An object of type toEnumType containing an equivalent value of the supplied from value.</returns>
		public static object Convert( object from, System.Type toEnumType, System.Enum defaultValue )
		{
			// Forwards to ToEnum, so the same rules apply.
			return ToEnum( from, toEnumType, defaultValue );
		}

		/// <summary>
		/// Converts the supplied object to the supplied enum type.
		/// <para><remarks>
		/// If the supplied value is not defined by the enum type, or there is a problem
		/// converting it, then the value of the defaultValue is returned.
		/// </remarks></para>
		/// </summary>
		/// <param name="enumType">The type to which the object should be converted.</param>
		/// <param name="value">The enum member name to be converted.</param>
		/// <param name="defaultValue">The default value to return if there is a problem.</param>
		/// <returns>An enum of type enumType containing an equivalent value of the supplied value.</returns>
		public static System.Enum Parse( System.Type enumType, object value, System.Enum defaultValue )
		{
			try
			{
				// IsDefined is case-sensitive for names, so "red" fails here even though Parse
				// would ignore case. A number whose type differs from the enum's underlying type
				// throws and gives defaultValue. Combined flag values are not defined, so they
				// also give defaultValue.
				if( Enum.IsDefined( enumType, value ) ) {
					return (System.Enum)Enum.Parse( enumType, value.ToString(), true );
				}
			}
			catch
			{ }

			return defaultValue;
		}

		/// <summary>
		/// This method provides improved conversion to an enum type.
		/// <para><remarks>
		/// This method first determines if the supplied value is a member of the supplied
		/// enum type before performing a conversion. If the value is not a member of the
		/// supplied type then the default value is used.
		/// </remarks></para>
		/// </summary>
		/// <param name="value">The value to be converted.</param>
		/// <param name="enumType">The type to which the object should be converted.</param>
		/// <param name="defaultValue">The default value to use if the supplied value cannot be converted.</param>
		/// <returns>An object of type enumType containing an equivalent value of the supplied value.</returns>
		public static object ToEnum( object value, System.Type enumType, System.Enum defaultValue )
		{
			try
			{
				// A null value throws here and gives defaultValue.
				Type fromType = value.GetType();
				if( fromType.IsPrimitive )
                {
                    // Numbers are converted to the underlying type first because IsDefined throws
                    // on a type mismatch. For a byte-based enum, int 1 becomes byte 1, and 300
                    // overflows to defaultValue.
                    value = System.Convert.ChangeType( value, Enum.GetUnderlyingType(enumType) );
                }
				else
                {
                    // An enum value is not primitive, so it is matched by member name, and a
                    // member of another enum with the same name converts.
                    value = value.ToString();
                }
				
                if( Enum.IsDefined( enumType, value ) ) 
                {
					// Parse is case-sensitive here, matching the IsDefined check above.
					return Enum.Parse( enumType, value.ToString() );
				}
					
				return defaultValue;
			}
			catch
			{
				return defaultValue;
			}
		}
		#endregion
	}
}
