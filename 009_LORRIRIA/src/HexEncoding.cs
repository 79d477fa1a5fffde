using System;
using System.Collections.Generic;
using System.Text;

namespace LORRIRIA
{
	public class HexEncoding
	{
		public HexEncoding()
		{ }

		/// <summary>
		/// Determines whether a character is an upper case hex digit.
		/// </summary>
		/// <param name="ch">Character to check</param>
		/// <returns>true if the character is a hex digit</returns>
		public static bool IsHexDigit(char ch)
		{
			// Only uppercase letters are accepted. GetBytes upper-cases its input first, so
			// lowercase digits still count there.
			return char.IsDigit(ch) || MathTool.InRange(ch, 'A', 'F');
		}

		/// <summary>
		/// Converts a string hex encoded to its byte[] equivalent
		/// </summary>
		/// <param name="s">String to convert to bytes</param>
		/// <returns>Converted byte array</returns>
		public static byte[] GetBytes(string s)
		{
			// Characters that are not hex digits are skipped, and digits pair up across them, so
			// "0A-1b FF" gives {0x0A, 0x1B, 0xFF}. An unpaired last digit is dropped, so "ABC"
			// gives {0xAB}.
			s = s.ToUpper();

			StringBuilder buffer = new StringBuilder(2);
			List<byte> list = new List<byte>(s.Length / 2);

			for (int index = 0; index < s.Length; index++)
			{
				char ch = s[index];
				if (IsHexDigit(ch))
				{
					buffer.Append(ch);

					if (buffer.Length == 2)
					{
						list.Add(Convert.ToByte(buffer.ToString(), 16));
						buffer.Length = 0;
					}
				}
			}

			return list.ToArray();
		}

		/// <summary>
		/// Converts a byte array into a string hex encoding.
		/// </summary>
		/// <param name="bytes">Byte array to convert into string</param>
		/// <param name="index">index to start converting bytes at</param>
		/// <param name="count">number of bytes to convert</param>
		/// <returns>String encoded with bytes</returns>
		public static string GetString(byte[] bytes, int index, int count)
		{
			int value = 0;
			StringBuilder buffer = new StringBuilder(count * 2);

			for (int offset = 0; offset < count; offset++)
			{
				value = bytes[index + offset];
				// X2 writes two uppercase digits per byte, so {10, 255} gives "0AFF". index +
				// count must stay within the array, or the indexer throws.
				buffer.Append(value.ToString("X2"));
			}

			return buffer.ToString();
		}
		public static string GetString(byte[] bytes)
		{
			return GetString(bytes, 0, bytes.Length);
		}
	}
}
