/*
 * Runs the OEMSetup and PlatformSetup programs as real processes against XML configs, command
 * lines and script files written into a fresh temporary folder, and checks what they did. Small
 * shell scripts act as the launched programs, and each appends its name and arguments to a shared
 * log.txt, so the order and arguments of launches can be read back as one string. Dialogs are
 * found and clicked through X11, and exit codes are checked after each run. Dispose deletes the
 * folder.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using Xunit;

namespace Tests.Setup
{
	/// <summary>OEMSetup (026) and PlatformSetup (027), each run as a process from bin/ on files made for the run.</summary>
	public class SetupTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own folder and log.
		/// </summary>
		readonly string m_dir = Path.Combine(Path.GetTempPath(), "setup-tests-" + Guid.NewGuid().ToString("N"));
		string Log { get { return Path.Combine(m_dir, "log.txt"); } }

		public SetupTests() { Directory.CreateDirectory(m_dir); }

		/// <summary>
		/// Cleanup errors are swallowed so that a failed delete never hides the test's own result.
		/// </summary>
		public void Dispose() { try { Directory.Delete(m_dir, true); } catch { } }

		/// <summary>A shell script that appends its name and arguments to log.txt.</summary>
		string Script(string path, int sleepMs = 0)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			// The delay is written in seconds, so 500 ms becomes "sleep 0.5" and the default 0
			// becomes "sleep 0". With no arguments, $* is empty and the line still ends in a
			// space, which is why expected logs read "a.sh |".
			File.WriteAllText(path, string.Format("#!/bin/sh\nsleep {0}\necho \"$(basename $0) $*\" >> '{1}'\n", sleepMs / 1000.0, Log));
			// Waiting for chmod makes the script executable before any test launches it.
			Process.Start("chmod", "+x '" + path + "'").WaitForExit();
			return path;
		}

		/// <summary>
		/// Each newline becomes "|", so two runs log "x |y |". When no script ran, the log doesn't
		/// exist and the result is "", which the tests compare against.
		/// </summary>
		string Lines() { return File.Exists(Log) ? File.ReadAllText(Log).Replace("\n", "|") : ""; }

		string OemConfig(string body)
		{
			string path = Path.Combine(m_dir, "setup.xml");
			File.WriteAllText(path, "<?xml version=\"1.0\"?><setup><title>Test Setup</title>" + body + "</setup>");
			return path;
		}

		[Fact]
		public void OEMSetup_DialogShowsConfigurationAndOkRunsEachItemInOrder()
		{
			string a = Script(Path.Combine(m_dir, "a.sh"), 500), b = Script(Path.Combine(m_dir, "b.sh"));
			string image = Path.Combine(m_dir, "logo.png"), pdf = Path.Combine(m_dir, "manual.pdf");
			using (Bitmap bitmap = new Bitmap(20, 20)) bitmap.Save(image);
			File.WriteAllText(pdf, "");
			// The expected log has "first arg" with single spaces, so the extra spaces only pass
			// if the arguments reach the script separately. Of the x32 and x64 entries, only the
			// one matching the OS bitness is expected to run.
			string config = OemConfig(string.Format("<dialogHeading>Welcome Heading</dialogHeading><dialogImage>{0}</dialogImage>" +
				"<dialogText><dialogTextLine>Line one</dialogTextLine></dialogText><instructions>{1}</instructions><launchExeList>" +
				"<launchExeName>{2}   first  arg</launchExeName><launchExeName x32=\"true\">{3} only32</launchExeName>" +
				"<launchExeName x64=\"true\">{3} only64</launchExeName></launchExeList>", image, pdf, a, b));
			using (X11 x = new X11("OEMSetup.exe", "\"" + config + "\" /debug"))
			{
				Assert.NotNull(x.Find("Test Setup"));
				Assert.NotNull(x.Find("Welcome Heading"));
				Assert.NotNull(x.Find("Instructions"));
				x.Click("OK");
				// WaitForExit returning false means the process is still alive 1.5 s after OK.
				Assert.False(x.Process.WaitForExit(1500), "/debug shows each step in a message box");
				Assert.Equal(0, x.ExitCode());
			}
			// a.sh sleeps before writing, so b.sh writing after it shows each item was waited for.
			Assert.Equal((Environment.Is64BitOperatingSystem ? "a.sh first arg|b.sh only64|" : "a.sh first arg|b.sh only32|"), Lines());
		}

		[Fact]
		public void OEMSetup_CancelRunsNothing()
		{
			string config = OemConfig("<launchExeList><launchExeName>" + Script(Path.Combine(m_dir, "a.sh")) + "</launchExeName></launchExeList>");
			using (X11 x = new X11("OEMSetup.exe", "\"" + config + "\""))
			{
				x.Click("Cancel");
				Assert.Equal(0, x.ExitCode(pressOk: false));
			}
			Assert.Equal("", Lines());
		}

		[Fact]
		public void OEMSetup_WaitsForTheNamedProgramOfTheCurrentUser()
		{
			// The random suffix gives the waited-for process a name that no other running program
			// shares.
			string sleeper = Path.Combine(m_dir, "waitme" + Guid.NewGuid().ToString("N").Substring(0, 6));
			File.Copy("/bin/sleep", sleeper);
			Process.Start("chmod", "+x '" + sleeper + "'").WaitForExit();
			// This runs for about 2 seconds, which is longer than OEMSetup would otherwise take.
			Process running = Process.Start(sleeper, "2");
			string config = OemConfig(string.Format("<showDialog>false</showDialog><waitForExeName>{0}</waitForExeName>" +
				"<launchExeList><launchExeName>{1}</launchExeName></launchExeList>", Path.GetFileName(sleeper), Script(Path.Combine(m_dir, "a.sh"))));
			using (X11 x = new X11("OEMSetup.exe", "\"" + config + "\""))
			{
				Assert.Equal(0, x.ExitCode(pressOk: false));
				// HasExited is read only after OEMSetup has exited, so the launch cannot have
				// begun before the sleeper ended.
				Assert.True(running.HasExited, "the launch list ran before the named program ended");
			}
			Assert.Equal("a.sh |", Lines());
		}

		[Fact]
		public void OEMSetup_MissingOrBrokenFileShowsErrorLoadingAndAFailingStepTheErrorText()
		{
			// A path with no file and an unclosed XML document are expected to produce the same
			// error box.
			foreach (string config in new[] { Path.Combine(m_dir, "none.xml"), OemConfig("<title>broken") })
				using (X11 x = new X11("OEMSetup.exe", "\"" + config + "\""))
				{
					Assert.NotNull(x.Find("OEMSetup"));	// the "Error loading" box, titled with the program's name
					Assert.Equal(0, x.ExitCode());
				}
			// An empty text file is expected to fail as a launch item, which brings up the
			// configured error text.
			string notRunnable = Path.Combine(m_dir, "notes.txt");
			File.WriteAllText(notRunnable, "");
			string failing = OemConfig("<showDialog>false</showDialog><errorText><errorTextLine>It failed</errorTextLine></errorText>" +
				"<launchExeList><launchExeName>" + notRunnable + "</launchExeName></launchExeList>");
			using (X11 x = new X11("OEMSetup.exe", "\"" + failing + "\""))
			{
				Assert.NotNull(x.Find("Test Setup"));	// the configured error text, titled with the configured title
				Assert.Equal(0, x.ExitCode());
			}
		}

		/// <summary>PlatformSetup copied to its own folder with the stand-ins it calls.</summary>
		string PlatformSetup()
		{
			string bin = Path.Combine(StandIn.Root, "bin");
			// The program and its libraries sit in the test folder, so PlatformFolder and the run
			// scripts resolve relative to it.
			foreach (string name in new[] { "PlatformSetup.exe", "PlatformSetup.exe.config", "libkernel32.so", "libuser32.so" })
				File.Copy(Path.Combine(bin, name), Path.Combine(m_dir, name));
			return Path.Combine(m_dir, "PlatformSetup.exe");
		}

		/// <summary>
		/// The folder is "Setup-64" or "Setup-32", matching the OS bitness.
		/// </summary>
		string PlatformFolder { get { return Path.Combine(m_dir, "Setup-" + (Environment.Is64BitOperatingSystem ? 64 : 32)); } }

		int RunPlatformSetup(string args)
		{
			using (X11 x = new X11(Path.Combine(m_dir, "PlatformSetup.exe"), args))
				return x.ExitCode();
		}

		[Fact]
		public void PlatformSetup_RunsTheDefaultSetupFromTheFallbackFolder()
		{
			PlatformSetup();
			Script(Path.Combine(PlatformFolder, "setup.exe"));
			Assert.Equal(0, RunPlatformSetup(""));
			Assert.Equal("setup.exe |", Lines());
		}

		[Fact]
		public void PlatformSetup_RunAndCopyFromTheCommandLineAndAScript()
		{
			PlatformSetup();
			Script(Path.Combine(PlatformFolder, "setup.exe"));
			Script(Path.Combine(PlatformFolder, "tool.sh"));
			File.WriteAllText(Path.Combine(PlatformFolder, "lib1.dll"), "1");
			File.WriteAllText(Path.Combine(PlatformFolder, "lib2.dll"), "2");
			string target = Path.Combine(m_dir, "target");
			Directory.CreateDirectory(target);
			Assert.Equal(0, RunPlatformSetup("/run=tool.sh /copy=lib1.dll"));
			Assert.True(File.Exists(Path.Combine(m_dir, "lib1.dll")));	// no directory: beside the program
			// Each script line holds one command. The copy line uses a wildcard, and the target
			// directory follows the comma.
			File.WriteAllText(Path.Combine(m_dir, "script.txt"), "/run=tool.sh\n/copy=lib*.dll," + target + "\n");
			Assert.Equal(0, RunPlatformSetup("/script=script.txt"));
			string[] copied = Array.ConvertAll(Directory.GetFiles(target), Path.GetFileName);
			Array.Sort(copied);
			Assert.Equal(new[] { "lib1.dll", "lib2.dll" }, copied);
			Assert.Equal("tool.sh |tool.sh |", Lines());	// the commands replace the default setup.exe
			// 0xFFFF & 0xFF is 255, the status expected when the copy target directory doesn't
			// exist.
			Assert.Equal(0xFFFF & 0xFF, RunPlatformSetup("/copy=lib1.dll," + Path.Combine(m_dir, "missing")));
		}

		[Fact]
		public void PlatformSetup_TestIsADryRunAndDebugShowsEachStep()
		{
			PlatformSetup();
			Script(Path.Combine(PlatformFolder, "setup.exe"));
			// Under /test, neither setup.exe runs nor is it copied beside the program.
			Assert.Equal(0, RunPlatformSetup("/test /copy=setup.exe"));
			Assert.Equal("", Lines());
			Assert.False(File.Exists(Path.Combine(m_dir, "setup.exe")));
			using (X11 x = new X11(Path.Combine(m_dir, "PlatformSetup.exe"), "/debug"))
			{
				Assert.NotNull(x.Find("PlatformSetup"));	// the command line message
				Assert.Equal(0, x.ExitCode());
			}
			// After the /debug run, only the default setup.exe has run.
			Assert.Equal("setup.exe |", Lines());
		}

		[Fact]
		public void PlatformSetup_MissingPlatformFolderFails()
		{
			PlatformSetup();
			// ERROR_FAILED (0xFFFF) as a process exit status keeps its low byte.
			Assert.Equal(0xFFFF & 0xFF, RunPlatformSetup(""));
		}
	}
}
