using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LORRIRIA {

	/// <summary>
	/// Provides methods for encoding with hex values.
	/// </summary>
	public class HexEncoding {

		#region c'tor
		/// <summary>
		/// Constructs a new instance of HexEncoding.
		/// </summary>
		public HexEncoding() {}
		#endregion

		#region methods

		/// <summary>
		/// Return true if the character is a hex digit.
		/// </summary>
		/// <param name="ch">The character to test.</param>
		/// <returns>True or false.</returns>
		public static bool IsHexDigit( char ch ) {
			if( Char.IsDigit( ch ) ) return true;
			// Only capital A to F count, so lowercase text must be upper-cased first, as GetBytes
			// does.
			return MathTool.InRange(ch, 'A', 'F');
		}

        /// <summary>
        /// Gets an array of bytes from the supplied hexencoded
        /// string.
        /// </summary>
        /// <param name="s">
        /// The hexidecimal string to be converted.
        /// </param>
        /// <returns>
        /// The array of bytes represented by hexencoded string.
        /// </returns>
        public static byte[] GetBytes( string s )
        {
            // Upper-casing lets lowercase hex digits pass IsHexDigit.
            s = s.ToUpper();

            StringBuilder sb = new StringBuilder(2);
            List<byte> bytes = new List<byte>(s.Length / 2);

            for (int i = 0; i < s.Length; ++i)
            {
                char ch = s[i];
                // Characters that are not hex digits are skipped, so separators are allowed. For
                // example, "0a-FF 1" gives 0x0A and 0xFF, and the unpaired last digit is dropped.
                if (IsHexDigit(ch))
                {
                    sb.Append(ch);
                    if (sb.Length == 2)
                    {
                        bytes.Add(Convert.ToByte(sb.ToString(), 16));
                        sb.Length = 0;
                    }
                }
            }

            return(bytes.ToArray());
        }

		/// <summary>
		/// Gets a string from the supplied array of bytes.
		/// </summary>
		/// <param name="bytes">
		/// The array from which to get the encoded string.
		/// </param>
		/// <param name="index">
		/// The index at which to begin encoding.
		/// </param>
		/// <param name="count">
		/// The number of bytes to encode.
		/// </param>
		/// <returns>
		/// The encoded string from the array.
		/// </returns>
		public static string GetString( byte[] bytes, int index, int count )
		{
			int b = 0;
			StringBuilder sb = new StringBuilder(count * 2);

			for( int i = 0; i < count; i++ ) {
				// index plus count must stay within bytes, or the loop throws.
				b = bytes[index+i];
				// Always writes two capital digits per byte, so 10 becomes "0A".
				sb.Append( b.ToString( "X2" ) );
			}
			return sb.ToString();
		}

		/// <summary>
		/// Gets a string from the supplied array of bytes.
		/// </summary>
		/// <param name="bytes">
		/// The array of bytes from which to encode the string.
		/// </param>
		/// <returns>
		/// The string encoded from the array of bytes.
		/// </returns>
		public static string GetString( byte[] bytes ) 
		{
			return GetString( bytes, 0, bytes.Length );
		}
		#endregion
	}
}
