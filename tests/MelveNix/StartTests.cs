using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LORRIRIA.MelveNix;
using MelveNixControlPro;
using Xunit;

namespace Tests.MelveNix
{
	public class StartTests
	{
		[Fact]
		public void StartsWithSplashAndTitle()
		{
			Ui.Set(typeof(Program), "m_showSplash", true);
			Ui.Call(typeof(Program), "ProcessCommandLine", (object)new[] { "MelveNixControlPro.exe" });
			Assert.True(Program.ShowSplash);
			bool splash = false;
			Ui.OnShown<SplashForm>(f => splash = true);
			using (MainForm form = new MainForm())
			{
				form.WindowState = FormWindowState.Normal;
				form.Show();	// OnShown shows the splash modally until its timer closes it
				Assert.True(Ui.WaitFor(() => splash, 5000));
				Assert.Matches(new Regex(@"^\S+ v\d+\.\d\d (ALPHA|BETA|) ?\(x(64|32)\)$"), form.Text);
				form.Close();
			}
		}

		/// <summary>The program itself, from its start: splash, main window, the command line's data file.</summary>
		[Fact]
		public void ProgramStartsAndOpensTheCommandLineFile()
		{
			string path = Path.Combine(Path.GetTempPath(), "melvenix-program.hdf");
			File.WriteAllText(path, "not a Jet database");
			using (X11 program = new X11("MelveNixControlPro.exe", "\"" + path + "\""))
			{
				Assert.NotNull(program.Find("Version ", 20000));		// the splash
				Assert.NotNull(program.Find("MelveNixControlPro v"));	// the main window's title
				Assert.NotNull(program.Find("MelveNixControlPro Error"));	// the file is opened through OleDb, which Mono lacks
				Assert.False(program.Process.HasExited);
			}
		}

		/// <summary>/nosplash, in any case, skips the splash; another argument names the data file to open.</summary>
		[Fact]
		public void CommandLineSkipsSplashAndNamesDataFile()
		{
			string path = Path.Combine(Path.GetTempPath(), "melvenix-start.hdf");
			Ui.Call(typeof(Program), "ProcessCommandLine", (object)new[] { "MelveNixControlPro.exe", "/NoSplash", path });
			Assert.False(Program.ShowSplash);
			Assert.Equal(path, Program.OpenFile);
			Ui.Set(typeof(Program), "m_showSplash", true);
			Ui.Set(typeof(Program), "m_openFile", "");
		}
	}
}
