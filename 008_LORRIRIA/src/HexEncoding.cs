using System;
using System.Collections.Generic;
using System.Text;

namespace LORRIRIA
{
    public class HexEncoding
    {
        public HexEncoding()
        {
        }

        /// <summary>
        /// Determines if a character is valid in a hexadecimal string.
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public static bool IsHexDigit(char ch)
        {
            if (Char.IsDigit(ch))
                return true;

            // Lowercase letters are rejected. GetBytes upper-cases its input first, but a direct
            // caller must do the same.
            return MathTool.InRange(ch, 'A', 'F');
        }

        /// <summary>
        /// Converts the string to a hexadecimal byte array.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static byte[] GetBytes(string s)
        {
            // Convert to uppercase...

            s = s.ToUpper();

            // Buffers & Return Value...
            StringBuilder sb = new StringBuilder(2);
            List<byte> list = new List<byte>((s.Length / 2));

            // Run!
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];

                // Valid hex char? Add to string buffer...
                if (LORRIRIA.HexEncoding.IsHexDigit(c))
                {
                    // Non-hex characters are skipped without breaking a pair. For example, "A-B 1"
                    // gives 0xAB, and the trailing unpaired "1" is dropped.
                    sb.Append(c);

                    // Convert to byte and add to list when buffer fills...
                    if (sb.Length == 2)
                    {
                        list.Add(Convert.ToByte(sb.ToString(), 16));
                        sb.Length = 0;
                    }
                }
            }

            // Return the List as an Array...
            return list.ToArray();
        }

        /// <summary>
        /// Converts the specified region of the byte array to hexadecimal representation.
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="index"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static string GetString(byte[] bytes, int index, int count)
        {
            int value;
            StringBuilder builder = new StringBuilder(count * 2);

            for (int i = 0; i < count; i++)
            {
                // The range is not validated, so an index plus count beyond the array throws
                // IndexOutOfRangeException.
                value = bytes[index + i];

                builder.Append(value.ToString("X2"));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Converts the byte array to hexadecimal representation.
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string GetString(byte[] bytes)
        {
            return GetString(bytes, 0, bytes.Length);
        }
    }
}
