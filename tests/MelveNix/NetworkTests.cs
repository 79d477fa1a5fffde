using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LORRIRIA;
using LORRIRIA.MelveNix;
using LORRIRIA.Modbus;
using MelveNixControlPro;
using Xunit;

namespace Tests.MelveNix
{
	/// <summary>
	/// Network > Connect, discovery, the debug window and Disconnect against the boiler stand-ins on /dev/ttyUSB13..15.
	/// </summary>
	public class NetworkTests
	{
		/// <summary>
		/// Starts MainForm and runs Network > Connect on it (see the other Connect).
		/// </summary>
		public static MainForm Connect(string portName, Action<ConnectDialog> more = null)
		{
			Ui.Set(typeof(Program), "m_showSplash", false);
			MainForm form = new MainForm();
			// The product libraries are built into bin/, beside the program (not beside the test runner).
			Ui.Get<MelveNixLibraryManager>(form, "m_libraryManager").DefaultDirectory = System.IO.Path.Combine(StandIn.Root, "bin");
			form.Show();
			// From the start the screen shows the explorer's tree and device panel beside the MDI area, not the MDI area over them.
			Control tree = Ui.Get<TreeView>(Ui.Get<NetworkExplorer>(form, "m_networkExplorer"), "m_treeView");
			Control device = Ui.Get<Control>(form, "m_deviceExplorerPanel");
			Assert.True(Ui.WaitFor(() => Shown(tree) == tree.BackColor.ToArgb() && Shown(device) == device.BackColor.ToArgb(), 5000));
			Connect(form, portName, more);
			return form;
		}

		/// <summary>
		/// Network > Connect as the menu runs it: the Connect dialog is answered with the stand-in's
		/// port, no parity (a pseudo-terminal has none) and search-all addressing.
		/// </summary>
		static void Connect(MainForm form, string portName, Action<ConnectDialog> more)
		{
			bool listed = false;
			Ui.OnShown<ConnectDialog>(dlg =>
			{
				ComboBox ports = Ui.Get<ComboBox>(dlg, "m_portComboBox");
				object item = ports.Items.Cast<object>().FirstOrDefault(i => i.ToString().Contains(portName));
				listed = item != null;
				ports.SelectedItem = item;
				ComboBoxTool.SetSelectedValue(Ui.Get<ComboBox>(dlg, "m_parityComboBox"), ModbusParity.None, 0);
				Ui.Get<CheckBox>(dlg, "m_addressCheckBox").Checked = false;
				if (more != null) more(dlg);
				Ui.Click(dlg, "m_okButton");
			});
			Ui.Call(form, "ExecuteMenuItem", MainMenuItemID.NetworkConnect);
			Assert.True(listed);
		}

		/// <summary>The colour the screen shows at the middle of a control.</summary>
		static int Shown(Control control)
		{
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.CopyFromScreen(control.PointToScreen(new Point(control.Width / 2, control.Height / 2)), Point.Empty, new Size(1, 1));
				return bitmap.GetPixel(0, 0).ToArgb();
			}
		}

		/// <summary>
		/// Connect, Disconnect with several devices found and one selected, Connect again and select another
		/// device: each device's polling ends when its library closes, and the devices are found again.
		/// </summary>
		[Fact]
		public void ConnectOpensPortAndDisconnectClosesIt()
		{
			using (StandIn standIn = new StandIn("boiler", 13, "1:KNSX", "2:PELTARIA"))
			using (MainForm form = Connect(standIn.PortName))
			{
				MelveNixPort port = Ui.Get<MelveNixPort>(form, "m_port");
				Assert.True(port.IsOpen);
				Assert.Equal(standIn.PortName, Program.Settings.NetworkPortName);
				Assert.Equal(ModbusParity.None.ToString(), Program.Settings.NetworkParity);
				Assert.Equal(0, Program.Settings.NetworkAddress);
				NetworkExplorer explorer = Ui.Get<NetworkExplorer>(form, "m_networkExplorer");
				TreeView tree = Ui.Get<TreeView>(explorer, "m_treeView");
				Func<MelveNixDataChannel> channel = () => Ui.Get<IMelveNixDeviceExplorer>(form, "m_ideviceExplorer").GetDataChannel();
				Assert.True(Ui.WaitFor(() => explorer.DeviceCount == 2, 60000));

				// Device 1, selected when it was found, polls until Disconnect.
				MelveNixDataChannel first = channel();
				Assert.True(first.IsOpen);
				Ui.Call(form, "ExecuteMenuItem", MainMenuItemID.NetworkDisconnect);
				Assert.False(port.IsOpen);
				Assert.Null(explorer.Port);
				Assert.Equal(0, explorer.DeviceCount);
				Assert.False(first.IsOpen);

				Connect(form, standIn.PortName, null);
				Assert.True(port.IsOpen);
				Assert.True(Ui.WaitFor(() => explorer.DeviceCount == 2, 60000));
				first = channel();
				tree.SelectedNode = tree.Nodes[0].Nodes.Find("Device2", false)[0];
				Assert.Equal(MelveNixProductID.PELTARIA, channel().ProductID);
				Assert.False(first.IsOpen);
				Assert.True(channel().IsOpen);
				form.Close();
			}
		}

