using System;
using System.Threading;
using System.Globalization;

namespace LORRIRIA
{
	/// <summary>
	/// Utility class to help with simple string conversions.
	/// </summary>
	public static class StringConvert
	{
		/// <summary>
		/// Splits and returns the substrings separated by the supplied character.
		/// </summary>
		/// <param name="value">The string to be split.</param>
		/// <param name="split">The character on which to split.</param>
		public static string[] ToArray( string value, char split )
		{
			// Empty entries are kept: "a,,b" gives three items with an empty middle one. An empty
			// string gives one empty item, and a null value throws.
			return value.Split( new char[]{ split } );
		}

		/// <summary>
		/// Converts the supplied string to TitleCase, meaning that the first
		/// character of every work is upper case and all other characters are
		/// lower case.
		/// </summary>
		/// <param name="value">The string to convert.</param>
		public static string ToTitleCase( string value )
		{
			CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
			TextInfo textInfo = cultureInfo.TextInfo;
			// Lowercasing first matters because ToTitleCase leaves all-capital words unchanged, so
			// "HELLO WORLD" becomes "Hello World" only after it. Casing follows the current thread
			// culture.
			return textInfo.ToTitleCase( value.ToLower() );
		}

		/// <summary>
		/// Converts a string to a boolean value.
		/// </summary>
		/// <param name="value">The string to be converted.</param>
		/// <param name="defaultValue">The default value to return if conversion fails.</param>
		public static bool ToBool( string value, bool defaultValue )
		{
			bool convertedValue = defaultValue;
			// TryParse sets the out value to false on failure, so defaultValue must be restored
			// afterwards.
			if( !Boolean.TryParse( value, out convertedValue ) )
			{
				convertedValue = defaultValue;
			}
			return convertedValue;
		}

		/// <summary>
		/// Converts a decimal string to a byte value.
		/// </summary>
		/// <param name="value">The string to be converted.</param>
		/// <param name="defaultValue">The default value to return if conversion fails.</param>
		public static byte ToByte( string value, byte defaultValue )
		{
			return ToByte( value, defaultValue, 10 );
		}

		/// <summary>
		/// Converts a string to a byte value.
		/// </summary>
		/// <param name="value">The string to be converted.</param>
		/// <param name="defaultValue">The default value to return if conversion fails.</param>
		/// <param name="fromBase">The base to use when converting the number.</param>
		public static byte ToByte( string value, byte defaultValue, int fromBase )
		{
			try
			{
				// fromBase must be 2, 8, 10 or 16. "FF" in base 16 gives 255, while "100" in base
				// 16 overflows and gives defaultValue.
				return Convert.ToByte( value, fromBase );
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Converts a string to an enum value.
		/// </summary>
		/// <param name="value">The string to be converted.</param>
		/// <param name="enumType">The type of enum to which the string should be converted.</param>
		/// <param name="defaultValue">The default value to return if conversion fails.</param>
		public static object ToEnum( string value, System.Type enumType, object defaultValue )
		{
			try
			{
				// Names are matched case-insensitively, and numeric text parses even when no
				// member has that value.
				return Enum.Parse( enumType, value, true );
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Converts a string to a type of Guid.
		/// </summary>
		/// <param name="value">The string to be converted.</param>
		/// <param name="defaultValue">The default value to return if conversion fails.</param>
		public static Guid ToGuid( string value, Guid defaultValue )
		{
			try
			{
				return new Guid( value );
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Converts a decimal string to an int value.
		/// </summary>
		/// <param name="value">The string to be converted.</param>
		/// <param name="defaultValue">The default value to return if conversion fails.</param>
		public static int ToInt( string value, int defaultValue )
		{
			return ToInt( value, defaultValue, 10 );
		}

		/// <summary>
		/// Converts a string to a double value.
		/// </summary>
		/// <param name="value">The string to be converted.</param>
		/// <param name="defaultValue">The default value to return if conversion fails.</param>
		public static double ToDouble( string value, double defaultValue )
		{
			double convertedValue;
			// Uses the current culture's number format. A null or empty value gives defaultValue.
			if( !Double.TryParse( value, out convertedValue ) )
			{
				convertedValue = defaultValue;
			}
			return convertedValue;
		}

		/// <summary>
		/// Converts a string to a float value.
		/// </summary>
		/// <param name="value">The string to be converted.</param>
		/// <param name="defaultValue">The default value to return if conversion fails.</param>
		public static float ToFloat( string value, float defaultValue )
		{
			float convertedValue;
			if( !System.Single.TryParse( value, out convertedValue ) )
			{
				convertedValue = defaultValue;
			}
			return convertedValue;
		}

		/// <summary>
		/// Converts a string to an int value.
		/// </summary>
		/// <param name="value">The string to be converted.</param>
		/// <param name="defaultValue">The default value to return if conversion fails.</param>
		/// <param name="fromBase">The base to use when converting the number.</param>
		public static int ToInt( string value, int defaultValue, int fromBase )
		{
			try
			{
				// In base 16, values above 7FFFFFFF wrap, so "FFFFFFFF" gives -1.
				return Convert.ToInt32( value, fromBase );
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Converts an object to a string value.
		/// </summary>
		/// <param name="value">The object to be converted.</param>
		/// <param name="defaultValue">The string to return if conversion fails.</param>
		/// <returns>The object converted to a string.</returns>
		public static string ToString( object value, string defaultValue )
		{
			try
			{
				// A null value returns the empty string, not defaultValue.
				return Convert.ToString( value );
			}
			catch
			{
				return defaultValue;
			}
		}
	}
}
