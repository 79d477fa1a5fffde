using System.Reflection;
using System.Windows.Forms;

using LORRIRIA;

namespace N2.Tester
{
    /// <summary>
    /// The only MessageBox that should be used in this application since it contains
    /// a static method that sets a common Accept Text, Title and Icon.
    /// </summary>
    internal static class MessageBoxes
    {
        /// <summary>
        /// Display a message box displaying the error.
        /// </summary>
        /// <param name="message"></param>
        public static void ShowError(string message)
        {
            // The caption is the product name of the executing assembly, so every error box
            // carries the same title.
            string messageCaption = AssemblyTool.GetProduct(Assembly.GetExecutingAssembly());

            // Note: message content will contain formatting characters
            //       and should not be exposed through 'c style printf'.
            MessageBox.Show(message, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
