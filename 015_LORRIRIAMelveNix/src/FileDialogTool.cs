using System;
using System.Windows.Forms;

namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// Tool to help composing filters for SaveFileDialogs/OpenFileDialogs.
    /// </summary>
    public static class FileDialogTool
    {
        /// <summary>
        /// Add a period to the extension if it does not already contain one.
        /// </summary>
        /// <param name="extension">The extension.</param>
        /// <returns>The extension that has had a period prefixed if necessary.</returns>
        public static string DotFileExtension(string extension)
        {
            if (extension == null) throw new ArgumentNullException();
            // For example "txt" becomes ".txt", while ".txt" is kept as it is. An empty string
            // becomes ".".
            if (!extension.StartsWith(".")) extension = String.Format(".{0}", extension);
            return extension;
        }

        /// <summary>
        /// Construct a file dialog filter.
        /// </summary>
        /// <param name="title">The title of the filter.</param>
        /// <param name="extension">The associated extension.</param>
        /// <returns>A file dialog filter constructed from the provided strings.</returns>
        public static string Filter(string title, string extension)
        {
            if (title == null) throw new ArgumentNullException();
            if (extension == null) throw new ArgumentNullException();
            // For example ("Text Files", "txt") gives "Text Files (*.txt)|*.txt".
            return String.Format("{0} (*{1})|*{1}", title, DotFileExtension(extension));
        }

        /// <summary>
        /// Adds an addition filter to the dialog's filter.
        /// </summary>
        /// <param name="filter">A valid open file dialog filter.</param>
        public static void AddFilter(this OpenFileDialog dialog, string filter)
        {
            if (dialog == null) throw new ArgumentNullException();
            if (filter == null) throw new ArgumentNullException();
            // When the dialog's filter is empty the new filter is stored without a leading "|",
            // so the dialog keeps a well-formed filter string.
            dialog.Filter = String.IsNullOrEmpty(dialog.Filter) ? filter : String.Format("{0}|{1}", dialog.Filter, filter);
        }

        /// <summary>
        /// Add an entry to the dialog's file filter.
        /// </summary>
        /// <param name="dialog">The dialog to which a filter is being added.</param>
        /// <param name="title">The category of file, i.e. Text Files.</param>
        /// <param name="extension">The extension of file name, i.e .txt.</param>
        public static void AddFilter(this OpenFileDialog dialog, string title, string extension)
        { 
            if (dialog == null) throw new ArgumentNullException();
            if (title == null) throw new ArgumentNullException();
            if (extension == null) throw new ArgumentNullException();
            // Same joining as above, so the first entry added to an empty filter also gets no
            // leading "|".
            dialog.Filter = String.IsNullOrEmpty(dialog.Filter) ? Filter(title, extension) : string.Format("{0}|{1}", dialog.Filter, Filter(title, extension));
        }

        /// <summary>
        /// Adds an addition filter to the dialog's filter.
        /// </summary>
        /// <param name="filter">A valid open file dialog filter.</param>
        public static void AddFilter(this SaveFileDialog dialog, string filter)
        {
            if (dialog == null) throw new ArgumentNullException();
            if (filter == null) throw new ArgumentNullException();
            dialog.Filter = String.IsNullOrEmpty(dialog.Filter) ? filter : String.Format("{0}|{1}", dialog.Filter, filter);
        }

        /// <summary>
        /// Add an entry to the dialog's file filter.
        /// </summary>
        /// <param name="dialog">The dialog to which a filter is being added.</param>
        /// <param name="title">The category of file, i.e. Text Files.</param>
        /// <param name="extension">The extension of file name, i.e .txt.</param>
        public static void AddFilter(this SaveFileDialog dialog, string title, string extension)
        {
            if (dialog == null) throw new ArgumentNullException();
            if (title == null) throw new ArgumentNullException();
            if (extension == null) throw new ArgumentNullException();
            string filter = Filter(title, extension);
            // The first entry is stored without a separator, so an empty filter never starts with
            // "|".
            if (String.IsNullOrEmpty(dialog.Filter))
            {
                dialog.Filter = filter;
            }
            else
            {
                dialog.Filter = string.Format("{0}|{1}", dialog.Filter, filter);
            }
        }

        /// <summary>
        /// Calls directly to string comparison set for Ordinal compare and with case-insensitivity set.
        /// </summary>
        /// <param name="ext1">First extension to compare.</param>
        /// <param name="ext2">Second extension to compare.</param>
        /// <returns>True if the extensions are the same considering case-insensitivity, otherwise false.</returns>
        public static bool AreMatchingExtensions(string ext1, string ext2)
        {
            ext1 = DotFileExtension(ext1);
            ext2 = DotFileExtension(ext2);
            // Both sides carry a leading dot by now, so "TXT" and ".txt" compare equal. A null
            // argument throws ArgumentNullException from DotFileExtension.
            return String.Compare(ext1, ext2, true) == 0; // case-insensitive compare
        }
    }
}
