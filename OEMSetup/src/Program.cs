/*
 * Runs a configured sequence of setup programs. Main reads an XML configuration file and waits for
 * the current user's copies of a named program to exit. It then optionally shows a confirmation
 * dialog and runs each launch-list item in order, waiting for each one to finish. The static
 * fields m_config and m_debugMode are filled in by Main before Wait and LaunchList read them. A
 * failure while loading the configuration and a failure during the run produce different error
 * messages.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace OEMSetup
{
	static class Program
	{
		/// <summary>
		/// Fixed byte size of the buffer GetProcessSid passes to GetTokenInformation for the
		/// TokenUser query.
		/// </summary>
		private const int MAX_TOKENINFORMATION_LENGTH = 256;
		public const int TOKEN_QUERY = 0x00000008;
		private const int ERROR_NO_MORE_ITEMS = 259;

		private static bool m_debugMode;
		private static Configuration m_config;

		/// <summary>
		/// Numbering starts at 1 and rises by one, so each member matches the Win32 token
		/// information class value that GetTokenInformation expects.
		/// </summary>
		private enum TOKEN_INFORMATION_CLASS
		{
			TokenUser = 1,
			TokenGroups,
			TokenPrivileges,
			TokenOwner,
			TokenPrimaryGroup,
			TokenDefaultDacl,
			TokenSource,
			TokenType,
			TokenImpersonationLevel,
			TokenStatistics,
			TokenRestrictedSids,
			TokenSessionId
		}

		[DllImport("advapi32")]
		static extern bool OpenProcessToken(IntPtr ProcessHandle, int DesiredAccess, ref IntPtr TokenHandle);

		[DllImport("kernel32")]
		static extern IntPtr GetCurrentProcess();

		private struct TOKEN_USER
		{
			public _SID_AND_ATTRIBUTES User;
		}

		public struct _SID_AND_ATTRIBUTES
		{
			public IntPtr Sid;
			public int Attributes;
		}

		[DllImport("advapi32", CharSet = CharSet.Auto)]
		static extern bool GetTokenInformation(IntPtr hToken, TOKEN_INFORMATION_CLASS tokenInfoClass, IntPtr TokenInformation, int tokeInfoLength, ref int reqLength);

		[DllImport("kernel32")]
		static extern bool CloseHandle(IntPtr handle);

		[DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern bool LookupAccountName(
			[In, MarshalAs(UnmanagedType.LPTStr)] string systemName,
			[In, MarshalAs(UnmanagedType.LPTStr)] string accountName,
			IntPtr sid,
			ref int cbSid,
			StringBuilder domainName,
			ref int cbDomainName,
			out int use);

		[DllImport("advapi32", CharSet = CharSet.Auto)]
		static extern bool LookupAccountSid(
			[In, MarshalAs(UnmanagedType.LPTStr)] string lpSystemName,
			IntPtr pSid,
			StringBuilder Account,
			ref Int32 cbName,
			StringBuilder DomainName,
			ref Int32 cbDomainName,
			ref Int32 peUse);

		[DllImport("advapi32", CharSet = CharSet.Auto)]
		static extern bool ConvertSidToStringSid(
			IntPtr pSID,
			[In, Out, MarshalAs(UnmanagedType.LPTStr)] ref String pStringSid);

		[DllImport("user32.dll", SetLastError = true)]
		public static extern IntPtr SetActiveWindow(IntPtr hWnd);

		/// <summary>
		/// Uses the two-call pattern of LookupAccountName, then converts the SID to its string
		/// form. Any failure returns the empty string. The allocated SID buffer is freed on every
		/// path after allocation.
		/// </summary>
		public static string GetCurrentUserSid()
		{
			string strSid = "";
			IntPtr token = IntPtr.Zero;
			int cbSid = 0;
			int cbDomainName = 0;
			int eUse;
			StringBuilder domainName = new StringBuilder();
			int errorCode = 0;

			// Probe call with a null buffer and zero sizes; it fails but writes the required sizes
			// into cbSid and cbDomainName.
			LookupAccountName(null, Environment.UserName, token, ref cbSid, domainName, ref cbDomainName, out eUse);

			errorCode = Marshal.GetLastWin32Error();
			// 122 is ERROR_INSUFFICIENT_BUFFER, the expected result of the probe; any other error
			// leaves strSid empty.
			if (errorCode == 122)
			{
				domainName = new StringBuilder(cbDomainName);
				token = Marshal.AllocHGlobal(cbSid);

				bool rtnValue = LookupAccountName(null, Environment.UserName, token, ref cbSid, domainName, ref cbDomainName, out eUse);
				if (rtnValue == false)
				{
					Marshal.FreeHGlobal(token);
				}
				else
				{
					rtnValue = ConvertSidToStringSid(token, ref strSid);

					if (rtnValue == false)
					{
						Marshal.FreeHGlobal(token);
					}
					else
					{
						Marshal.FreeHGlobal(token);
						return strSid;
					}
				}
			}

			return strSid;
		}

		/// <summary>
		/// Opens the process token with query access and reads its TokenUser structure into a fixed
		/// buffer. It then converts the user SID to a string so Wait can compare it with
		/// GetCurrentUserSid. If the token cannot be opened, the result is the empty string.
		/// </summary>
		private static string GetProcessSid(IntPtr processHandle)
		{
			string sid = string.Empty;
			IntPtr accessToken = IntPtr.Zero;

			if (OpenProcessToken(processHandle, TOKEN_QUERY, ref accessToken))
			{
				int tokenReturnLength = MAX_TOKENINFORMATION_LENGTH;
				IntPtr tokenStruct = Marshal.AllocHGlobal(tokenReturnLength);
				GetTokenInformation(accessToken, TOKEN_INFORMATION_CLASS.TokenUser, tokenStruct, tokenReturnLength, ref tokenReturnLength);
				TOKEN_USER tokenUser = (TOKEN_USER)Marshal.PtrToStructure(tokenStruct, typeof(TOKEN_USER));
				sid = null;
				ConvertSidToStringSid(tokenUser.User.Sid, ref sid);
				Marshal.FreeHGlobal(tokenStruct);
				CloseHandle(accessToken);
			}
			return sid;
		}

		static Program()
		{
			m_debugMode = false;
			m_config = new Configuration();
		}

		public static bool DebugMode
		{
			get
			{
				return m_debugMode;
			}
		}

		/// <summary>
		/// Falls back to the bare process name when reading MainModule throws, so the caller always
		/// gets a string to match against.
		/// </summary>
		private static string GetProcessFullName(Process process)
		{
			string exeName = process.ProcessName;
			try
			{
				exeName = process.MainModule.FileName;
			}
			catch
			{
			}
			return exeName;
		}

		public static string GetLocalFilePath(string filename)
		{
			return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), filename);
		}

		/// <summary>
		/// Collects every running process whose full path contains waitForExeName as a
		/// case-sensitive substring and whose owner SID equals the current user's. It then blocks
		/// until all of them have exited.
		/// </summary>
		public static void Wait(string waitForExeName)
		{
			if (string.IsNullOrEmpty(waitForExeName))
			{
				// Nothing to do
				return;
			}

			List<Process> waitList = new List<Process>(10);

			string userSid = GetCurrentUserSid();
			foreach (Process process in Process.GetProcesses())
			{
				try
				{
					string exeName = GetProcessFullName(process);
					if (exeName.Contains(waitForExeName))
					{
						// Reading Handle or the token can throw for processes this user cannot
						// open; the empty catch simply skips those processes.
						string sid = GetProcessSid(process.Handle);
						if (sid == userSid)
						{
							waitList.Add(process);
						}
					}
				}
				catch
				{
				}
			}

			// Only the head of the list is checked; the one-second timeout lets HasExited be
			// rechecked, and the process is removed once it has exited.
			while (waitList.Count > 0)
			{
				Process process = waitList[0];
				if (!process.HasExited)
				{
					process.WaitForExit(1000);
				}
				if (process.HasExited)
				{
					waitList.Remove(process);
				}
			}
		}

		/// <summary>
		/// Runs each configured item in order, skipping items flagged for the other OS bitness.
		/// Each item's text is split into an executable path relative to the program's folder plus
		/// arguments. Every started process is waited on before the next item begins.
		/// </summary>
		public static void LaunchList()
		{
			foreach (Configuration.LaunchItem item in m_config.LaunchList)
			{
				bool can_run = true;

				if (item.OSBits != Configuration.RequiredOSBits.None)
				{
					// An item is skipped on a bitness it is not flagged for; None, or both flags,
					// runs everywhere.
					if (!item.OSBits.HasFlag(Configuration.RequiredOSBits.x64) && Environment.Is64BitOperatingSystem)
					{
						if (DebugMode)
						{
							MessageBox.Show(string.Format("\'{0}\'\nRequires 32-bit Windows... skipped.", item.Text));
						}
						can_run = false;
					}

					if (!item.OSBits.HasFlag(Configuration.RequiredOSBits.x32) && !Environment.Is64BitOperatingSystem)
					{
						if (DebugMode)
						{
							MessageBox.Show(string.Format("\'{0}\'\nRequires 64-bit Windows... skipped.", item.Text));
						}
						can_run = false;
					}
				}

				if (can_run)
				{
					if (DebugMode)
					{
						MessageBox.Show(string.Format("Launch ({0}): {1}.", item.OSBits, item.Text));
					}

					// Collapses runs of whitespace so the split yields clean words. For example,
					// "Drivers  Setup.exe /quiet" gives ["Drivers", "Setup.exe", "/quiet"].
					string text = Regex.Replace(item.Text, @"\s{2,}", " ");
					string[] pieces = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					if (pieces.Length > 0)
					{
						if (DebugMode)
						{
							MessageBox.Show("Get FileName");
						}
						string filename = GetLocalFilePath(pieces[0]);
						int i = 1;
						// Appends words until the path exists, so unquoted paths with spaces work.
						// With the example, if "Drivers" is missing, "Drivers Setup.exe" is tried;
						// i ends at 2 and the arguments become "/quiet". If no prefix exists, i
						// reaches pieces.Length and the File.Exists check below skips the item.
						while (!File.Exists(filename) && (i < pieces.Length))
						{
							filename = string.Format("{0} {1}", filename, pieces[i++]);
						}

						if (DebugMode)
						{
							MessageBox.Show("Get Arguments");
						}
						string arguments = string.Empty;
						if (i < pieces.Length)
						{
							arguments = string.Join(" ", pieces, i, pieces.Length - i);
						}

						if (DebugMode)
						{
							MessageBox.Show("FileName: " + filename);
						}
						if (DebugMode)
						{
							MessageBox.Show("Arguments: " + arguments);
						}
						if (!string.IsNullOrEmpty(filename) && File.Exists(filename))
						{
							ProcessStartInfo psi = new ProcessStartInfo(filename);
							psi.WorkingDirectory = Path.GetDirectoryName(filename);
							psi.Arguments = arguments;
							Process process = Process.Start(psi);
							try
							{
								// If Process.Start returned null, the MainWindowHandle access
								// throws here and is swallowed; the null check below then skips
								// the wait.
								Win32.BringWindowToTop(process.MainWindowHandle);
							}
							catch
							{
							}
							if (process != null)
							{
								// An unbounded wait, so items run strictly one after another.
								process.WaitForExit();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Starts one file through the shell with its own folder as working directory. It waits for
		/// the file's process only when wait is true and a process object was returned. Missing or
		/// empty paths do nothing.
		/// </summary>
		public static void LaunchFile(string filePath, bool wait)
		{
			if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
			{
				ProcessStartInfo psi = new ProcessStartInfo(filePath);
				psi.WorkingDirectory = Path.GetDirectoryName(filePath);
				psi.UseShellExecute = true;
				Process process = Process.Start(psi);
				try
				{
					SetActiveWindow(process.MainWindowHandle);
				}
				catch
				{
				}
				if (wait && process != null)
				{
					process.WaitForExit();
				}
			}
		}

		/// <summary>
		/// Uses the application's product name as the message box title.
		/// </summary>
		public static void ShowErrorMessage(string message)
		{
			ShowErrorMessage(Application.ProductName, message);
		}

		public static void ShowErrorMessage(string title, string message)
		{
			MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		[STAThread]
		static void Main()
		{
			int exitcode = 0;
			Application.EnableVisualStyles();

			// The default configuration sits next to the executable with its extension changed to
			// .xml.
			string configFile = Path.ChangeExtension(Application.ExecutablePath, ".xml");

			string[] cmdArgs = Environment.GetCommandLineArgs();
			if (cmdArgs.Length > 1)
			{
				// Path.Combine returns an absolute argument unchanged, so both absolute paths and
				// paths relative to the executable's folder work.
				configFile = GetLocalFilePath(cmdArgs[1]);
			}

			// Switches are read only from index 2 onward, so /debug takes effect only after a
			// configuration argument.
			for (int i = 2; i < cmdArgs.Length; i++)
			{
				if (cmdArgs[i].ToLower() == "/debug")
				{
					m_debugMode = true;
				}
			}

			try
			{
				m_config.Load(configFile);

				try
				{
					Wait(m_config.WaitForExeName);

					bool OKtoLaunchEverything = true;

					// Closing the dialog with any result other than OK skips the whole launch
					// list.
					if (m_config.ShowDialog)
					{
						Dialog dlg = new Dialog();
						dlg.DialogTitle = m_config.Title;
						dlg.DialogHeading = m_config.DialogHeading;
						dlg.DialogText = m_config.DialogText;
						dlg.DialogImage = m_config.DialogImage;
						dlg.DialogAllowCancel = m_config.DialogAllowCancel;
						dlg.Instructions = GetLocalFilePath(m_config.Instructions);
						DialogResult result = dlg.ShowDialog();
						OKtoLaunchEverything = (result == DialogResult.OK);
						dlg.Dispose();

					}

					if (OKtoLaunchEverything)
					{
						LaunchList();
					}
				}
				catch
				{
					// Failures after the configuration loaded are reported with its own title and
					// error text.
					ShowErrorMessage(m_config.Title, m_config.ErrorText);
				}
			}
			catch
			{
				// Load failures cannot use configured text, so the message names the file instead.
				ShowErrorMessage(string.Format("Error loading {0}.", configFile));
			}

			// exitcode stays 0 on every path, including after an error message.
			Environment.ExitCode = exitcode;
		}
	}
}
