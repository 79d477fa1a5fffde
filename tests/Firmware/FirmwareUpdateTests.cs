using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests
{
	/// <summary>FirmwareUpdate (005) run as a process from bin/ against the bootloader stand-in on /dev/ttyUSB24.</summary>
	public class FirmwareUpdateTests : IDisposable
	{
		public const int Port = 24;
		readonly string m_dir = Path.Combine(Path.GetTempPath(), "firmware-tests-" + Guid.NewGuid().ToString("N"));

		public FirmwareUpdateTests() { Directory.CreateDirectory(m_dir); }

		public void Dispose() { try { Directory.Delete(m_dir, true); } catch { } }

		string Received { get { return Path.Combine(m_dir, "received.hex"); } }

		static string ErrorLog { get { return Path.Combine(StandIn.Root, "bin", "ErrorLog.txt"); } }

		/// <summary>An Intel HEX record line.</summary>
		public static string Record(int address, int type, params byte[] data)
		{
			byte[] bytes = new byte[] { (byte)data.Length, (byte)(address >> 8), (byte)address, (byte)type }.Concat(data).ToArray();
			return ":" + BitConverter.ToString(bytes).Replace("-", "") + ((byte)-bytes.Sum(b => b)).ToString("X2");
		}

		/// <summary>A file of `count` 16-byte data records after an extended linear address record, then EOF.</summary>
		public static string[] Records(int count)
		{
			return new[] { Record(0, 4, 0, 0) }
				.Concat(Enumerable.Range(0, count).Select(i => Record(i * 16, 0, Enumerable.Range(i * 16, 16).Select(b => (byte)b).ToArray())))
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
			x.Key(X11.Home);
			for (int i = Array.IndexOf(ports, "/dev/ttyUSB" + Port); i > 0; i--)
				x.Key(X11.Down);
			x.Key(X11.Return);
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
