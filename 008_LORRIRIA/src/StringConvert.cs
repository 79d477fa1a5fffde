using System;
using System.Globalization;
using System.Threading;

namespace LORRIRIA
{
	public static class StringConvert
	{
		/// <summary>
		/// A null value throws. A value without the separator gives a one-element array.
		/// </summary>
		public static string[] ToArray( string value, char split )
		{
			return value.Split( split );
		}

		public static string ToTitleCase( string value )
		{
			CultureInfo ci = Thread.CurrentThread.CurrentCulture;
			TextInfo ti = ci.TextInfo;

			// Lowering first lets all-caps words be title-cased too: "HELLO WORLD" gives "Hello
			// World". The current thread's culture applies.
			return ti.ToTitleCase( value.ToLower() );
		}

		/// <summary>
		/// Accepts "true" or "false" in any case, with surrounding whitespace. "1" and "yes" fall
		/// back to the default.
		/// </summary>
		public static bool ToBool( string value, bool defaultValue )
		{
			bool flag = defaultValue;

			// Try to convert it
			if ( !( bool.TryParse( value, out flag ) ) )
			{
				// Set it to the default value so it cannot be left unassigned
				flag = defaultValue;
			}

			return flag;
		}

		public static byte ToByte( string value, byte defaultValue )
		{
			return ToByte( value, defaultValue, 10 );
		}

		/// <summary>
		/// fromBase must be 2, 8, 10 or 16. "FF" in base 16 gives 255, while "256" falls back to
		/// the default. A null value gives 0, not the default.
		/// </summary>
		public static byte ToByte( string value, byte defaultValue, int fromBase )
		{
			try { return Convert.ToByte( value, fromBase ); }
			catch { return defaultValue; }
		}

		/// <summary>
		/// Case-insensitive. Numeric strings such as "5" parse even when no member has that value.
		/// </summary>
		public static object ToEnum( string value, Type enumType, object defaultValue )
		{
			try
			{ return Enum.Parse( enumType, value, true ); }
			catch
			{ return defaultValue; }
		}

		public static Guid ToGuid( string value, Guid defaultValue )
		{
			try { return new Guid( value ); }
			catch { return defaultValue; }
		}

		public static int ToInt( string value, int defaultValue )
		{
			return ToInt( value, defaultValue, 10 );
		}

		/// <summary>
		/// Parsing follows the current thread's culture, so the decimal separator varies.
		/// </summary>
		public static double ToDouble( string value, double defaultValue )
		{
			double flag = defaultValue;

			// Try to convert it
			if ( !( double.TryParse( value, out flag ) ) )
			{
				// Set it to the default value so it cannot be left unassigned
				flag = defaultValue;
			}

			return flag;
		}

		public static float ToFloat( string value, float defaultValue )
		{
			float flag = defaultValue;

			// Try to convert it
			if ( !( float.TryParse( value, out flag ) ) )
			{
				// Set it to the default value so it cannot be left unassigned
				flag = defaultValue;
			}

			return flag;
		}

		public static int ToInt( string value, int defaultValue, int fromBase )
		{
			try { return Convert.ToInt32( value, fromBase ); }
			catch { return defaultValue; }
		}

		/// <summary>
		/// Null gives an empty string, not the default.
		/// </summary>
		public static string ToString( object value, string defaultValue )
		{
			try { return Convert.ToString( value ); }
			catch { return defaultValue; }
		}
	}
}
