using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests.Firmware
{
	/// <summary>FirmwareUpdate (005) run as a process from bin/ against the bootloader stand-in on /dev/ttyUSB24.</summary>
	public class FirmwareUpdateTests : IDisposable
	{
		public const int Port = 24;
		readonly string m_dir = Path.Combine(Path.GetTempPath(), "firmware-tests-" + Guid.NewGuid().ToString("N"));

		public FirmwareUpdateTests() { Directory.CreateDirectory(m_dir); }

		public void Dispose()
		{
			foreach (string path in m_cleanup.Concat(new[] { ErrorLog }))
				File.Delete(path);
			try { Directory.Delete(m_dir, true); } catch { }
		}

		string Received { get { return Path.Combine(m_dir, "received.hex"); } }

		static string ErrorLog { get { return Path.Combine(StandIn.Root, "bin", "ErrorLog.txt"); } }

		/// <summary>An Intel HEX record line.</summary>
		public static string Record(int address, int type, params byte[] data)
		{
			byte[] bytes = new byte[] { (byte)data.Length, (byte)(address >> 8), (byte)address, (byte)type }.Concat(data).ToArray();
			return ":" + BitConverter.ToString(bytes).Replace("-", "") + ((byte)-bytes.Sum(b => b)).ToString("X2");
		}

		/// <summary>A file of `count` data records of 16 bytes and one of 8 after an extended linear address
		/// record, then EOF: sent in chunks of 16 (ConfigurationFile.xml), each record goes as it is.</summary>
		public static string[] Records(int count)
		{
			return new[] { Record(0, 4, 0, 0) }
				.Concat(Enumerable.Range(0, count + 1).Select(i => Record(i * 16, 0, Enumerable.Range(i * 16, i < count ? 16 : 8).Select(b => (byte)b).ToArray())))
				.Concat(new[] { Record(0, 1) }).ToArray();
		}

		string HexFile(string[] lines, string name = "firmware.hex")
		{
			string path = Path.Combine(m_dir, name);
			File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n");
			return path;
		}

		X11 Start(string args)
		{
			return new X11("FirmwareUpdate.exe", "/nosplash /allports " + args);
		}

		/// <summary>Chooses the stand-in's port in the port list, as a user would (the list may hold other ports).</summary>
		static void ChoosePort(X11 x)
		{
			string[] ports = new LORRIRIA.SerialPort.SerialPortList().Select(p => p.PortName).Where(FirmwareUpdate.FirmwarePort.IsPortAvailable).ToArray();
			X11.Window label = x.Find("Port:").Value;	// the list is beside its label (MainForm.Designer.cs)
			x.Click(label.X + 56 + 159, label.Y + 9);
			Thread.Sleep(300);
			X11.Window list = x.Windows().Last(w => w.Width == 318 && w.Y > label.Y + 15);	// the list that dropped down below the box
			int row = (list.Height - 2) / ports.Length;
			x.Click(list.X + 50, list.Y + 1 + row * Array.IndexOf(ports, "/dev/ttyUSB" + Port) + row / 2);
			Thread.Sleep(300);
		}

		static void WaitFor(Func<bool> done, int timeout = 20000)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done())
			{
				Assert.True(watch.ElapsedMilliseconds < timeout, "timed out");
				Thread.Sleep(100);
			}
		}

		/// <summary>Clicks a point of the main window's client area (MainForm.Designer.cs), found from the "Port:"
		/// label at (16, 34) of the client area.</summary>
		static void ClickClient(X11 x, int clientX, int clientY)
		{
			X11.Window label = x.Find("Port:").Value;
			x.Click(label.X - 16 + clientX, label.Y - 34 + clientY);
		}

		/// <summary>Opens a menu of the menu strip (File at x 20, Tools at x 60) and clicks its first item.</summary>
		static void ClickMenu(X11 x, int menuX)
		{
			ClickClient(x, menuX, 12);
			Thread.Sleep(300);
			X11.Window menu = x.Windows().Last(w => w.Name == "" && w.Width > 60 && w.Height < 60);
			x.Click(menu.X + 40, menu.Y + 12);
		}

		/// <summary>A script at bin/&lt;name&gt; that notes it ran; Dispose removes it.</summary>
		string Launchable(string name)
		{
			string path = Path.Combine(StandIn.Root, "bin", name);
			File.WriteAllText(path, "#!/bin/sh\necho ran > '" + Path.Combine(m_dir, name + ".ran") + "'\n");
			Process.Start("chmod", "+x '" + path + "'").WaitForExit();
			m_cleanup.Add(path);
			return Path.Combine(m_dir, name + ".ran");
		}

		readonly System.Collections.Generic.List<string> m_cleanup = new System.Collections.Generic.List<string>();

		[Fact]
		public void Start_WithAndWithoutSplash_TitleFromTheConfiguration()
		{
			using (X11 x = new X11("FirmwareUpdate.exe", ""))
			{
				Assert.NotNull(x.Find("Version "));	// the splash
				Assert.NotNull(x.Find("Firmware Update 1.00"));	// ConfigurationFile.xml's title and the version
				Assert.Null(x.Find("Version ", 0));
			}
			using (X11 x = Start(""))
			{
				Assert.NotNull(x.Find("Firmware Update 1.00"));
				Assert.Null(x.Find("Version ", 0));
			}
			// An external configuration beside the program, accepted when it asks.
			string external = Path.Combine(StandIn.Root, "bin", "ConfigurationFile.xml");
			m_cleanup.Add(external);
			File.WriteAllText(external, "<configuration><title>Other Title</title><transferSettingsList /></configuration>");
			using (X11 x = Start(""))
			{
				x.Click("Yes");
				Assert.NotNull(x.Find("Other Title 1.00"));
			}
		}

		[Fact]
		public void ChooseFile_RememberedBetweenRuns()
		{
			string first = HexFile(Records(1), "first.hex"), second = HexFile(Records(1), "second.hex");
			using (X11 x = Start("/file " + first))
			{
				Assert.NotNull(x.Find("first.hex"));
				x.Click("Exit");
				Assert.Equal(0, x.ExitCode(pressOk: false));
			}
			using (StandIn standIn = new StandIn("bootloader", Port))
			using (X11 x = Start(""))
			{
				Assert.NotNull(x.Find("first.hex"));	// the last file, from the registry
				ClickClient(x, 394 + 13, 24 + 34 + 12);	// the file button opens the file dialog
				Thread.Sleep(1000);
				foreach (char c in second)
					x.Key(c);
				x.Key(X11.Return);
				Assert.NotNull(x.Find("second.hex"));
			}
		}

		[Fact]
		public void ChooseFile_BadChecksumReportedWhenSent()
		{
			string[] lines = Records(2);
			string bad = lines[2].Substring(0, lines[2].Length - 2) + ((Convert.ToByte(lines[2].Substring(lines[2].Length - 2), 16) + 1) & 0xFF).ToString("X2");
			using (new StandIn("bootloader", Port))
			using (X11 x = Start("/file " + HexFile(lines.Select((l, i) => i == 2 ? bad : l).ToArray(), "checksum.hex")))
			{
				ChoosePort(x);
				x.Click("Update");
				Assert.NotNull(x.Find("FirmwareUpdate Error", 20000));
				Assert.NotNull(x.Find("Update Failed: Checksum Error"));
			}
		}

		[Fact]
		public void RefreshPorts_ListsAPortThatCameAfterTheStart()
		{
			string[] lines = Records(2);
			using (X11 x = Start("/file " + HexFile(lines)))
			{
				Assert.NotNull(x.Find("Firmware Update 1.00"));
				using (new StandIn("bootloader", Port, "out=" + Received))
				{
					Thread.Sleep(2500);	// the ports watcher looks once a second
					ClickClient(x, 394 + 13, 24 + 7 + 12);	// refresh
					ChoosePort(x);
					x.Click("Update");
					Assert.NotNull(x.Find("Update Completed", 20000));
				}
			}
			Assert.Equal(lines, File.ReadAllLines(Received));
		}

		[Fact]
		public void Update_CancelMidway()
		{
			string[] lines = Records(3000);
			using (new StandIn("bootloader", Port, "out=" + Received))
			using (X11 x = Start("/file " + HexFile(lines)))
			{
				ChoosePort(x);
				x.Click("Update");
				Assert.NotNull(x.Find("Sent ", 20000));
				x.Click("Cancel");
				Assert.NotNull(x.Find("Update Cancelled"));
			}
			Assert.InRange(File.ReadAllLines(Received).Length, 1, lines.Length - 1);
		}

		[Fact]
		public void Update_BadRecordShownAndLogged()
		{
			File.Delete(ErrorLog);
			using (new StandIn("bootloader", Port, "version=5", "noise=2"))
			using (X11 x = Start("/file " + HexFile(Records(4))))
			{
				ChoosePort(x);
				x.Click("Update");
				Assert.NotNull(x.Find("FirmwareUpdate Error", 20000));
				Assert.NotNull(x.Find("Update Failed: Communication Error."));
				Assert.Contains("Update Failed: Communication Error.", File.ReadAllText(ErrorLog));
			}
		}

		[Fact]
		public void Switches_DebugTransferExceptionsRtsCtsAndUsbPorts()
		{
			string[] lines = Records(2);
			using (new StandIn("bootloader", Port, "out=" + Received))
			using (X11 x = Start("/debug /transfer /file " + HexFile(lines)))
			{
				Assert.NotNull(x.Find("Debug"));
				Assert.NotNull(x.Find("Transfer:"));
				ChoosePort(x);
				x.Click("Update");
				Assert.NotNull(x.Find("Update Completed", 20000));
			}
			Assert.Equal(lines, File.ReadAllLines(Received));
			using (X11 x = Start("/file " + HexFile(lines)))
				Assert.Null(x.Find("Transfer:", 2000));
			// /rtscts opens the port with the RTS/CTS handshake.
			File.Delete(Received);
			using (new StandIn("bootloader", Port, "out=" + Received))
			using (X11 x = Start("/exceptions /rtscts /file " + HexFile(lines)))
			{
				ChoosePort(x);
				x.Click("Update");
				Assert.NotNull(x.Find("Update Completed", 20000));
			}
			Assert.Equal(lines, File.ReadAllLines(Received));
			using (new StandIn("bootloader", Port))
			using (X11 x = Start("/usbports /file " + HexFile(lines)))
			{
				Assert.NotNull(x.Find("Firmware Update 1.00"));
				x.Click("Update");	// no FTDI device here, so no port and nothing to start
				Assert.Null(x.Find("Reset Control", 2000));
			}
		}

		[Fact]
		public void InstructionsFlashDriveCreatorAndExit_Launch()
		{
			string instructions = Launchable("instructions.pdf"), creator = Launchable("FlashDriveCreator.exe");
			using (X11 x = Start(""))
			{
				x.Click("Instructions");
				ClickMenu(x, 60);	// Tools > Flash Drive Creator
				WaitFor(() => File.Exists(instructions) && File.Exists(creator));
				ClickMenu(x, 20);	// File > Exit
				Assert.Equal(0, x.ExitCode(pressOk: false));
			}
		}

		[Fact]
		public void Update_SendsEveryRecordAndReportsTheTimeTaken()
		{
			string[] lines = Records(40);
			using (new StandIn("bootloader", Port, "version=5", "out=" + Received))
			using (X11 x = Start("/file " + HexFile(lines)))
			{
				ChoosePort(x);
				x.Click("Update");
				Assert.NotNull(x.Find("Bootloader Version 5 Detected"));
				Assert.NotNull(x.Find("Update Completed (0 min,", 30000));
			}
			Assert.Equal(lines, File.ReadAllLines(Received));
		}
	}
}
