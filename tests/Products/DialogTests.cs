using System;
using System.Linq;
using System.Windows.Forms;
using LORRIRIA.MelveNix;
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
				Host.OnShown<GetPasswordDialog>(dlg => { asked = true; Host.Get<Button>(dlg, "m_cancelButton").PerformClick(); });
				Host.OnShown("SettingsDialog", dlg =>
				{
					uploaded = Host.WaitFor(() => Host.Get<bool>(dlg, "m_uploaded"), 30000);
					read = Host.Get<ushort>(dlg, "m_uploadAddress");
					valid = Host.Get<bool>(dlg, "m_passwordValid");
					dlg.Close();
				});
				host.Menu("Settings");
				Assert.True(uploaded);
				Assert.Equal(512, read);
				Assert.True(valid);
				Assert.False(asked);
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
	}
}