		[Fact]
		public void DiscoveryListsDevicesAndMarksLostOne()
		{
			StandIn standIn = new StandIn("boiler", 14, "1:KNSX", "2:PELTARIA");
			using (MainForm form = Connect(standIn.PortName))
			{
				NetworkExplorer explorer = Ui.Get<NetworkExplorer>(form, "m_networkExplorer");
				TreeNode network = Ui.Get<TreeView>(explorer, "m_treeView").Nodes[0];
				Func<int, TreeNode> device = a => network.Nodes.Find("Device" + a, false).FirstOrDefault();
				try
				{
					Assert.True(Ui.WaitFor(() => explorer.DeviceCount == 2, 60000));
					// The first device found is selected, which loads its product library (KNSX) from bin/.
					MelveNixLibraryManager libraries = Ui.Get<MelveNixLibraryManager>(form, "m_libraryManager");
					Assert.True(Ui.Get<System.Collections.IDictionary>(libraries, "m_libraries").Contains(MelveNixProductFamily.KNSX));
					IMelveNixDeviceExplorer deviceExplorer = Ui.Get<IMelveNixDeviceExplorer>(form, "m_ideviceExplorer");
					Assert.Contains(deviceExplorer.GetControl(), Ui.Get<Control>(form, "m_deviceExplorerPanel").Controls.Cast<Control>());
					// The device web-site button opens the site the library names.
					Assert.True(Ui.Get<ToolStripButton>(form, "m_deviceWebSiteTSButton").Enabled);
					Assert.StartsWith("http://", deviceExplorer.GetWebSiteURL());
					Assert.Equal("1: CYSATOR - KNSX", device(1).Text);
					Assert.Equal("2: Daldavan - PELTARIA", device(2).Text);
					Assert.Equal(new[] { "Address = 2", "Vendor = Daldavan", "Product = PELTARIA", "Version = 1.10" },
						device(2).Nodes.Cast<TreeNode>().Select(n => n.Text));
				}
				finally
				{
					standIn.Dispose();
				}
				// Silent for 10 s, a device is check-pinged; an unanswered check marks it with the error image.
				Assert.True(Ui.WaitFor(() => device(1) != null && device(1).ImageIndex == 4, 40000));
				form.Close();
			}
		}

		/// <summary>
		/// A first modem location is added through the Connect dialog's Locations button, which enables OK;
		/// the modem dials it before Modbus.
		/// </summary>
		[Fact]
		public void ModemLocationIsDialedBeforeModbus()
		{
			string name = "Boiler room";
			bool connected = false, okEnabled = false;
			Ui.OnShown<ModbusModemDialer>(dialer => Assert.True(Ui.WaitFor(() => connected = dialer.Connected, 10000)));
			using (StandIn standIn = new StandIn("boiler", 15, "modem", "7:PELTARIA"))
			using (MainForm form = Connect(standIn.PortName, dlg =>
				{
					Ui.Get<CheckBox>(dlg, "m_modemCheckBox").Checked = true;
					Ui.OnShown<OptionsDialog>(options =>
					{
						OptionsTests.AddLocation(options, name, "ATE0", "5550100");
						Ui.Click(options, "m_okButton");
					});
					Ui.Click(dlg, "m_locationsButton");
					if (!(okEnabled = Ui.Get<Button>(dlg, "m_okButton").Enabled)) dlg.Close();	// else the dialog stays open
					ComboBox box = Ui.Get<ComboBox>(dlg, "m_modemLocationComboBox");
					box.SelectedItem = box.Items.Cast<ModemLocation>().First(l => l.Name == name);
					Ui.Get<CheckBox>(dlg, "m_addressCheckBox").Checked = true;	// a fixed address, not search all
					Ui.Get<NumericUpDown>(dlg, "m_addressUpDown").Value = 7;
				}))
			{
				Assert.True(okEnabled);
				Assert.True(connected);
				Assert.True(Ui.Get<MelveNixPort>(form, "m_port").IsOpen);
				// Modbus passes once the modem has connected; the explorer pings only address 7.
				NetworkExplorer explorer = Ui.Get<NetworkExplorer>(form, "m_networkExplorer");
				Assert.Equal(7, explorer.DeviceAddress);
				Assert.True(Ui.WaitFor(() => explorer.DeviceCount == 1, 20000));
				form.Close();
			}
			ModemLocationList locations = Program.Settings.GetModemLocations();
			locations.Remove(locations.First(l => l.Name == name).ID);
			Program.Settings.SetModemLocations(locations);
			Program.Settings.Save();
		}

		[Fact]
		public void DebugWindowShowsTraffic()
		{
			using (StandIn standIn = new StandIn("boiler", 15))
			using (MainForm form = Connect(standIn.PortName))
			{
				Ui.Call(form, "OnModbusDebugTSMenuItem_Click", form, EventArgs.Empty);
				ModbusDebugWindow window = Application.OpenForms.OfType<ModbusDebugWindow>().Single();
				ListBox lines = window.Controls.OfType<ListBox>().Single();
				Func<string, bool> seen = s => lines.Items.Cast<string>().Any(l => l.Contains(s));
				Assert.True(Ui.WaitFor(() => seen("TX: ") && seen("RX: "), 20000));

				window.Close();
				Assert.Null(Ui.Get<MelveNixPort>(form, "m_port").DebugWindow);
				form.Close();
			}
		}
	}
}
