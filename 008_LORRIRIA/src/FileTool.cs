using System.IO;

namespace LORRIRIA
{
    /// <summary>
    /// Provides miscellaneous methods that assist with working with files.
    /// </summary>
    public static class FileTool
    {
        /// <summary>
        /// Processes the specified filename, replacing all invalid characters with the give valid
        /// character.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="validChar"></param>
        /// <returns></returns>
        public static string MakeValidFileName(string filename, char validChar)
        {
            char[] buff = filename.ToCharArray();
            // The invalid set covers file-name characters, including path separators, so a full
            // path is also flattened.
            char[] invalid = Path.GetInvalidFileNameChars();

            for (int i = 0; i < buff.Length; i++)
                foreach (char c in invalid)
                    if (buff[i] == c) buff[i] = validChar;

            return new string(buff);
        }
    }
}
