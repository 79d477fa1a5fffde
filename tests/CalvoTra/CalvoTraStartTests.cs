using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests.CalvoTra
{
	public class CalvoTraStartTests
	{
		/// <summary>
		/// CalvoTra's start (README command) under this test's Xvfb display: its LonTester's LDVPort is
		/// refused by the licence check, and Main shows that refusal in an error box titled with the
		/// program's name instead of opening the main window ("CalvoTra v...").
		/// </summary>
		[Fact]
		public void StartShowsTheLicenceRefusalAsAnError()
		{
			string bin = Path.Combine(StandIn.Root, "bin");
			ProcessStartInfo info = new ProcessStartInfo("mono", "--trace=E:LORRIRIA.LDV.LDVException CalvoTra.exe");
			info.WorkingDirectory = bin;
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			StringBuilder output = new StringBuilder();
			using (Process process = Process.Start(info))
			{
				process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
				process.BeginOutputReadLine();
				string windows = "";
				try
				{
					for (int i = 0; i < 300 && !windows.Contains("\"CalvoTra\""); i++)
					{
						Thread.Sleep(100);
						windows = WindowNames();
					}
				}
				finally
				{
					if (!process.HasExited) process.Kill();
					process.WaitForExit(5000);
				}
				Assert.Contains("\"CalvoTra\"", windows);
				Assert.DoesNotContain("\"CalvoTra v", windows);
				lock (output)
					Assert.Contains("LDVException: LORRIRIA.LDV is not licensed for use with this application", output.ToString());
			}
		}

		/// <summary>The names of the display's windows, as xwininfo lists them.</summary>
		static string WindowNames()
		{
			ProcessStartInfo info = new ProcessStartInfo("xwininfo", "-root -tree");
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			using (Process process = Process.Start(info))
			{
				string text = process.StandardOutput.ReadToEnd();
				process.WaitForExit(5000);
				return text;
			}
		}
	}
}
