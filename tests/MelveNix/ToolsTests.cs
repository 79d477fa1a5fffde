using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using MelveNixControlPro;
using Xunit;

namespace Tests.MelveNix
{
	public class ToolsTests
	{
		/// <summary>A FirmwareUpdate this test process started (from /proc), or 0.</summary>
		static int FirmwareUpdateProcess()
		{
			string self = Process.GetCurrentProcess().Id.ToString();
			foreach (string dir in Directory.GetDirectories("/proc"))
			{
				try
				{
					string stat = File.ReadAllText(Path.Combine(dir, "stat"));
					string[] fields = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');	// state, ppid, ...
					if (fields[1] == self && File.ReadAllText(Path.Combine(dir, "cmdline")).Contains("FirmwareUpdate.exe"))
						return int.Parse(Path.GetFileName(dir));
				}
				catch (IOException) { }
				catch (UnauthorizedAccessException) { }
			}
			return 0;
		}

		[Fact]
		public void FirmwareUpdateIsLaunchedFromTheMelveNixFolder()
		{
			Ui.Set(typeof(Program), "m_showSplash", false);
			using (MainForm form = new MainForm())
			{
				form.Show();
				ToolStripMenuItem tools = Ui.Get<ToolStripMenuItem>(form, "m_toolsMenuItem");
				ToolStripMenuItem update = Ui.Get<ToolStripMenuItem>(form, "m_toolsFirmwareUpdateMenuItem");
				// The installed layout: <MelveNix>\<this program's folder>, <MelveNix>\Firmware Update.
				string installed = Path.Combine(Directory.GetParent(Application.StartupPath).FullName, "Firmware Update\\FirmwareUpdate.exe");
				Assert.Equal(installed, update.Tag);
				Ui.Call(form, "OnToolStripMenuItem_DropDownOpening", tools, EventArgs.Empty);
				Assert.False(update.Enabled);	// not installed beside the test runner

				Ui.Set(form, "m_firmwareUpdatePath", update.Tag = Path.Combine(StandIn.Root, "bin", "FirmwareUpdate.exe"));
				Ui.Call(form, "OnToolStripMenuItem_DropDownOpening", tools, EventArgs.Empty);
				Assert.True(update.Enabled);
				Ui.Call(form, "OnLaunchFileMenuItem_Click", update, EventArgs.Empty);
				int process = 0;
				Assert.True(Ui.WaitFor(() => (process = FirmwareUpdateProcess()) != 0, 10000));
				Process.GetProcessById(process).Kill();
				form.Close();
			}
		}
	}
}
