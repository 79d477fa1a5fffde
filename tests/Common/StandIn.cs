using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Tests
{
	/// <summary>
	/// Starts a device stand-in (stubs/devices/standin.py) on a pseudo-terminal linked as /dev/ttyUSB&lt;n&gt; and
	/// registered as a serial port; Dispose stops it.
	/// </summary>
	public sealed class StandIn : IDisposable
	{
		Process m_process;

		public string PortName { get; private set; }

		public StandIn(string device, int number, params string[] args)
		{
			PortName = "/dev/ttyUSB" + number;
			string script = Path.Combine(Root, "stubs", "devices", "standin.py");
			ProcessStartInfo info = new ProcessStartInfo("python3", string.Format("\"{0}\" {1} {2} {3}", script, device, PortName, string.Join(" ", args)));
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			m_process = Process.Start(info);
			string line = m_process.StandardOutput.ReadLine();
			if (line == null || !line.StartsWith("ready"))
				throw new InvalidOperationException("stand-in did not start: " + device);
		}

		/// <summary>The root of the work tree (the folder that holds stubs/).</summary>
		public static string Root
		{
			get
			{
				string dir = AppDomain.CurrentDomain.BaseDirectory;
				while (dir != null && !Directory.Exists(Path.Combine(dir, "stubs")))
					dir = Path.GetDirectoryName(dir.TrimEnd('/'));
				return dir;
			}
		}

		public void Dispose()
		{
			if (m_process != null && !m_process.HasExited)
			{
				Process.Start("kill", "-TERM " + m_process.Id).WaitForExit();
				m_process.WaitForExit(3000);
			}
			m_process = null;
		}
	}
}
