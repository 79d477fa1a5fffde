using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;

namespace LORRIRIA
{
	public static class EnumTool
	{
		public static string GetCategory(System.Enum value)
		{
			Type type = value.GetType();
			// value.ToString() yields "A, B" for combined flags, or a number for an undefined
			// value. Neither names a field, so the result is an empty string.
			FieldInfo fieldInfo = type.GetField(value.ToString());

			if(fieldInfo == null)
				return String.Empty;

			CategoryAttribute[] categories = fieldInfo.GetCustomAttributes(typeof(CategoryAttribute), false) as CategoryAttribute[];
			
			if(categories != null)
			{
				if(categories.Length > 0)
					return categories[0].Category;
			}
			
			return String.Empty;
		}

		public static string GetDescription(System.Enum value)
		{
			Type type = value.GetType();
			FieldInfo fieldInfo = type.GetField(value.ToString());
			DescriptionAttribute[] descriptions;

			if(fieldInfo != null)
			{
				descriptions = fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];
				
				if(descriptions != null)
				{
					if(descriptions.Length > 0)
						return descriptions[0].Description;
				}
			}

			// Without a DescriptionAttribute, this falls back to the member name, or to the
			// ToString text for combined or undefined values.
			return value.ToString();
		}

		public static ArrayList NameValueList(Type enumType)
		{
			// Each entry pairs a member's description with the member itself, in GetValues order.
			Array values = GetValues(enumType);
			ArrayList tempList = new ArrayList(values.Length);

			foreach(Enum value in values)
				tempList.Add(new NameValue(EnumTool.GetDescription(value), value));

			return tempList;
		}

		public static object[] NameValueArray(Type enumType)
		{
			Array values = GetValues(enumType);
			object[] arrayList = new object[values.Length];

			for(int index = 0;index < values.Length;index++)
			{
				Enum value = (Enum)values.GetValue(index);
				arrayList[index] = new NameValue(EnumTool.GetDescription(value), value);
			}

			return arrayList;
		}

		public static System.Array GetValues(Type enumType)
		{
			// Each public static field of an enum is a member. Every name therefore appears,
			// including names that share a value, in reflection field order rather than sorted by
			// value as Enum.GetValues does.
			FieldInfo[] fields = enumType.GetFields(BindingFlags.Static|BindingFlags.Public);
			object[] values = new object[fields.Length];

			for(int index = 0;index < fields.Length;index++)
			{
				values[index] = System.Enum.Parse(enumType, fields[index].Name, false);
			}

			return values;
		}

		
		public static object Convert(object from, Type toEnumType, System.Enum defaultValue)
		{
			return ToEnum(from, toEnumType, defaultValue);
		}


		/// <summary>
		/// Converts the string representation of an enum to its enum equivalent.
		/// This version allows case to differ.  If the conversion fails, the default value is returned.
		/// </summary>
		/// <param name="value">String value to convert</param>
		/// <param name="enumType">Type of enum desired</param>
		/// <param name="defaultValue">Value to return if the conversion fails.</param>
		/// <returns>Resulting enum, or the default value specified</returns>
		public static System.Enum Parse(Type enumType, object value, System.Enum defaultValue)
		{
			try
			{
				// IsDefined gates the parse. A string must match a member name exactly, including
				// case, and a number must be of the enum's underlying type. Otherwise IsDefined
				// throws and defaultValue is returned; a null value also yields defaultValue.
				if (Enum.IsDefined(enumType, value))
				{
					return (System.Enum)Enum.Parse(enumType, value.ToString(), true);
				}
			}
			catch
			{}
			return defaultValue;
		}


		/// <summary>
		/// Converts an arbitrary object to an enum.
		/// If the conversion fails, the default value is returned.
		/// </summary>
		/// <param name="value">String value to convert</param>
		/// <param name="enumType">Type of enum desired</param>
		/// <param name="defaultValue">Value to return if the conversion fails.</param>
		/// <returns>Resulting converted value</returns>
		public static object ToEnum(object value, System.Type enumType, System.Enum defaultValue)
		{
			try
			{
				// A null value throws here and yields defaultValue.
				Type valueType = value.GetType();

				// Primitives are first converted to the underlying type so IsDefined accepts them;
				// for example, a byte 2 becomes an int 2 for an int-backed enum. Values that
				// overflow that type yield defaultValue. Enum values are not primitive and take
				// the ToString path, so a member of another enum matches by name.
				if (valueType.IsPrimitive)
				{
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
				return defaultValue;
			}
			catch
			{
				return defaultValue;
			}
		}
	}
}
