using System;
using System.Linq;
using System.Windows.Forms;
using LORRIRIA;
using MelveNixControlPro;
using Xunit;

namespace Tests.MelveNix
{
	/// <summary>
	/// Tools > Options and Network > Options: display units and modem locations, saved in the program's
	/// settings file and read back as the next start reads them.
	/// </summary>
	public class OptionsTests
	{
		static ModemLocation Saved(string name)
		{
			return new MelveNixControlPro.ProgramSettings().GetModemLocations().FirstOrDefault(l => l.Name == name);
		}

		/// <summary>Adds a location on the options dialog's modem page as a user does: Add, then the location and phone dialogs.</summary>
		public static void AddLocation(OptionsDialog options, string name, string modemInitialize, string phoneNumber)
		{
			Ui.OnShown<ModemLocationDialog>(location =>
			{
				Ui.Get<TextBox>(location, "m_nameTextBox").Text = name;
				Ui.Get<TextBox>(location, "m_modemTextBox").Text = modemInitialize;
				Ui.OnShown<ModemPhoneNumberDialog>(phone => { phone.PhoneNumber = phoneNumber; Ui.Click(phone, "m_okButton"); });
				Ui.Click(location, "m_phoneButton");
				Ui.Click(location, "m_okButton");
			});
			Ui.Click(options, "m_addLocationButton");
		}

		[Fact]
		public void OptionsAreSavedAndReadBack()
		{
			string name = "Plant " + Guid.NewGuid().ToString("N").Substring(0, 6);
			Ui.Set(typeof(Program), "m_showSplash", false);
			using (MainForm form = new MainForm())
			{
				form.Show();
				Ui.OnShown<OptionsDialog>(dlg =>
				{
					ComboBoxTool.SetSelectedValue(Ui.Get<ComboBox>(dlg, "m_tempUnitsComboxBox"), Units.DegreesCelcious, 0);
					Ui.Get<TabControl>(dlg, "m_tabControl").SelectedIndex = 1;	// the modem page
					AddLocation(dlg, name, "ATZ", "555-0100");
					Ui.Click(dlg, "m_okButton");
				});
				Ui.Call(form, "ExecuteMenuItem", MainMenuItemID.ToolsOptions);

				Assert.Equal(Units.DegreesCelcious, new MelveNixControlPro.ProgramSettings().DisplayUnits.Temperature);
				ModemLocation saved = Saved(name);
				Assert.Equal("555-0100", saved.PhoneNumber);
				Assert.Equal("ATZ", saved.ModemInitialize);
				Assert.Equal(ModemDialMode.Tone, saved.DialMode);

				// Network > Options opens on the modem page; the location is deleted there.
				Ui.OnShown<OptionsDialog>(dlg =>
				{
					Assert.Equal("m_modemTabPage", Ui.Get<TabControl>(dlg, "m_tabControl").SelectedTab.Name);
					ComboBox locations = Ui.Get<ComboBox>(dlg, "m_locationsComboBox");
					locations.SelectedItem = locations.Items.Cast<ModemLocation>().First(l => l.Name == name);
					Ui.Click(dlg, "m_deleteLocationButton");
					ComboBoxTool.SetSelectedValue(Ui.Get<ComboBox>(dlg, "m_tempUnitsComboxBox"), Units.DegreesFahrenheit, 0);
					Ui.Click(dlg, "m_okButton");
				});
				Ui.Call(form, "ExecuteMenuItem", MainMenuItemID.NetworkOptions);
				Assert.Null(Saved(name));
				Assert.Equal(Units.DegreesFahrenheit, new MelveNixControlPro.ProgramSettings().DisplayUnits.Temperature);
				form.Close();
			}
		}
	}
}
