using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LORRIRIA;
using LORRIRIA.MelveNix;
using LORRIRIA.Modbus;
using LORRIRIA.Modbus.Packets;
using MelveNixControlPro;
using Xunit;

namespace Tests.Products
{
	/// <summary>The modal dialogs of the product libraries' Device menus, against the boiler stand-in.</summary>
	public class DialogTests
	{
		[Theory]
		[InlineData(1, "KNSX")]
		[InlineData(2, "PELTARIA")]
		public void OptionsSaveMixedSystemsWarningPerProduct(byte address, string product)
		{
			using (Host host = new Host(17, address, "1:KNSX", "2:PELTARIA"))
			{
				// The settings section the main window handed to the library when the device was selected.
				LORRIRIA.ProgramSettings settings = ((MelveNixDeviceExplorer)host.Explorer).ProgramSettings;
				bool before = settings["MixedSystems"].GetAsBool(true);
				Host.OnShown("OptionsDialog", dlg =>
				{
					CheckBox box = Host.Get<CheckBox>(dlg, "m_mixedSystemsCheckbox");
					Assert.Equal(before, box.Checked);
					box.Checked = !before;
					Host.Get<Button>(dlg, "m_okButton").PerformClick();
				});
				host.Menu("Options");
				Assert.Equal(!before, settings["MixedSystems"].GetAsBool(true));
				Assert.Equal(!before, Program.Settings.Section(product)["MixedSystems"].GetAsBool(true));
			}
		}

		/// <summary>
		/// The dialog reads the 512 settings bytes in 8 blocks with sub-function 4 as it opens. The stand-in's
		/// system flags set "display skips password", so no password is asked and the pages are enabled.
		/// </summary>
		[Fact]
		public void SettingsReadsPagesFromDevice()
		{
			using (Host host = new Host(17, 1, "1:KNSX"))
			{
				bool asked = false, uploaded = false, valid = false;
				ushort read = 0;
				decimal setpoint = 0;
				using (Host.OnShown<GetPasswordDialog>(dlg => { asked = true; Host.Get<Button>(dlg, "m_cancelButton").PerformClick(); }))
				{
					Host.OnShown("SettingsDialog", dlg =>
					{
						uploaded = Host.WaitFor(() => Host.Get<bool>(dlg, "m_uploaded"), 30000);
						read = Host.Get<ushort>(dlg, "m_uploadAddress");
						valid = Host.Get<bool>(dlg, "m_passwordValid");
						// The user's water setpoint goes into the settings and reads back as set.
						NumericUpDown box = (NumericUpDown)dlg.Controls.Find("m_setpointNumericUpDown", true)[0];
						box.Value = 150;
						box.DataBindings["Value"].WriteValue();
						box.DataBindings["Value"].ReadValue();
						setpoint = box.Value;
						dlg.Close();
					});
					host.Menu("Settings");
				}
				Assert.True(uploaded);
				Assert.Equal(512, read);
				Assert.Equal(150, setpoint);
				Assert.True(valid);
				Assert.False(asked);
			}
		}

		/// <summary>
		/// A password in the stand-in's settings, and display skip password off: the dialog asks until the
		/// password matches, then enables the pages; Clear Password in their context menu locks them again.
		/// </summary>
		[Fact]
		public void SettingsAsksForPasswordUntilItMatches()
		{
			using (Host host = new Host(17, 1, "1:KNSX:password=ABC123"))
			{
				int asked = 0;
				bool valid = false, locked = false;
				Timer answer = new Timer { Interval = 200 };
				answer.Tick += delegate
				{
					GetPasswordDialog prompt = Application.OpenForms.OfType<GetPasswordDialog>().FirstOrDefault(f => f.Visible);
					if (prompt == null) return;
					asked++;
					Host.Get<TextBox>(prompt, "m_passwordTextBox").Text = asked == 1 ? "XYZ999" : "ABC123";
					Host.Get<Button>(prompt, "m_okButton").PerformClick();
				};
				answer.Start();
				Host.OnShown("SettingsDialog", dlg =>
				{
					Control pages = Host.Get<Control>(dlg, "m_settingsPanel");
					Host.WaitFor(() => Host.Get<bool>(dlg, "m_passwordValid") && pages.Enabled, 30000);
					valid = Host.Get<bool>(dlg, "m_passwordValid");
					ToolStripMenuItem clear = Host.Get<ToolStripMenuItem>(dlg, "m_clearPasswordTSMenuItem");
					((ContextMenuStrip)clear.Owner).Show(dlg, System.Drawing.Point.Empty);
					clear.PerformClick();
					locked = Host.WaitFor(() => !pages.Enabled, 5000);
					dlg.Close();
				});
				host.Menu("Settings");
				answer.Stop();
				Assert.Equal(2, asked);
				Assert.True(valid);
				Assert.True(locked);
			}
		}

