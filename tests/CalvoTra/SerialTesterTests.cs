using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CommTest;
using Serial.Tester;
using Xunit;

namespace Tests.CalvoTra
{
	/// <summary>
	/// SerialTester hosted directly in a form, against the echo stand-in: whatever the tester's port
	/// sends comes back and is shown as received frames.
	/// </summary>
	public class SerialTesterTests
	{
		/// <summary>
		/// Inside Host, the name Port means the SerialPort property, not this constant.
		/// </summary>
		const int Port = 2;

		sealed class Host : IDisposable
		{
			public Form Form = new Form();
			public SerialTester Tester = new SerialTester();

			public Host(ProgramSettings settings = null)
			{
				Tester.Dock = DockStyle.Fill;
				Form.Controls.Add(Tester);
				Tester.ProgramSettings = settings ?? new ProgramSettings("SerialTester", new ProgramSettings());
				Form.Show();
				// Handles the messages queued by Show before any test reads or clicks the
				// controls.
				Application.DoEvents();
			}

			public T Get<T>(string field)
			{
				// GetField returns null for an unknown name, so a misspelt field fails here with a
				// NullReferenceException, and a wrong T fails with an InvalidCastException.
				return (T)typeof(SerialTester).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Tester);
			}

			public SerialPort Port { get { return Get<SerialPort>("m_serialPort"); } }
			public ListBox List { get { return Get<ListBox>("m_listBox"); } }
			public string[] Lines { get { return List.Items.Cast<object>().Select(o => o.ToString()).ToArray(); } }

			public void Select(string comboBox, string text)
			{
				object box = Get<object>(comboBox);
				// Toolbar boxes are ToolStripComboBox and must be unwrapped to their ComboBox,
				// while boxes such as m_rxDataFormatComboBox are plain ComboBox.
				ComboBox combo = box as ComboBox ?? ((ToolStripComboBox)box).ComboBox;
				for (int i = 0; i < combo.Items.Count; i++)
					if (combo.GetItemText(combo.Items[i]) == text) { combo.SelectedIndex = i; return; }
				throw new ArgumentException(text + " is not in " + comboBox);
			}

			public void Click(string field)
			{
				object item = Get<object>(field);
				// Controls with no PerformClick, such as the pause CheckBox, get their protected
				// OnClick called, which toggles a CheckBox just as a real click does.
				if (item is ToolStripItem) ((ToolStripItem)item).PerformClick();
				else if (item is Button) ((Button)item).PerformClick();
				else typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item, new object[] { EventArgs.Empty });
				Application.DoEvents();
			}

			public void Open(string portName)
			{
				Click("m_refreshPortsTSButton");
				Select("m_portNameTSComboBox", portName);
				// A failed open shows an error box; close it so the test fails instead of hanging.
				System.Windows.Forms.Timer guard = WhenDialogShows(this, f => f.Close());
				Click("m_openTSButton");
				// Stopped so that an idle guard cannot close an unrelated dialog later in the
				// test.
				guard.Stop();
				Assert.True(Port.IsOpen);
			}

			public void Send(string text)
			{
				// Code page 28591 (ISO-8859-1) maps each character from 0x00 to 0xFF to exactly
				// one byte, so "\xA5" is sent as byte A5 and 1100 'U' characters as 1100 bytes.
				byte[] bytes = Encoding.GetEncoding(28591).GetBytes(text);
				Port.Write(bytes, 0, bytes.Length);
			}

			/// <summary>Pumps the form until the list holds count lines (or the time is up).</summary>
			public string[] WaitLines(int count, int ms = 5000)
			{
				Pump(() => List.Items.Count >= count, ms);
				// Pump's result is ignored on purpose: the caller's assertion then fails and shows
				// the lines that did arrive.
				return Lines;
			}

