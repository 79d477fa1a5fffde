/*
 * Checks two settings stores by saving and reading back. LORRIRIA.ProgramSettings is tested
 * through a subclass aimed at a temporary file. CommTest.ProgramSettings groups nest under a root
 * and share its store in the user's application data folder. The last test swaps in a damaged
 * CommTest file and restores whatever was there afterwards.
 */
using System;
using System.IO;
using Xunit;

namespace Tests.Core
{
	/// <summary>The core's settings, kept in a file of the test's own.</summary>
	class FileSettings : LORRIRIA.ProgramSettings
	{
		/// <summary>
		/// Static, so every FileSettings made after it is set, including the reader below, uses one
		/// file; it must be set before construction.
		/// </summary>
		public static string Path;
		protected override string GetFileName() { return Path; }
	}

	public class SettingsTests
	{
		[Fact]
		public void CoreSettingsSaveAndReadBack()
		{
			// A new GUID-named file in the temp folder for each run, deleted in finally.
			FileSettings.Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + " Settings.xml");
			try
			{
				FileSettings settings = new FileSettings();
				Assert.False(settings.Modified);
				settings["PortName"].AsString = "/dev/ttyUSB0";
				Assert.True(settings.Modified);
				settings["Baud"].AsInt = 19200;
				settings.Section("Display")["Fahrenheit"].AsBool = true;
				// Two views of one section both ask for a new setting: they share one node.
				LORRIRIA.ProgramSettings first = settings.Section("Window"), second = settings.Section("Window");
				first["Left"].AsInt = 10;
				// The later write wins: 20 is read back below, which holds only if both views
				// write one node.
				second["Left"].AsInt = 20;
				settings.Save();
				// Save clears Modified.
				Assert.False(settings.Modified);

				FileSettings read = new FileSettings();
				Assert.Equal("/dev/ttyUSB0", read["PortName"].AsString);
				Assert.Equal(19200, read["Baud"].AsInt);
				Assert.True(read.Section("Display")["Fahrenheit"].AsBool);
				Assert.Equal(20, read.Section("Window")["Left"].AsInt);
				// A setting absent from the file yields the default passed to GetAsInt.
				Assert.Equal(7, read["Missing"].GetAsInt(7));
			}
			finally { File.Delete(FileSettings.Path); }
		}

		[Fact]
		public void CommTestGroupsShareOneStore()
		{
			// A parent argument nests a group: SerialTester and N2Tester sit under root, and Port
			// under SerialTester. Saving root writes them all.
			CommTest.ProgramSettings root = new CommTest.ProgramSettings();
			CommTest.ProgramSettings serial = new CommTest.ProgramSettings("SerialTester", root);
			CommTest.ProgramSettings port = new CommTest.ProgramSettings("Port", serial);
			// A GUID value shows that the read below comes from this save and not from an earlier
			// run.
			string value = Guid.NewGuid().ToString("N");
			serial["PortName"] = value;
			port[DayOfWeek.Monday] = "9600";
			new CommTest.ProgramSettings("N2Tester", root)["PortName"] = "COM3";
			root.Save();

			CommTest.ProgramSettings root2 = new CommTest.ProgramSettings();
			Assert.Equal(value, new CommTest.ProgramSettings("SerialTester", root2)["PortName"]);
			Assert.Equal("9600", new CommTest.ProgramSettings("Port", new CommTest.ProgramSettings("SerialTester", root2))[DayOfWeek.Monday]);
			// The enum key is stored as "Monday" but under Port, so root2 has no such setting.
			Assert.Null(root2["Monday"]);
			Assert.Equal("COM3", new CommTest.ProgramSettings("N2Tester", root2)["PortName"]);
			// PortName set in the groups does not show up at root level.
			Assert.Null(root2["PortName"]);
			// A dot in a setting name throws FormatException.
			Assert.Throws<FormatException>(() => serial["Port.Name"]);
		}

		[Fact]
		public void CommTestDamagedFileIsKeptOnSave()
		{
			// The runner has no entry assembly, so the store's company and product names are those of CommTest.
			string name = typeof(CommTest.ProgramSettings).Assembly.GetName().Name;
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), name, name, name + " Program Settings.xml");
			// Any existing file is kept in memory and written back in finally; if there was none,
			// the test's file is deleted.
			string kept = File.Exists(path) ? File.ReadAllText(path) : null;
			// The XML stops inside an element, so it cannot be parsed.
			string damaged = "<?xml version=\"1.0\"?><programSettings><settings xmlns=\"http://www.vendor.example/melvenix\"><setting><name>PortName</name>";
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllText(path, damaged);
				CommTest.ProgramSettings settings = new CommTest.ProgramSettings();
				settings["PortName"] = "COM2";
				settings.Save();
				// After Save the damaged text must be unchanged on disk, so the unreadable file is
				// not overwritten.
				Assert.Equal(damaged, File.ReadAllText(path));
			}
			finally { if (kept != null) File.WriteAllText(path, kept); else File.Delete(path); }
		}
	}
}