		/// <summary>
		/// Opening a member warns that its data may be shown wrongly (KNSX: the member gave no product ID;
		/// PELTARIA: always), until the warning is turned off in its dialog.
		/// </summary>
		[Theory]
		[InlineData(1, "1:KNSX:noid", "NoProductID", "The selected member does not provide product identification.")]
		[InlineData(2, "2:PELTARIA", "MixedSystems", "This module does not completely support mixed systems.")]
		public void OpeningMemberWarnsUntilTurnedOff(byte address, string device, string setting, string warning)
		{
			using (Host host = new Host(17, address, device))
			{
				((MelveNixDeviceExplorer)host.Explorer).ProgramSettings[setting].AsBool = true;
				string shown = null;
				Host.OnShown<WarningMessageDialog>(dlg =>
				{
					shown = dlg.Message;
					dlg.DisableWarning = true;
					Host.Get<Button>(dlg, "m_button").PerformClick();
				});
				Host.Call(host.Explorer, "OpenBoilerForm", (byte)2);
				Assert.StartsWith(warning, shown);
				Assert.True(Host.WaitFor(() => host.Form.MdiChildren.Any(f => f.GetType().Name == "MemberForm"), 20000));

				foreach (Form form in host.Form.MdiChildren) form.Close();
				shown = null;
				using (Host.OnShown<WarningMessageDialog>(dlg => { shown = dlg.Message; dlg.Close(); }))
				{
					Host.Call(host.Explorer, "OpenBoilerForm", (byte)2);
					Assert.True(Host.WaitFor(() => host.Form.MdiChildren.Any(f => f.GetType().Name == "MemberForm"), 20000));
				}
				Assert.Null(shown);
			}
		}

		[Fact]
		public void UploadLogStartsAtTheDataFile()
		{
			using (Host host = new Host(17, 1, "1:KNSX"))
			{
				string title = null;
				Exception error = null;
				Host.OnShown("UploadLogDialog", dlg =>
				{
					title = dlg.Text;
					try { Host.Get<Button>(dlg, "m_startButton").PerformClick(); }
					catch (Exception e) { error = e; }
					dlg.Close();
				});
				host.Menu("UploadLog");
				Assert.StartsWith("Upload Log - KN Series Boiler v2.05", title);
				// The log is written to a Jet data file as it is read; creating one needs the Jet OLE DB provider.
				Assert.IsType<System.Runtime.InteropServices.COMException>(error);
			}
		}

		/// <summary>
		/// The upload reads on past an entry whose time stamp the device flags as not set (flag 4); the end-of-log
		/// flag (1) or the empty-log flag (2) ends it. The reply is parsed as the port parses the device's.
		/// </summary>
		[Theory]
		[InlineData("KNSX", 4, false)]
		[InlineData("PELTARIA", 4, false)]
		[InlineData("PELTARIA", 2, true)]
		public void UploadLogEndsOnlyAtEndOfLog(string family, byte flags, bool end)
		{
			string dir = Path.GetDirectoryName(new Uri(typeof(Host).Assembly.CodeBase).LocalPath);
			Type log = Assembly.LoadFile(Path.Combine(dir, "LORRIRIA.MelveNix." + family + ".001.dll")).GetType("LORRIRIA.MelveNix." + family + ".Packets.ReadDataLog");
			RequestPacket request = (RequestPacket)Activator.CreateInstance(log.GetNestedType("Request"), (byte)1);
			// [slave, 0x65, version, sub-function 3, flags, log count 5, entry (31 bytes: Jan 1 24 ...), state (6)]
			byte[] reply = new byte[46];
			new byte[] { 1, 0x65, 1, 3, flags, 0, 5, 0, 1, 24 }.CopyTo(reply, 0);
			ushort crc = ModbusTool.CRC16(reply, 44);
			reply[44] = (byte)crc;
			reply[45] = (byte)(crc >> 8);
			ByteQueue rx = new ByteQueue(64);
			foreach (byte b in reply) rx.Enqueue(b);
			ResponsePacket response = request.CreateResponsePacket();
			Assert.True(response.WaitForResponse(request, rx));
			Assert.Equal(end, (bool)response.GetType().GetProperty("EOL").GetValue(response));
		}
	}
}