			public void Dispose()
			{
				Tester.ShutDown();
				Form.Dispose();
			}
		}

		static bool Pump(Func<bool> done, int ms)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			// Messages are processed about every 20 ms; with 2500 ms that is roughly 125 rounds.
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			// The condition is checked once more, so a result that arrives during the last sleep
			// still counts.
			return done();
		}

		[Fact]
		public void OpensWithThePortSettingsReceivesHexFramesAndCloses()
		{
			using (StandIn standIn = new StandIn("echo", Port))
			using (Host host = new Host())
			{
				host.Select("m_baudRateTSComboBox", "9600");
				host.Select("m_dataBitsTSComboBox", "7");
				host.Select("m_parityTSComboBox", "None");
				host.Select("m_stopBitsTSComboBox", "2");
				host.Open(standIn.PortName);
				Assert.Equal(9600, host.Port.BaudRate);
				Assert.Equal(7, host.Port.DataBits);
				Assert.Equal(Parity.None, host.Port.Parity);
				Assert.Equal(StopBits.Two, host.Port.StopBits);

				host.Send("AB");
				// Hex format writes "RX:" followed by a space and two hex digits for each byte:
				// 'A' and 'B' give 41 and 42.
				Assert.Equal("RX: 41 42", host.WaitLines(1).Single());

				// The modem-line indicators follow the open port (the pseudo-terminal shim asserts
				// DSR, CTS and CD; the tester raises RTS and DTR).
				foreach (string pin in new[] { "m_dsrRadioButton", "m_ctsRadioButton", "m_dcdRadioButton", "m_dtrRadioButton", "m_rtsRadioButton" })
					Assert.True(host.Get<RadioButton>(pin).Checked, pin);

				host.Click("m_closeTSButton");
				Assert.False(host.Port.IsOpen);
				// Closing the port enables Open again and clears the RTS indicator that opening
				// had set.
				Assert.True(host.Get<ToolStripButton>("m_openTSButton").Enabled);
				Assert.False(host.Get<RadioButton>("m_rtsRadioButton").Checked);
			}
		}

		[Fact]
		public void FramesEndOnAGapLongerThanTheFrameTimerAndAtTheMaximumLength()
		{
			using (StandIn standIn = new StandIn("echo", Port))
			using (Host host = new Host())
			{
				host.Open(standIn.PortName);
				// A 200 ms pause splits at the default 25 ms gap...
				host.Send("AB");
				// 200 ms is far longer than the 25 ms gap, so "CD" starts a new frame.
				Thread.Sleep(200);
				host.Send("CD");
				Assert.Equal(new[] { "RX: 41 42", "RX: 43 44" }, host.WaitLines(2));
				// The gap shown before the second frame is the pause, not a whole-second poll.
				object second = host.List.Items[1];
				// RxFrameSecs is read by reflection from the list item; the range 0.15 to 0.5 s
				// brackets the 200 ms pause.
				Assert.InRange((double)second.GetType().GetField("RxFrameSecs").GetValue(second), 0.15, 0.5);

				// ...and not when the frame timer is longer than the pause.
				host.Get<NumericUpDown>("m_frameTimerUpDown").Value = 500;
				host.Send("EF");
				Thread.Sleep(200);
				host.Send("GH");
				// With a 500 ms gap all four bytes form one frame, which closes only after 500 ms
				// of silence; hence the longer 8000 ms wait.
				Assert.Equal("RX: 45 46 47 48", host.WaitLines(3, 8000)[2]);

				// A frame holds at most 1024 bytes.
				host.Get<NumericUpDown>("m_frameTimerUpDown").Value = 25;
				host.Send(new string('U', 1100));
				string[] lines = host.WaitLines(5, 8000);
				// Each line has one token per byte plus "RX:", so subtracting 1 gives the byte
				// count; Skip(3) passes over the three earlier frames, and 1024 + 76 = 1100.
				Assert.Equal(new[] { 1024, 76 }, lines.Skip(3).Select(l => l.Split(' ').Length - 1));
			}
		}

		[Fact]
		public void AsciiFramesEndOnTheLineTerminatorAndShowControlBytesByName()
		{
			using (StandIn standIn = new StandIn("echo", Port))
			using (Host host = new Host())
			{
				host.Open(standIn.PortName);
				host.Select("m_rxDataFormatComboBox", "Ascii");
				host.Select("m_rxTerminatorComboBox", "CR");
				// Sends the bytes 41 01 A5 0D 78 79 7A 0D; in Ascii format there is no space after
				// "RX:", and the CR that ends a frame stays in it.
				host.Send("A\x01\xA5\rxyz\r");
				Assert.Equal(new[] { "RX:A<SOH><A5><CR>", "RX:xyz<CR>" }, host.WaitLines(2));

				// CRLF ends a frame only on CR followed by LF; a lone LF does not.
				host.Select("m_rxTerminatorComboBox", "CRLF");
				host.Send("a\nb\r\nc\r\n");
				// "a\nb\r\n" makes a single frame because the lone LF does not end it; Skip(2)
				// passes over the two CR frames.
				Assert.Equal(new[] { "RX:a<LF>b<CR><LF>", "RX:c<CR><LF>" }, host.WaitLines(4).Skip(2));
			}
		}

		[Fact]
		public void MarkPauseCopyAndClearWorkOnTheList()
		{
			using (StandIn standIn = new StandIn("echo", Port))
			using (Host host = new Host())
			{
				host.Open(standIn.PortName);
				host.Click("m_markButton");
				Assert.Equal("(--- mark ---)", host.WaitLines(1).Single());

				// While paused, received frames are dropped.
				host.Click("m_pauseCheckBox");
				Assert.True(host.Get<CheckBox>("m_pauseCheckBox").Checked);
				host.Send("AB");
				// Pump should run out of time here, since the echoed "AB" must never reach the
				// list.
				Assert.False(Pump(() => host.List.Items.Count > 1, 2500));
				host.Click("m_pauseCheckBox");
				host.Send("CD");
				Assert.Equal("RX: 43 44", host.WaitLines(2)[1]);

				host.Click("m_copyButton");
				string copied = Clipboard.GetText();
				// RemoveEmptyEntries drops the empty piece after the final newline, so the count
				// matches the list's lines one for one.
				Assert.Equal(host.Lines.Length, copied.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Length);
				Assert.Contains("(--- mark ---)", copied);
				Assert.Contains("RX: 43 44", copied);

				host.Click("m_clearButton");
				Assert.Empty(host.Lines);
			}
		}

		[Fact]
		public void CaptureWritesTheEventsBetweenStartAndStopToAFile()
		{
			string file = Path.Combine(Path.GetTempPath(), "serialtester-capture.txt");
			// File.Delete does not throw when the file is missing, and deleting it keeps a file
			// from an earlier run from passing this test.
			File.Delete(file);
			using (StandIn standIn = new StandIn("echo", Port))
			using (Host host = new Host())
			{
				host.Open(standIn.PortName);
				// Answer the save dialog with the file name, from inside its modal loop.
				host.Get<SaveFileDialog>("m_saveFileDialog").InitialDirectory = Path.GetTempPath();
				WhenDialogShows(host, form => AcceptFileDialog(form, file));
				// Returns only after the save dialog has been answered by the timer set up above.
				host.Click("m_startCaptureButton");
				Assert.True(host.Get<Button>("m_stopCaptureButton").Enabled);
				host.Click("m_markButton");
				host.Send("AB");
				host.WaitLines(2);
				host.Click("m_stopCaptureButton");
				host.Click("m_markButton");
				// This mark follows Stop, so it reaches the list (3 lines) but not the file, which
				// must hold exactly 4 lines.
				host.WaitLines(3);
			}
			string[] lines = File.ReadAllLines(file);
			Assert.StartsWith("--- Capture Started:", lines[0]);
			// Only the endings are compared because each line in the file carries text before the
			// list entry.
			Assert.EndsWith("(--- mark ---)", lines[1]);
			Assert.EndsWith("RX: 41 42", lines[2]);
			Assert.StartsWith("--- Capture Stopped:", lines[3]);
			Assert.Equal(4, lines.Length);
		}

		[Fact]
		public void ToolsSerialPortsListsTheMachinesPorts()
		{
			using (StandIn standIn = new StandIn("echo", Port))
			using (Host host = new Host())
			{
				string[] listed = null;
				WhenDialogShows(host, form =>
				{
					ListView list = form.Controls.OfType<ListView>().Single();
					listed = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
					form.Close();
				});
				MenuStrip menu = host.Tester.MainMenuStrip;
				ToolStripMenuItem tools = menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "&Tools");
				// The Tools menu must hold exactly one item; its click blocks while the dialog is
				// open, so listed is filled before the assertion runs.
				tools.DropDownItems.OfType<ToolStripMenuItem>().Single().PerformClick();
				Assert.Contains(standIn.PortName, listed);
			}
		}

		[Fact]
		public void PortSettingsAreSavedOnOpenAndReadBack()
		{
			using (StandIn standIn = new StandIn("echo", Port))
			{
				ProgramSettings root = new ProgramSettings();
				using (Host host = new Host(new ProgramSettings("SerialTester", root)))
				{
					host.Select("m_baudRateTSComboBox", "4800");
					host.Select("m_parityTSComboBox", "Even");
					host.Open(standIn.PortName);
				}
				// Persists what the first tester saved when it opened the port.
				root.Save();

				// New, unrelated settings objects, so the expected values can only come from what
				// root.Save stored.
				using (Host host = new Host(new ProgramSettings("SerialTester", new ProgramSettings())))
				{
					Assert.Equal(standIn.PortName, host.Get<ToolStripComboBox>("m_portNameTSComboBox").Text);
					Assert.Equal("4800", host.Get<ToolStripComboBox>("m_baudRateTSComboBox").Text);
					Assert.Equal("Even", host.Get<ToolStripComboBox>("m_parityTSComboBox").Text);
				}
			}
		}

		/// <summary>Runs act on the next modal dialog the host opens (a timer ticks inside its loop).</summary>
		static System.Windows.Forms.Timer WhenDialogShows(Host host, Action<Form> act)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				// Until a visible modal form other than the host's own form exists, each tick
				// returns and polling continues.
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != host.Form && f.Visible && f.Modal);
				if (dialog == null) return;
				// Stopping before act makes act run only once, even if closing the dialog lets
				// more ticks through.
				timer.Stop();
				act(dialog);
			};
			timer.Start();
			return timer;
		}

		/// <summary>Types the file name into Mono's file dialog and presses its Save button.</summary>
		static void AcceptFileDialog(Form form, string file)
		{
			List<Control> all = new List<Control>();
			Action<Control> walk = null;
			// Collects controls at every depth, because the dialog's file name box and buttons can
			// sit inside nested containers.
			walk = c => { all.Add(c); foreach (Control child in c.Controls) walk(child); };
			walk(form);
			// Takes the box named fileNameComboBox, or else the first editable drop-down box.
			all.OfType<ComboBox>().First(c => c.Name == "fileNameComboBox" || c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
			// The '&' mnemonic markers are removed so that "&Save" matches "Save".
			all.OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
		}
	}
}
