using System;
using System.Globalization;
using System.Threading;
 
namespace LORRIRIA
{
	/// <summary>
	/// StringConvert contains functions for converting string numbers to other types.
	/// These verbs are useful if you just want to do a straughtforward conversion without having to
	/// handle exceptions.  If, however, you want to deal with exceptions yourself, use the
	/// Convert class.
	/// </summary>
	public static class StringConvert
	{
		/// <summary>
		/// Splits a string at possible split points based on a character.
		/// Each split string might or might not have actual content.
		/// </summary>
		/// <param name="value">string to search for split points</param>
		/// <param name="split">char to split on</param>
		/// <returns>array of strings split from one string</returns>
		public static string[] ToArray(string value, char split)
		{
			// Empty segments are kept, so "a,,b" gives three strings with an empty one in the
			// middle. A null value throws, and nothing here catches it.
			return value.Split(split);
		}
		
		/// <summary>
		/// Converts text to text that starts with a capital letter for every word.
		/// </summary>
		/// <param name="value">Text to evaluate</param>
		/// <returns>Text in Title Case</returns>
		public static string ToTitleCase(string value)
		{
			CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
			TextInfo textInfo = cultureInfo.TextInfo;
			// Lowering first matters because TextInfo.ToTitleCase leaves words that are all
			// uppercase as they are. With it, "HELLO WORLD" becomes "Hello World". Casing follows
			// the current thread culture.
			return textInfo.ToTitleCase(value.ToLower());
		}

		/// <summary>
		/// Converts the string representation of an boolean to its boolean equivalent.  Forgiving parsing.
		/// If the conversion fails, the default value is returned.  This function does not throw any
		/// exceptions.
		/// </summary>
		/// <param name="value">String value to convert.  This can be true, false, or a case insensitive version.</param>
		/// <param name="defaultValue">Default to return if the conversion fails.</param>
		/// <returns>Converted boolean value</returns>
		public static bool ToBool(string value, bool defaultValue)
		{
			bool returnValue = defaultValue;

			// TryParse sets its out value to false on failure, so defaultValue has to be restored
			// here. The initial assignment alone is not enough.
			if (!Boolean.TryParse(value, out returnValue))
			{
				returnValue = defaultValue;
			}

			return returnValue;
		}

		/// <summary>
		/// Converts the string representation of a byte in base 10 to its byte equivalent.
		/// If the conversion fails, the default value is returned.
		/// </summary>
		/// <param name="value">String value to convert</param>
		/// <param name="defaultValue">Default to return if the conversion fails.</param>
		/// <returns>Converted byte value</returns>
		public static byte ToByte(string value, byte defaultValue)
		{
			return ToByte(value, defaultValue, 10);
		}
		
		/// <summary>
		/// Converts the string representation of a byte in the specified base to its byte equivalent.
		/// If the conversion fails, the default value is returned.
		/// </summary>
		/// <param name="value">String value to convert</param>
		/// <param name="defaultValue">Default to return if the conversion fails.</param>
		/// <param name="fromBase">Base of the supplied string value.</param>
		/// <returns>Converted byte value</returns>
		public static byte ToByte(string value, byte defaultValue, int fromBase)
		{
			try
			{
				// Bases other than 2, 8, 10 and 16 throw and yield defaultValue. For example, "FF"
				// in base 16 gives 255, while "256" in base 10 overflows and gives defaultValue.
				return Convert.ToByte(value, fromBase);
			}
			catch
			{
				return defaultValue;
			}
		}
		
		/// <summary>
		/// Converts the string representation of an enum to its enum equivalent.
		/// This version allows case to differ.  If the conversion fails, the default value is returned.
		/// If successful the returned value should probably be cast into the specific type.
		/// </summary>
		/// <param name="value">String value to convert</param>
		/// <param name="enumType">Type of enum desired</param>
		/// <param name="defaultValue">Value to return if the conversion fails.</param>
		/// <returns>Resulting converted value</returns>
		public static object ToEnum(string value, System.Type enumType, object defaultValue)
		{
			try
			{
				// Numeric text such as "7" parses even when no member has that value. A null value
				// or a non-enum type yields defaultValue.
				return Enum.Parse(enumType, value, true);
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Converts the string representation of a GUID to its GUID equivalent.
		/// If the conversion fails, the default value is returned.
		/// </summary>
		/// <param name="value">String value to convert</param>
		/// <param name="defaultValue">Value to return if the conversion fails.</param>
		/// <returns>Converted GUID value</returns>
		public static Guid ToGuid(string value, Guid defaultValue)
		{
			try
			{
				// A null or malformed string yields defaultValue.
				return new Guid(value);
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Converts the string representation of an double to its double equivalent.
		/// If the conversion fails, the default value is returned.
		/// </summary>
		/// <param name="value">String value to convert</param>
		/// <param name="defaultValue">Default to return if the conversion fails</param>
		/// <returns>Converted double value</returns>
		public static double ToDouble(string value, double defaultValue)
		{
			// TryParse leaves result at 0 on failure, hence the reassignment. Parsing follows the
			// current thread culture.
			bool retVal = double.TryParse(value, out double result);
			if (!retVal)
			{
				result = defaultValue;
			}
			return result;
		}

		/// <summary>
		/// Converts the string representation of an single to its single equivalent.
		/// If the conversion fails, the default value is returned.
		/// </summary>
		/// <param name="value">String value to convert</param>
		/// <param name="defaultValue">Default to return if the conversion fails.</param>
		/// <returns>Converted float value</returns>
		public static float ToFloat(string value, float defaultValue)
		{
			bool retVal = float.TryParse(value, out float result);
			if (!retVal)
			{
				result = defaultValue;
			}
			return result;
		}

		/// <summary>
		/// Converts the string representation of an integer in base 10 to its integer equivalent.
		/// If the conversion fails, the default value is returned.
		/// </summary>
		/// <param name="value">String value to convert</param>
		/// <param name="defaultValue">Default to return if the conversion fails.</param>
		/// <returns>Converted int value</returns>
		public static int ToInt(string value, int defaultValue)
		{
			return ToInt(value, defaultValue, 10);
		}

		/// <summary>
		/// Converts the string representation of an integer in the specified base to its integer equivalent.
		/// If the conversion fails, the default value is returned.
		/// </summary>
		/// <param name="value">String value to convert</param>
		/// <param name="defaultValue">Default to return if the conversion fails.</param>
		/// <param name="fromBase">Base of the supplied string value.</param>
		/// <returns>Converted int value</returns>
		public static int ToInt(string value, int defaultValue, int fromBase)
		{
			try
			{
				// Base 16 reads two's complement, so "FFFFFFFF" gives -1.
				return Convert.ToInt32(value, fromBase);
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Attempts to convert an arbitrary object to its string representation.
		/// If the conversion fails, the default value is returned.
		/// </summary>
		/// <param name="value">Object to convert</param>
		/// <param name="defaultValue">Default to return if the conversion fails.</param>
		/// <returns>String value</returns>
		public static string ToString(object value, string defaultValue)
		{
			try
			{
				// Convert.ToString returns an empty string for null, not defaultValue.
				// defaultValue is used only if the object's own ToString throws.
				return Convert.ToString(value);
			}
			catch
			{
				return defaultValue;
			}
		}
	}
}
