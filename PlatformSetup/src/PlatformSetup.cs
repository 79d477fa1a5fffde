using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;

using Application = System.Windows.Forms.Application;

namespace PlatformSetup
{
    internal static class Program
    {
        #region Constants

        #region USAGE

        private const string USAGE =
                "USEAGE: setup.exe";

        private const string ARG_SCRIPT =
            "/script";

        private const string ARG_DEBUG =
            "/debug";

        private const string ARG_TEST =
            "/test";

        private const string COMMAND_RUN =
            "/run";

        private const string COMMAND_COPY =
            "/copy";

        private const string DefaultSetupFileName =
            "setup.exe";

        #endregion

        #region PROCESS EXIT CODES

        private const Int32 ERROR_NONE = 0;
        private const Int32 ERROR_FAILED = unchecked((Int32)0xFFFF);

        #endregion

        #endregion

        #region Fields

        private static String m_commandLine = String.Empty;

        #region Flags

        private static Boolean m_debug = false;

        private static Boolean m_test = false;

        #endregion

        #region Directories

        private static String m_currentDirectory = null;

        private static String m_platformDirectory = null;

        #endregion

        #region Script

        private static String m_scriptFilePath = null;

        #endregion

        #region Lists

        private static List<String> m_runFileList =
            new List<String>(10);

        private static List<String> m_copyFileList =
            new List<String>(10);

        #endregion

        #endregion

        #region Private Static Methods

        #region Environment

