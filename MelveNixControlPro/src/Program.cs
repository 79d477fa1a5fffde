using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace MelveNixControlPro
{
    public static class Program
    {
        private static bool m_normalExit = false;
        private static bool m_showSplash = true;

        private static string m_openFile = string.Empty;

        private static ProgramSettings m_settings = null;
        private static MainForm m_mainForm = null;

        /// <summary>
        /// Switches are case-insensitive. Any other argument after the program's own name is taken
        /// as the data file to open (a path may start with '/'), the last one winning.
        /// </summary>
        private static void ProcessCommandLine(string[] args)
        {
            for (int i = 1; i < args.Length; i++)
            {
                string arg = args[i].ToLower();

                if (arg == "/nosplash")
                    m_showSplash = false;
                else
                    m_openFile = args[i];
            }
        }

        /// <summary>
        /// Any exit that did not set NormalExit first is logged with a stack trace.
        /// </summary>
        private static void OnApplication_Exit(object sender, System.EventArgs args)
        {
            if (NormalExit)
                return;

            StackTrace trace = new StackTrace(true);
            WriteErrorLog(string.Format("OnApplication_Exit{0}{1}", Environment.NewLine, trace.ToString()));
        }

        private static void OnApplication_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Do nothing, handle errors in thread
            if (e.Exception is ThreadAbortException)
                return;

            LogException("OnApplication_ThreadException", e.Exception);
            ShowErrorDialog(e.Exception.Message);
        }

        private static void OnAppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Do nothing, handle errors in thread
            if (e.ExceptionObject is ThreadAbortException)
                return;

            LogException("OnAppDomain_UnhandledException", e.ExceptionObject as Exception);

            if (e.IsTerminating)
                Application.Exit();
        }

        public static MainForm MainForm
        {
            get { return m_mainForm; }
        }

        public static bool NormalExit
        {
            get { return m_normalExit; }
            set { m_normalExit = value; }
        }

        public static string OpenFile
        {
            get { return m_openFile; }
        }

        /// <summary>
        /// Created on first use, so the settings file is read once and shared by every form.
        /// </summary>
        public static ProgramSettings Settings
        {
            get
            {
                if (m_settings == null)
                    m_settings = new ProgramSettings();
                return m_settings;
            }
        }

        public static bool ShowSplash
        {
            get { return m_showSplash; }
        }

        /// <summary>
        /// Resolves the file against the parent of the startup folder, where the other MelveNix
        /// programs are installed beside this one.
        /// </summary>
        public static string GetMelveNixFilePath(string filename)
        {
            DirectoryInfo dirInfo = Directory.GetParent(Application.StartupPath);
            return Path.Combine(dirInfo.FullName, filename);
        }

        public static void LaunchFile(string filePath, bool wait)
        {
            if (!String.IsNullOrEmpty(filePath) && File.Exists(filePath))
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(filePath);
                startInfo.WorkingDirectory = Path.GetDirectoryName(filePath);
                startInfo.UseShellExecute = true;

                Process process = Process.Start(startInfo);
                if (wait && process != null)
                    process.WaitForExit();
            }
        }

        public static void LogException(string title, Exception ex)
        {
            if (ex == null)
                return;
            string format = "{0}{1}Type: {2}{1}Message: {3}{1}Stack Trace:{1}{4}";
            WriteErrorLog(string.Format(format, title, Environment.NewLine, ex.GetType(), ex.Message, ex.StackTrace));
        }

        private static IWin32Window GetDialogOwner()
        {
            // The main form becomes the owner only while it exists and is not disposed.
            if (m_mainForm != null && !m_mainForm.IsDisposed)
                return m_mainForm;
            return null;
        }

        public static void ShowErrorDialog(string message)
        {
            MessageBox.Show(GetDialogOwner(), message, Application.ProductName + " Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public static void ShowWarningDialog(string message)
        {
            MessageBox.Show(GetDialogOwner(), message, Application.ProductName + " Warning",
                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Appends to ErrorLog.txt beside the executable, with a dashed line and timestamp before
        /// each entry.
        /// </summary>
        public static void WriteErrorLog(string message)
        {
            try
            {
                using (StreamWriter streamWriter = new StreamWriter(Path.Combine(Application.StartupPath, "ErrorLog.txt"), true))
                {
                    streamWriter.WriteLine(new string('-', 80));
                    streamWriter.WriteLine(DateTime.Now.ToString());
                    streamWriter.WriteLine(message);
                }
            }
            catch (IOException)
            {
            }
        }

        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                ProcessCommandLine(Environment.GetCommandLineArgs());

                // MainForm shows the splash and opens the command line's file when it is first shown.
                m_mainForm = new MainForm();
                Application.ApplicationExit += new EventHandler(OnApplication_Exit);
                Application.ThreadException += OnApplication_ThreadException;
                AppDomain.CurrentDomain.UnhandledException += OnAppDomain_UnhandledException;
                Application.Run(m_mainForm);

                Settings.Save();
            }
            catch (Exception ex)
            {
                LogException("Main.Exception", ex);
                ShowErrorDialog(ex.Message);
            }
        }
    }
}
