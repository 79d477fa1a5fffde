using System;
using System.Windows.Forms;

namespace CommTest {
    /// <summary>
    /// Message Boxes for displaying errors in user interface.
    /// </summary>
    public static class MessageBoxes {
        /// <summary>
        /// Displays an error message box with the specified message and caption Error.
        /// </summary>
        /// <param name="owner">The <see cref="IWin32Window"/> the required owner window to display the message box.</param>
        /// <param name="message">
        /// Once formatted, the message should define the reason that the error message box is being shown to the user.
        /// </param>
        public static void ShowError(IWin32Window owner, string message) {
            // A null message shows nothing at all. An empty string still shows an empty box.
            if(message == null) return;
            MessageBox.Show(owner, message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        /// <summary>
        /// Displays an error message box with the specified message and caption Error.
        /// </summary>
        /// <param name="owner">The <see cref="IWin32Window"/> the required owner window to display the message box.</param>
        /// <param name="message">
        /// Once formatted, the message should define the reason that the error message box is being shown to the user.
        /// </param>
        /// <param name="ex">The exception object used to provide additional information to the user.</param>
        public static void ShowError(IWin32Window owner, string message, Exception ex) {
            if(message == null) return;
            // A null exception shows nothing, not even the message.
            if(ex == null) return;
            // The exception text comes after one blank line. "Open failed" and "Access denied"
            // show as two lines with a blank line between them.
            message = string.Format("{0}{1}{1}{2}", message, Environment.NewLine, ex.Message);
            MessageBox.Show(owner, message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
