/*
 * Checks rules that single components keep, without the main window: the Connect dialog's address
 * range, a modem dialer the modem refuses, the data point selection limit and settings bounds.
 * Each test builds its component directly and drives it through Ui's reflection helpers.
 */
using System;
using System.Windows.Forms;
using LORRIRIA;
using LORRIRIA.MelveNix;
using LORRIRIA.Modbus;
using MelveNixControlPro;
using Xunit;

namespace Tests.MelveNix
{
	public class RuleTests
	{
		[Fact]
		public void ConnectDialogAddressWrapsOnArrowsAndClampsWhenTyped()
		{
			using (ConnectDialog dlg = new ConnectDialog())
			{
				NumericUpDown address = Ui.Get<NumericUpDown>(dlg, "m_addressUpDown");
				CheckBox fixedAddress = Ui.Get<CheckBox>(dlg, "m_addressCheckBox");
				// Checked, the up-down holds a fixed address from 1 to 247, and a value set just
				// past either end acts as an arrow step and wraps.
				fixedAddress.Checked = true;
				address.Value = 248;		// the up arrow past 247
				Assert.Equal(1, address.Value);
				address.Value = 0;			// the down arrow below 1
				Assert.Equal(247, address.Value);
				// With this flag set the same out-of-range value is clamped instead: 248 becomes
				// 247.
				Ui.Set(dlg, "m_userTypingAddress", true);
				address.Value = 248;		// typed
				Assert.Equal(247, address.Value);

				fixedAddress.Checked = false;	// search all: address 0, and the last one comes back
				Assert.Equal(0, address.Value);
				fixedAddress.Checked = true;
				Assert.Equal(247, address.Value);
			}
		}

		[Fact]
		public void DialerRefusedByTheModemLeavesThePortClosed()
		{
			ModemLocation location = new ModemLocation { Name = "Depot", PhoneNumber = "5550199", ModemInitialize = "XYZ" };
			using (StandIn standIn = new StandIn("boiler", 15, "modem"))
			{
				ModbusModemPort port = new ModbusModemPort(location) { PortName = standIn.PortName, Parity = ModbusParity.None };
				string status = null;
				// Registered before Open, since the dialer is shown while Open runs; it waits
				// until Cancel reads Close, keeps the status text, then closes the dialer.
				Ui.OnShown<ModbusModemDialer>(dialer =>
				{
					Button close = (Button)dialer.CancelButton;
					Ui.WaitFor(() => close.Text == "Close", 10000);
					status = dialer.Controls[0].Text;
					close.PerformClick();
				});
				Assert.False(port.Open());	// "XYZ" is no AT command: the modem answers ERROR
				Assert.Equal("The modem did not accept the initialize string.", status);
				port.Close();
			}
		}

		class Points : MelveNixDataPointInfoList
		{
			[UInt16Info("", "Setpoint", 40001)] public static readonly string Setpoint = "Setpoint";
			[UInt16Info("", "Supply", 30001)] public static readonly string Supply = "Supply";
			public Points() : base(MelveNixProductID.KNSX, "2.05") { }
		}

		/// <summary>The data point selection takes points only up to the limit its caller sets (data capture: 20).</summary>
		[Fact]
		public void DataPointSelectionStopsAtItsLimit()
		{
			using (DataPointSelectionDialog dlg = new DataPointSelectionDialog(new Points()) { MaxSelections = 1 })
			{
				dlg.Show();
				TreeView tree = Ui.Get<TreeView>(dlg, "m_treeView");
				Button add = Ui.Get<Button>(dlg, "m_addButton");
				tree.SelectedNode = tree.Nodes[0];
				add.PerformClick();
				// The first node is selected again after one Add; with MaxSelections 1 reached,
				// Add stays disabled while OK is enabled.
				tree.SelectedNode = tree.Nodes[0];
				Assert.False(add.Enabled);
				Assert.True(Ui.Get<Button>(dlg, "m_okButton").Enabled);
			}
		}

		[Fact]
		public void SettingsKeepTheirLimits()
		{
			Assert.Throws<ProgramSettingsException>(() => Program.Settings.DisplayUnits.Temperature = Units.Percent);
			// Sixty digits are cut to 50.
			Assert.Equal(50, new ModemLocation { PhoneNumber = new string('5', 60) }.PhoneNumber.Length);
		}
	}
}
