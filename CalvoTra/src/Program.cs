using System;
using System.Windows.Forms;
using System.Reflection;
using N2.Tester;
using CommTest;

namespace CalvoTra
{
    internal static class Program
    {
        #region Properties

        /// <summary>
        /// This property is fixed at false.
        /// </summary>
        public static bool DebugMode
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Display an error message box to the user
        /// </summary>
        /// <param name="text"></param>
        public static void ShowErrorMessage(string text)
        {
            string title;        // application name

            // Load the product title.  A panic with a blank title would be not be the best use of the system.
            title = LORRIRIA.AssemblyTool.GetTitle(Assembly.GetExecutingAssembly());
            MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static string Version()
        {
            Version version = new Version(Application.ProductVersion);
            string type = "";

            if (version.Build == 0)
            {
                type = "A";
            }
            else if (version.Build == 1)
            {
                type = "B";
            }
            else
            {
                type = "R";
            }

            return string.Format("{0}.{1}-{2}{3}", version.Major, version.Minor, type, version.Revision);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Return the singleton Settings for this program
        /// </summary>
        public static ProgramSettings Settings
        {
            get
            {
                return m_programSettings;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Created once, before Main runs. Every tester's named settings wrap this one instance.
        /// </summary>
        private static ProgramSettings m_programSettings = new ProgramSettings();

        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Returns only after the main form has closed and its FormClosing handler has shut
                // down the testers.
                Application.Run(new MainForm());

                // Save the settings when the application terminates.
                m_programSettings.Save();
            }
            catch (Exception e)
            {
                // The message and the stack trace are shown in two separate error boxes, one after
                // the other.
                ShowErrorMessage(e.Message);
                ShowErrorMessage(e.StackTrace);
            }
        }
    }
}
