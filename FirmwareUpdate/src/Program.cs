/*
 * Entry point of a Windows Forms application. Main parses command-line switches into static flags,
 * shows an optional splash dialog, then creates and runs the main form. Other classes read the
 * flags and forms through static properties; for instance, FirmwarePort checks DebugMode and
 * UseRtsCts. Errors are appended to ErrorLog.txt beside the executable and are shown either as
 * plain messages or in an exception dialog, depending on the /exceptions switch. An exit that was
 * not flagged through NormalExit is logged with its stack trace.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Runtime.CompilerServices;

namespace FirmwareUpdate
{
    public static class Program
    {
        private static bool m_normalExit = false;
        private static bool m_debugMode = false;
        private static bool m_allPorts = false;
        private static bool m_showSplash = true;
        private static bool m_showTransfer = false;
        private static bool m_showExceptions = false;
        private static bool m_useRtsCts = false;
        private static bool m_usbPorts = false;

        private static string m_openFile = string.Empty;

        private static MainForm m_mainForm = null;
        private static SplashForm m_splashForm = null;

        /// <summary>
        /// Switches are matched case-insensitively and in any order; index 0 is the executable path
        /// and matches none of them. /file takes the next argument only when it names an existing
        /// file whose extension equals IntelHexFile.DotFileExtension, compared case-sensitively.
        /// Otherwise that argument is examined as a switch on the next pass.
        /// </summary>
        private static void ProcessCommandLine()
        {
            string[] args = Environment.GetCommandLineArgs();
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i].ToLower();

                if (arg == "/debug")
                    m_debugMode = true;

                if (arg == "/allports")
                    m_allPorts = true;

                if (arg == "/nosplash")
                    m_showSplash = false;

                if (arg == "/transfer")
                    m_showTransfer = true;

                if (arg == "/exceptions")
                    m_showExceptions = true;

                if (arg == "/rtscts")
                    m_useRtsCts = true;

                if (arg == "/usbports")
                    m_usbPorts = true;

                if (arg == "/file")
                {
                    if ((i + 1) < args.Length)
                    {
                        string fileName = args[i + 1];
                        if (File.Exists(fileName))
                        {
                            if (Path.GetExtension(fileName) == IntelHexFile.DotFileExtension)
                            {
                                m_openFile = fileName;
                                ++i;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any exit while NormalExit is still false is treated as unexpected: the current stack
        /// trace is written to the error log and shown.
        /// </summary>
        private static void OnApplication_Exit(object sender, System.EventArgs args)
        {
            if (NormalExit)
                return;

            StackTrace trace = new StackTrace(true);
            string message = string.Format("OnApplication_Exit{0}{1}", Environment.NewLine, trace.ToString());
            WriteErrorLog(message);
            MessageBox.Show(trace.ToString(), Application.ProductName,
                     MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
        }

        private static void OnApplication_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Do nothing, handle errors in thread
            if (e.Exception is ThreadAbortException)
                return;

            Exception ex = e.Exception;
            LogException("OnApplication_ThreadException", ex);
        }

        private static void OnAppDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Do nothing, handle errors in thread
            if (e.ExceptionObject is ThreadAbortException)
                return;

            // ExceptionObject need not be an Exception; then ex is null and LogException returns
            // without logging.
            Exception ex = e.ExceptionObject as Exception;
            LogException("OnAppDomain_UnhandledException", ex);

            // Application.Exit raises ApplicationExit, so OnApplication_Exit also logs this exit
            // unless NormalExit was set.
            if (e.IsTerminating)
                Application.Exit();
        }

        public static bool AllPorts
        {
            get { return m_allPorts; }
        }

        public static bool COMPorts
        {
            // Always the opposite of USBPorts.
            get { return (!m_usbPorts); }
        }

        public static bool DebugMode
        {
            get { return m_debugMode; }
        }

        public static bool USBPorts
        {
            get { return m_usbPorts; }
        }

        public static bool UseRtsCts
        {
            get { return m_useRtsCts; }
        }

        public static MainForm MainForm
        {
            get { return m_mainForm; }
        }

        public static string OpenFile
        {
            get { return m_openFile; }
        }

        public static bool NormalExit
        {
            get { return m_normalExit; }
            set { m_normalExit = value; }
        }

        public static bool ShowExceptions
        {
            get { return m_showExceptions; }
        }

        public static string GetLocalFilePath(string filename)
        {
            return Path.Combine(Application.StartupPath, filename);
        }

        /// <summary>
        /// Resolves filename in the parent of the startup directory rather than the startup
        /// directory itself.
        /// </summary>
        public static string GetMelveNixFilePath(string filename)
        {
            DirectoryInfo dirInfo = Directory.GetParent(Application.StartupPath);
            return Path.Combine(dirInfo.FullName, filename);
        }

        /// <summary>
        /// Does nothing for an empty or missing path. Shell execution opens the file with its
        /// associated program. With wait set, the caller blocks until that process ends; no wait
        /// happens when Start returns null, which it can when an existing process handles the file.
        /// </summary>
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
            // Produces the title, then Type, Message and Stack Trace lines separated by the
            // platform newline.
            string format = "{0}{1}Type: {2}{1}Message: {3}{1}Stack Trace:{1}{4}";
            string message = string.Format(format, title, Environment.NewLine, ex.GetType(), ex.Message, ex.StackTrace);

            WriteErrorLog(message);
            // The log entry is always written; the message box appears only with the /exceptions
            // switch.
            if (m_showExceptions)
            {
                string message2 = string.Format("{0} Exception", Application.ProductName);
                MessageBox.Show(message, message2,
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }
        }

        public static void ShowError(string message)
        {
            System.Windows.Forms.IWin32Window parent = null;
            // The main form is used as owner only while it exists and is not disposed; otherwise
            // the box has no owner.
            if (m_mainForm != null && !m_mainForm.IsDisposed)
                parent = m_mainForm;
            MessageBox.Show(parent, message, Application.ProductName + " Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public static void ShowException(Exception ex)
        {
            // Without /exceptions, only the message text is shown.
            if (!m_showExceptions)
            {
                ShowError(ex.Message);
                return;
            }

            System.Windows.Forms.IWin32Window parent = null;
            if (m_mainForm != null && !m_mainForm.IsDisposed)
                parent = m_mainForm;
            ExceptionDialog dlg = new ExceptionDialog(ex);
            dlg.ShowDialog(parent);
        }

        public static bool ShowSplash
        {
            get { return m_showSplash; }
        }

        public static bool ShowTransfer
        {
            get { return m_showTransfer; }
        }

        public static SplashForm SplashForm
        {
            get { return m_splashForm; }
        }

        /// <summary>
        /// Appends to ErrorLog.txt in the startup directory, creating the file when needed: an
        /// 80-dash separator, the local time, then the message.
        /// </summary>
        public static void WriteErrorLog(string message)
        {
            string filePath = string.Format("{0}\\{1}", Application.StartupPath, "ErrorLog.txt");
            StreamWriter streamWriter = new StreamWriter(filePath, true);
            streamWriter.WriteLine(new string('-', 80));
            streamWriter.WriteLine(DateTime.Now.ToString());
            streamWriter.WriteLine(message);
            streamWriter.Flush();
            streamWriter.Close();
        }

        public static string NewLine
        {
            get { return Environment.NewLine; }
        }

        public static string StartupPath
        {
            get { return Application.StartupPath; }
        }

        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Switches are parsed first so that /nosplash can suppress the splash dialog.
                ProcessCommandLine();
                if (ShowSplash)
                {
                    m_splashForm = new SplashForm();
                    m_splashForm.AutoClose = false;
                    // ShowDialog blocks until the splash closes, so the main form is created only
                    // afterwards.
                    m_splashForm.ShowDialog();
                }

                m_mainForm = new MainForm();
                // Handlers are attached only after the main form is built; an exception from the
                // splash or the MainForm constructor reaches the catch below instead.
                Application.ApplicationExit += new EventHandler(OnApplication_Exit);
                Application.ThreadException += OnApplication_ThreadException;
                AppDomain.CurrentDomain.UnhandledException += OnAppDomain_UnhandledException;
                Application.Run(m_mainForm);
            }
            catch (Exception ex)
            {
                LogException("Main.Exception", ex);
                ShowException(ex);
            }
        }

    }
}
