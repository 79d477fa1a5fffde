using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Tests.MelveNix
{
	public class ToolsTests
	{
		/// <summary>A FirmwareUpdate that the given process started (from /proc), or 0.</summary>
		static int FirmwareUpdateProcess(int parent)
		{
			foreach (string dir in Directory.GetDirectories("/proc"))
			{
				try
				{
					string stat = File.ReadAllText(Path.Combine(dir, "stat"));
					string[] fields = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');	// state, ppid, ...
					if (fields[1] == parent.ToString() && File.ReadAllText(Path.Combine(dir, "cmdline")).Contains("FirmwareUpdate.exe"))
						return int.Parse(Path.GetFileName(dir));
				}
				catch (IOException) { }
				catch (UnauthorizedAccessException) { }
			}
			return 0;
		}

		/// <summary>
		/// The program from bin/, as installed: Tools > Firmware Update starts &lt;MelveNix&gt;/Firmware Update/FirmwareUpdate.exe
		/// (the build links that folder to bin/), whose window opens.
		/// </summary>
		[Fact]
		public void FirmwareUpdateIsLaunchedFromTheMelveNixFolder()
		{
			using (X11 program = new X11("MelveNixControlPro.exe", "/nosplash"))
			{
				X11.Window? main = program.Find("MelveNixControlPro v", 20000);
				Assert.NotNull(main);
				Thread.Sleep(1000);
				program.Click(main.Value.X + main.Value.Width / 2, main.Value.Y + main.Value.Height / 2);
				foreach (uint key in new uint[] { 0xffe9, 't', X11.Return })	// Alt, T (Tools): Firmware Update is the first item
				{
					program.Key(key);
					Thread.Sleep(500);
				}
				Assert.NotNull(program.Find("Firmware Update", 30000));
				Process.GetProcessById(FirmwareUpdateProcess(program.Process.Id)).Kill();
			}
		}
	}
}