        /// <summary>
        /// Gets current OS platform bits
        /// </summary>
        /// <returns>platform bits (32 or 64),
        /// Returns 0 for an unknown processor architecture</returns>
        private static UInt16 GetPlatformBits()
        {   // Simple OS platform bits, returns 0 if the architecture is unknown
            Win32.SYSTEM_INFO sysInfo = new Win32.SYSTEM_INFO();

            // GetNativeSystemInfo reports the architecture of the OS, even for a 32-bit process on
            // 64-bit Windows.
            Win32.GetNativeSystemInfo(ref sysInfo);

            // http://msdn.microsoft.com/en-us/library/windows/desktop/ms724958(v=vs.85).aspx
            switch (sysInfo.processorArchitecture)
            {
                case Win32.PROCESSOR_ARCHITECTURE_INTEL:
                    return 32;

                case Win32.PROCESSOR_ARCHITECTURE_AMD64:
                // Itanium is counted as 64-bit along with AMD64.
                case Win32.PROCESSOR_ARCHITECTURE_IA64:
                    return 64;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// http://msdn.microsoft.com/en-us/library/ms724429(v=VS.85).aspx
        /// </summary>
        /// <returns>OS directory name, empty if not supported</returns>
        private static String GetPlatformDirectoryName()
        {
            // OS Subdirectory for Platform based Win 7 or XP
            // "Win7" OR "XP" OR ""
            // NOTE: "Win8" is returned with later OSes
            // http://msdn.microsoft.com/en-us/library/windows/desktop/ms724429(v=vs.85).aspx
            OperatingSystem OSVersion = Environment.OSVersion;
            if (OSVersion.Platform == PlatformID.Win32NT)
            {
                switch (OSVersion.Version.Major)
                {
                    case 5:
                        if (OSVersion.Version.Minor == 1)
                        {
                            return OSNames.XP;
                        }
                        break;
                    case 6:
                        switch (OSVersion.Version.Minor)
                        {
                            case 0:
                                return OSNames.Vista;
                            case 1:
                                return OSNames.Windows7;
                            case 2:
                                return OSNames.Windows8;
                            default:
                                return OSNames.Windows8;    // Default to Win 8 - MS Ver 6.2
                        }
                        break;
                }
            }

            return "";
        }

        #endregion

        #region Directories

        /// <summary>
        /// The directory where the executable is loaded.
        /// </summary>
        private static void GetCurrentDirectory()
        {   // The directory where the program is running!
            m_currentDirectory = Application.StartupPath;
        }

        private static void GetPlatformDirectory()
        {
            // E.g. Win7-32 or Win7-64
            String directoryPath = Application.StartupPath;
            String directoryName = GetPlatformDirectoryName();
            UInt16 platformBits = GetPlatformBits();

            // OS + Bits
            m_platformDirectory = Path.Combine(directoryPath,
                String.Format("{0}-{1}", directoryName, platformBits));

            // Fall back to 'Setup-{BITS}' when there is no OS specific match
            if (!Directory.Exists(m_platformDirectory))
            {
                m_platformDirectory =
                    Path.Combine(directoryPath,
                        String.Format("Setup-{0}", platformBits));

                // FAIL: No setup supported for this OS Platform
                if (!Directory.Exists(m_platformDirectory))
                {
                    // Null marks that no platform folder exists; Setup checks this before running
                    // anything.
                    m_platformDirectory = null;
                }
            }
        }

        #endregion

        #region Processing

        /// <summary>
        /// Reads configuration script and command line arguments.
        /// </summary>
        private static void ProcessCommandLine()
        {
            // The first element is the executable path, so the saved command line skips index 0,
            // while the loop below still sees it and passes it to ProcessCommand, where it matches
            // no command.
            String[] cmdLineArgs = 
                Environment.GetCommandLineArgs();

            // Save full command line, exluding exe path
            if (cmdLineArgs.Length == 0)
            {
                m_commandLine = String.Empty;
            }
            else
            {
                // Appends to the initial empty string, so the command line is saved only once per
                // process; with a single element the join covers zero items and yields an empty
                // string.
                m_commandLine += String.Join(" ",
                    cmdLineArgs, 1, cmdLineArgs.Length - 1);
            }

            // Lower case for switch of args
            foreach (String arg in cmdLineArgs)
            {
                // Only the switches are compared in lower case; "/script" is matched
                // case-sensitively below, so "/Script=x" falls through to ProcessCommand and is
                // ignored.
                switch (arg.ToLower())
                {
                    case ARG_DEBUG:
                        m_debug = true;
                        continue;

                    case ARG_TEST:
                        m_debug = true;
                        m_test = true;
                        continue;
                }

                // Parse Script Parameter, Executable Runs and Lib Copies
                #region Arg: [1...n+1] /script=[scriptFilePath]

                if (arg.StartsWith(ARG_SCRIPT))
                {   // Process a script file
                    // Relative script paths resolve against the startup directory, so
                    // GetCurrentDirectory must run before this. A script that does not exist is
                    // dropped without a message, and a later /script argument replaces an earlier
                    // one.
                    String scriptPath = Path.Combine(m_currentDirectory,
                        GetArgValue(arg));
                    if (File.Exists(scriptPath))
                    {
                        m_scriptFilePath = scriptPath;
                    }
                }
                #endregion
                #region Command: [1...n] filePath

                else
                {
                    ProcessCommand(arg); // Save Installs or Copies
                }

                #endregion
            }
        }

        /// <summary>
        /// Add commands to run and copy file lists.
        /// </summary>
        /// <param name="command"></param>
        private static void ProcessCommand(String command)
        {
            // Lower case for switch of args
            command = command.ToLower();

            #region Command: [scriptFile]... run=[filePath] | copy=[filePath[,directory]]

            // The whole command is lowered before matching, so run and copy file names and copy
            // target directories are stored in lower case. StartsWith also accepts longer words
            // such as "/running=x".
            if (command.StartsWith(COMMAND_RUN))
            {   // Add to execution list
                m_runFileList.Add(GetArgValue(command));
            }
            else if (command.StartsWith(COMMAND_COPY))
            {   // Add to copy list
                m_copyFileList.Add(GetArgValue(command));
            }

            #endregion
        }

        /// <summary>
        /// Gets value from "parameter" pair
        /// </summary> <example>
        /// GetArgValue("/test=true") Returns "true"
        /// </example>
        /// <param name="arg">CMD_LINE "/param=value" PAIR</param>
        /// <returns>String value</returns>
        private static String GetArgValue(String arg)
        {
            if (arg == null)
            {   // Empty string
                return String.Empty;
            }

            // Any value containing a second '=' yields three or more parts, and the value becomes
            // empty; an argument with no '=' also returns empty.
            String[] keyValuePair = 
                arg.Split(new Char[] { '=' });
            if (keyValuePair.Length != 2)
            {

                return String.Empty;
            }

            return keyValuePair[1];
        }

        /// <summary>
        /// Parse and process a text file as optional command line arguments
        /// </summary>
        private static void ProcessScriptFile()
        {
            // Check if Script supplied
            if (m_scriptFilePath == null)
            {   // No error log of Non-Existent File: debug parameter only
                return;
            }

            // Check existence of Script file
            FileMode scriptMode = FileMode.Open;
            FileAccess scriptAccess = FileAccess.Read;
            // The script is opened without sharing, so the open fails while another process has
            // the file open.
            FileShare scriptShare = FileShare.None;
            if (!File.Exists(m_scriptFilePath))
            {
                return;
            }

            using (FileStream scriptFS =
                new FileStream(m_scriptFilePath, scriptMode,
                    scriptAccess, scriptShare))
            using (StreamReader scriptReader = new StreamReader(scriptFS))
            {
                int lineNumber = 1;
                // Every line is passed to ProcessCommand, so blank lines and any text not starting
                // with "/run" or "/copy" are ignored.
                while (!scriptReader.EndOfStream)
                {
                    String command = scriptReader.ReadLine();
                    if (m_debug)
                    {
                        ShowMessage(String.Format(
                            "Script File Line {0}: [{1}]",
                            lineNumber, command));
                    }
                    ProcessCommand(command);

                    lineNumber++;
                }
            }
        }

        #endregion

        #region Individual File Execution and Copy Methods


        /// <summary>
        /// Runs the specified file
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="wait"></param>
        /// <returns></returns>
        public static Boolean RunFile(String filePath, Boolean wait)
        {
            if (String.IsNullOrEmpty(filePath))
            {
                if (m_debug)
                {
                    ShowMessage("Run: Null or Empty File Path");
                }

                return false;
            }

            if (!File.Exists(filePath))
            {
                if (m_debug)
                {
                    ShowMessage(String.Format(
                        "Run: Invalid Path - '{0}'", filePath));
                }

                return false;
            }

            // Execute the file
            if (m_debug)
            {
                ShowMessage(String.Format("Run: '{0}'", filePath));
            }

            try
            {
                if (!m_test)
                {
                    // Test mode skips the launch but still returns true, so every listed installer
                    // counts as run.
                    Process process = Process.Start(
                        new ProcessStartInfo(filePath)
                        {
                            WorkingDirectory = Path.GetDirectoryName(filePath),
                        });

                    // A document opened by a program that is already running starts no process.
                    if (process == null)
                    {
                        return true;
                    }

                    // Check visability
                    Win32.BringWindowToTop(process.MainWindowHandle);

                    // Optional Wait
                    if (wait)
                    {
                        // Waiting makes installers run one after another and lets the copy step in
                        // Setup run only after all of them have exited; the installer's exit code
                        // is not checked.
                        process.WaitForExit();
                    }
                }
            }
            catch (Exception ex)
            {
                if (m_debug)
                {
                    ShowMessage(ex.Message);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies platform files to their destination directories
        /// </summary>
        /// <returns>Returns false if errors occur</returns>
        private static Boolean CopyFiles()
        {
            // Parse out copy directory
            String[] copyDir;
            String copyFile, copyPath;
            foreach (String copyFrom in m_copyFileList)
            {
                copyDir = copyFrom.Split(new Char[] { ',' });
                // Split always returns at least one element, so copyDir[0] is always used;
                // "lib*.dll,C:\Target" copies the matches to C:\Target, and a missing directory
                // part defaults to the startup directory.
                copyFile = copyDir.Length > 0 ? copyDir[0] : copyFrom;
                copyPath = copyDir.Length > 1 ? copyDir[1] : m_currentDirectory;


                try
                {
                    // Copy path must be directory
                    if (!Directory.Exists(copyPath))
                    {
                        // Target directories are never created; a missing one stops all remaining
                        // copies and makes the whole run fail.
                        throw new Exception("COPY: Destination must be a directory");
                    }
                    DirectoryInfo copyDest = new DirectoryInfo(copyPath);
                    copyPath = copyDest.FullName;

                    // Find matching files in the platform directory
                    foreach (String copyFileFrom in Directory.GetFiles(
                            m_platformDirectory, copyFile))
                    {
                        // Copy the file names, not the directory part
                        String copyFileName = Path.GetFileName(copyFileFrom);
                        String copyFileTo = Path.Combine(copyPath, copyFileName);
                        if (m_debug)
                        {
                            ShowMessage(String.Format("COPY\n{0}\nto\n{1}.",
                                copyFileFrom, copyFileTo));
                        }

                        // Overwrite an existing copy target
                        if (!m_test)
                        {
                            // Existing targets are overwritten; in test mode only the message is
                            // shown and nothing is copied.
                            File.Copy(copyFileFrom, copyFileTo, /*overwrite:*/ true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (m_debug)
                    {
                        ShowMessage(ex.Message);
                    }

                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs a series of files from the Platform Directory
        /// </summary>
        /// <remarks>Does not exit after running programs</remarks>
        private static Boolean RunFiles()
        {
            foreach (String runFile in m_runFileList)
            {
                // Combine run file with the Platform Directory.
                String platFile =
                    Path.Combine(m_platformDirectory, runFile);
                // Run entries are relative to the platform directory; the first failure stops the
                // remaining runs and skips the copy step.
                if (!RunFile(platFile, /*wait:*/ true))
                {   // Failed with error means fail!
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Setup

        private static int Setup()
        {
            // Ok... lets see whats up with you!
            try
            {
                // Get Current Directory ... where is SETUP.EXE
                GetCurrentDirectory();

                // Get OS and Bit Specific Setup Directories
                GetPlatformDirectory();

                // Process Script and Command Line
                ProcessCommandLine();

                // Process Script Files - Additional Commands
                ProcessScriptFile();


                // Default to Install if not supplied!
                if (m_runFileList.Count == 0 && m_copyFileList.Count == 0)
                {
                    // With no commands from either the command line or the script, the platform
                    // directory's setup.exe is run. Lists are checked after the script so script
                    // commands prevent this default.
                    m_runFileList.Add(DefaultSetupFileName);
                }


                // Display Debug Settings
                Boolean foundPlatformDirectory =
                    !String.IsNullOrEmpty(m_platformDirectory);
                // A missing platform directory always shows the command line message, even without
                // debug, and then fails before anything runs or is copied.
                if (!foundPlatformDirectory || m_debug)
                {
                    ShowMessage(String.Format(
                        "COMMAND LINE: {0}\n\n{1}",
                        m_commandLine, USAGE));

                    // Check for on process failures
                    if (!foundPlatformDirectory)
                    {
                        return ERROR_FAILED;
                    }
                }

                // Execute Programs
                if (!RunFiles())
                {
                    return ERROR_FAILED;
                }

                // Copy files after programs execute
                if (!CopyFiles())
                {
                    return ERROR_FAILED;
                }
                
                // Success
                return ERROR_NONE;
            }
            catch (Exception ex)
            {
                // Testing with Debug = True
                if (m_debug)
                {
                    ShowMessage(ex.Message);
                }

                // Exception
                return ERROR_FAILED;
            }
        }

        #endregion

        #endregion

        #region Public Static Methods

        private static void ShowMessage(String message)
        {
            // The message box blocks until dismissed, so each debug message pauses the run.
            System.Windows.Forms.MessageBox.Show(message,
                System.Windows.Forms.Application.ProductName);
        }

        #region Main

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Hey, thanks for stopping by!
            Environment.Exit(Setup());
        }

        #endregion

        #endregion

        #region OS

        /// <summary>
        /// Strings and Constants
        /// </summary>
        private static class OSNames
        {
            #region Constants

            public const string XP = "XP";

            public const string Vista = "Vista";

            public const string Windows7 = "Win7";

            public const string Windows8 = "Win8";

            #endregion
        }

        #endregion
    }

    #region Win32 Wrapper
    internal static class Win32
    {
        #region Types

        /// <summary>
        /// Field order and sizes must match the native SYSTEM_INFO layout, since it is filled by
        /// the kernel32 call; the pointer-sized fields change size between 32- and 64-bit
        /// processes.
        /// </summary>
        public struct SYSTEM_INFO
        {
            public UInt16 processorArchitecture;
            private UInt16 reserved;
            public UInt32 pageSize;
            public IntPtr minimumApplicationAddress;
            public IntPtr maximumApplicationAddress;
            public IntPtr activeProcessorMask;
            public UInt32 numberOfProcessors;
            public UInt32 processorType;
            public UInt32 allocationGranularity;
            public UInt16 processorLevel;
            public UInt16 processorRevision;
        }

        #endregion

        #region Methods

        [DllImport("kernel32.dll")]
        public static extern void GetNativeSystemInfo(ref SYSTEM_INFO lpSystemInfo);

        [DllImport("kernel32.dll")]
        public static extern void GetSystemInfo(out SYSTEM_INFO lpSystemInfo);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool BringWindowToTop(IntPtr hWnd);

        #endregion

        #region Constants

        #region Processor

        public const UInt16 PROCESSOR_ARCHITECTURE_AMD64 = 9;
        public const UInt16 PROCESSOR_ARCHITECTURE_IA64 = 6;
        public const UInt16 PROCESSOR_ARCHITECTURE_INTEL = 0;
        public const UInt16 PROCESSOR_ARCHITECTURE_UNKNOWN = 0xFFFF;

        #endregion

        #endregion
    }
    #endregion
}
