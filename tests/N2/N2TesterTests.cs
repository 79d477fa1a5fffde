/*
 * Drives the tester control much as a user would, through its toolbar buttons, grid menu items and
 * dialogs, and reaches its private fields by reflection. Results are awaited by polling while
 * pumping window messages. xUnit builds a new instance for each test, so every test gets its own
 * form and tester, and, if it calls Open, its own StandIn. Open has to run before any helper that
 * reads m_port or the grid. Tests that read or write points first wait on Identified.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LORRIRIA.N2;
using N2.Tester;
using Xunit;

namespace Tests.N2
{
	/// <summary>
	/// The jobs of the N2 tester (025), its control hosted directly in a form, against the N2 device stand-in
	/// (stubs/devices/n2.py) on /dev/ttyUSB20.
	/// </summary>
	public class N2TesterTests : IDisposable
	{
		const int Tty = 20;
		/// <summary>
		/// Null until Open runs. Dispose checks for that, because tests that only use the toolbar
		/// never create one.
		/// </summary>
		StandIn m_standIn;
		Form m_form;
		N2Tester m_tester;

		public N2TesterTests()
		{
			m_form = new Form { Width = 900, Height = 600 };
			m_tester = new N2Tester { Dock = DockStyle.Fill };
			m_form.Controls.Add(m_tester);
			// Showing the form creates the window handles of the form and the tester before any
			// test clicks their controls.
			m_form.Show();
		}

		public void Dispose()
		{
			// The tester is shut down before its form is disposed, and before the StandIn it was
			// talking to.
			m_tester.ShutDown();
			m_form.Dispose();
			if (m_standIn != null)
				m_standIn.Dispose();
		}

		#region Helpers

		/// <summary>
		/// Tries a private instance field first, then a property of any visibility. If neither
		/// exists, GetProperty returns null and the GetValue call throws NullReferenceException.
		/// </summary>
		static object Get(object o, string name)
		{
			FieldInfo field = o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
			if (field != null)
				return field.GetValue(o);
			return o.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o, null);
		}

		/// <summary>
		/// The cast throws InvalidCastException if the named member holds another type.
		/// </summary>
		T Get<T>(string name)
		{
			return (T)Get(m_tester, name);
		}

		/// <summary>
		/// Checks the condition before the clock, so a condition that is already true returns at
		/// once. Otherwise it polls every 20 ms and fails the test once timeoutMs has passed.
		/// </summary>
		static void Until(Func<bool> condition, int timeoutMs = 15000)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition())
			{
				Assert.True(watch.ElapsedMilliseconds < timeoutMs, "timed out");
				// Without DoEvents, messages queued for this thread, such as timer ticks and
				// marshalled updates, would wait until this loop ended, and the condition could
				// never turn true.
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>Runs open, which shows a modal dialog, and calls act with it on each tick until it returns true.</summary>
		static void Modal(Action open, Func<Form, bool> act)
		{
			bool done = false;
			Stopwatch watch = Stopwatch.StartNew();
			// A forms timer ticks on this thread's message loop, which the modal dialog's own loop
			// keeps running while open() blocks below.
			var timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				// Picks the first visible modal form. act can return false to be called again on
				// the next tick.
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
				if (form != null && act(form))
				{
					done = true;
					timer.Stop();
				}
				else if (watch.ElapsedMilliseconds > 20000)
				{
					// After 20 s without success, every modal form is closed so that open()
					// returns and the assertion below fails instead of the test hanging.
					timer.Stop();
					// ToList copies the forms first, because closing a form removes it from
					// OpenForms during the loop.
					foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
						f.Close();
				}
			};
			timer.Start();
			open();
			// Also stops the timer when open() returned without the dialog ever being driven.
			timer.Stop();
			Assert.True(done, "the dialog was not driven");
		}

		void SelectProduct(string name)
		{
			Get<ToolStripComboBox>("m_productTSComboBox").SelectedItem = name;
		}

		/// <summary>
		/// args go to the StandIn. The port list is refreshed only after the StandIn exists, so its
		/// port name can be among the items. IndexOf gives -1 if the name is missing, and the
		/// failure then shows at the IsOpen assertion.
		/// </summary>
		void Open(string product, params string[] args)
		{
			m_standIn = new StandIn("n2", Tty, args);
			SelectProduct(product);
			Get<ToolStripButton>("m_refreshPortsTSButton").PerformClick();
			ToolStripComboBox ports = Get<ToolStripComboBox>("m_portNameTSComboBox");
			ports.SelectedIndex = ports.Items.Cast<object>().Select(p => p.ToString()).ToList().IndexOf(m_standIn.PortName);
			Get<ToolStripButton>("m_openTSButton").PerformClick();
			Assert.True(Get<N2Port>("m_port").IsOpen);
		}

		bool Identified(int device)
		{
			object list = Get<object>("m_deviceInfoList");
			// The list is read through its indexer, which reflection exposes as the Item property,
			// with device as the argument (0 for the first device).
			return (bool)Get(list.GetType().GetProperty("Item").GetValue(list, new object[] { device }), "Identified");
		}

		DataGridViewRow Select(string point)
		{
			DataGridView grid = Get<DataGridView>("m_grid");
			// Cells[1] holds the point name. First throws if no row has it.
			DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == point);
			grid.ClearSelection();
			row.Selected = true;
			return row;
		}

		string Read(string point)
		{
			DataGridViewRow row = Select(point);
			// Both the value and status cells are cleared first, so the wait below can only end on
			// cells written by this read, not on ones left by an earlier read or monitor update.
			row.Cells[5].Value = row.Cells[6].Value = null;
			Get<ToolStripMenuItem>("m_gridReadMenuItem").PerformClick();
			// The port's thread writes the value and then the status cell.
			Until(() => row.Cells[5].Value != null && row.Cells[6].Value != null);
			// Gives the value, a space, then the status. That is why the tests check it with
			// StartsWith on the value plus a space.
			return Convert.ToString(row.Cells[5].Value) + " " + row.Cells[6].Value;
		}

		void Settle()
		{
			// Waits until the port has no queued requests, then sleeps a fixed 300 ms before the
			// test reads back.
			Until(() => Get<N2Port>("m_port").PendingRequests == 0);
			Thread.Sleep(300);
		}

		#endregion

		[Fact]
		public void ProductChoiceBuildsItsDevicesAndAddresses()
		{
			ToolStripComboBox products = Get<ToolStripComboBox>("m_productTSComboBox");
			Assert.Equal(new[] { "MelveNix Boiler", "MelveNix Cascade" }, products.Items.Cast<string>());
			// Before any choice is made, the first product is selected; it has one device, at
			// address 100.
			Assert.Equal("100", Get<ToolStripLabel>("m_addressesListTSLabel").Text);
			SelectProduct("MelveNix Cascade");
			Assert.Equal("100,101", Get<ToolStripLabel>("m_addressesListTSLabel").Text);
		}

		[Fact]
		public void EditAddressesGivesEachDeviceItsAddress()
		{
			SelectProduct("MelveNix Cascade");
			Modal(() => Get<ToolStripButton>("m_editAddressesTSButton").PerformClick(), dialog =>
			{
				DataGridView grid = (DataGridView)Get(dialog, "m_grid");
				// Cells[1] is the address column, with one row per device in the product's order.
				grid.Rows[0].Cells[1].Value = "110";
				grid.Rows[1].Cells[1].Value = "111";
				((Button)Get(dialog, "m_okButton")).PerformClick();
				return true;
			});
			Assert.Equal("110,111", Get<ToolStripLabel>("m_addressesListTSLabel").Text);
		}

		[Fact]
		public void OpenPortIdentifiesEachDevice()
		{
			Open("MelveNix Cascade", "100", "101");
			TreeView tree = Get<TreeView>("m_treeView");
			Assert.Equal(new[] { "Lead Boiler", "Lag Boiler" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
			Until(() => Identified(0));
			// Only the first device is identified when the port opens. The second is identified
			// once its tree node is selected.
			Assert.False(Identified(1));
			tree.SelectedNode = tree.Nodes[1];
			Until(() => Identified(1));
		}

		[Fact]
		public void PollLogsChangesOfState()
		{
			// The address is set to 120 here, and Open passes the same 120 to the StandIn.
			Modal(() => Get<ToolStripButton>("m_editAddressesTSButton").PerformClick(), dialog =>
			{
				((DataGridView)Get(dialog, "m_grid")).Rows[0].Cells[1].Value = "120";
				((Button)Get(dialog, "m_okButton")).PerformClick();
				return true;
			});
			Open("MelveNix Boiler", "120", "cos=1");
			ListBox log = Get<ListBox>("m_listBox");
			Until(() => log.Items.Cast<string>().Any(i => i.StartsWith("COS on 'Boiler - Flame Detected'")), 20000);
		}

		[Fact]
		public void ReadAndMonitorPoints()
		{
			Open("MelveNix Boiler", "100");
			Until(() => Identified(0));
			Assert.StartsWith("140 ", Read("Return Temperature"));
			Assert.StartsWith("1 ", Read("Operating Mode"));

			DataGridViewRow row = Select("Supply Temperature");
			Get<ToolStripMenuItem>("m_gridMonitorMenuItem").PerformClick();
			// Cells[4] is the monitor flag. Cells[5] then updates without any further Read.
			Assert.Equal(true, row.Cells[4].Value);
			Until(() => "120".Equals(row.Cells[5].Value));
		}

		[Fact]
		public void WriteAnInternalParameter()
		{
			Open("MelveNix Boiler", "100");
			Until(() => Identified(0));
			Select("Supply Setpoint");
			Modal(() => Get<ToolStripMenuItem>("m_gridWriteMenuItem").PerformClick(), dialog =>
			{
				((Control)Get(dialog, "m_valueTextBox")).Text = "175.5";
				((Button)Get(dialog, "m_okButton")).PerformClick();
				return true;
			});
			Settle();
			Assert.StartsWith("175.5 ", Read("Supply Setpoint"));
		}

		[Fact]
		public void RealValuesReadWithAPointUnderACommaCulture()
		{
			Open("MelveNix Boiler", "100");
			Until(() => Identified(0));
			// Saved so that the finally block restores it even if the dialog fails. Only the
			// dialog runs under de-DE, where the decimal separator is a comma; the read-back runs
			// under the original culture.
			System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			foreach (string item in new[] { "m_gridWriteMenuItem=175.5", "m_gridOverrideMenuItem=99.5" })
			{
				Select("Supply Setpoint");
				Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
				try
				{
					Modal(() => Get<ToolStripMenuItem>(item.Split('=')[0]).PerformClick(), dialog =>
					{
						((Control)Get(dialog, "m_valueTextBox")).Text = item.Split('=')[1];
						((Button)Get(dialog, "m_okButton")).PerformClick();
						return true;
					});
				}
				finally
				{
					Thread.CurrentThread.CurrentCulture = culture;
				}
				Settle();
				Assert.StartsWith(item.Split('=')[1] + " ", Read("Supply Setpoint"));
			}
		}

		[Fact]
		public void ValueThatDoesNotParseLeavesOkDisabled()
		{
			Open("MelveNix Boiler", "100");
			Until(() => Identified(0));
			foreach (string menu in new[] { "m_gridWriteMenuItem", "m_gridOverrideMenuItem" })
			{
				bool okEnabled = true;
				Select("Cascade Position");
				Modal(() => Get<ToolStripMenuItem>(menu).PerformClick(), dialog =>
				{
					((Control)Get(dialog, "m_valueTextBox")).Text = "300";
					okEnabled = ((Button)Get(dialog, "m_okButton")).Enabled;
					dialog.Close();
					return true;
				});
				Assert.False(okEnabled, menu);
			}
		}

		[Fact]
		public void OverrideEachRegionAndRelease()
		{
			Open("MelveNix Boiler", "100");
			Until(() => Identified(0));
			var values = new[] { "Supply Temperature=77.5", "Flame Detected=1", "Firing Rate=42", "Pump=0",
				"Supply Setpoint=99.5", "Operating Mode=-3", "Cascade Position=9" };
			foreach (string pair in values)
			{
				string point = pair.Split('=')[0], value = pair.Split('=')[1];
				Select(point);
				Modal(() => Get<ToolStripMenuItem>("m_gridOverrideMenuItem").PerformClick(), dialog =>
				{
					((Control)Get(dialog, "m_valueTextBox")).Text = value;
					((Button)Get(dialog, "m_okButton")).PerformClick();
					return true;
				});
				Settle();
				string shown = Read(point);
				// Points shown as booleans read back 1 as True and 0 as False (Pump=0 gives
				// "False"). Other values compare as typed, so Operating Mode stays "-3".
				string expected = value == "1" ? "True" : value == "0" ? "False" : value;
				Assert.StartsWith(expected + " ", shown);
				// Lower-casing makes the status check case-insensitive.
				Assert.Contains("override active=true", shown.ToLowerInvariant());
			}

			Select("Firing Rate");
			Get<ToolStripMenuItem>("m_gridOverrideReleaseMenuItem").PerformClick();
			Settle();
			// After the release, Firing Rate reads 25 rather than the overridden 42.
			Assert.StartsWith("25 ", Read("Firing Rate"));
		}

		[Fact]
		public void ConfigurationDialogsReadAndWriteTheirSettings()
		{
			Open("MelveNix Boiler", "100");
			Until(() => Identified(0));
			// Pairs each point with its dialog's checkbox field. The field names differ per dialog
			// and are used exactly as written.
			var dialogs = new[] { "Supply Temperature=m_cosEnabledCheckBox", "Firing Rate=m_cosEnabeldCheckBox",
				"Flame Detected=m_cosEnabeldCheckBox", "Pump=m_cosEnabeldCheckBox" };
			foreach (string pair in dialogs)
			{
				string point = pair.Split('=')[0], box = pair.Split('=')[1];
				// Pass 0 expects the box checked, clears it (for Supply Temperature it also sets
				// the low alarm limit to 35) and presses OK. Pass 1 reopens the dialog, checks the
				// change, and closes without saving.
				for (int pass = 0; pass < 2; pass++)
				{
					Select(point);
					Modal(() => Get<ToolStripMenuItem>("m_gridConfigurationMenuItem").PerformClick(), dialog =>
					{
						Button ok = (Button)Get(dialog, "m_okButton");
						// Returning false makes Modal try again on its next tick, so the checks
						// run only once OK is enabled.
						if (!ok.Enabled)
							return false;
						CheckBox cos = (CheckBox)Get(dialog, box);
						Assert.Equal(pass == 0, cos.Checked);
						if (pass == 0)
						{
							cos.Checked = false;
							if (point == "Supply Temperature")
								((Control)Get(dialog, "m_lowAlarmLimitTextBox")).Text = "35";
							ok.PerformClick();
						}
						else
						{
							if (point == "Supply Temperature")
								Assert.Equal("35", ((Control)Get(dialog, "m_lowAlarmLimitTextBox")).Text);
							dialog.Close();
						}
						return true;
					});
					Settle();
				}
			}
		}

		[Fact]
		public void DeviceResetIsReidentified()
		{
			Open("MelveNix Boiler", "100");
			Until(() => Identified(0));
			N2Message reply;
			// Sent straight through the port rather than through the UI. The tester must then log
			// the device reset and identify the device again.
			Assert.True(Get<N2Port>("m_port").SendAndWait(new WarmStartRequest { Address = 100 }, out reply));
			ListBox log = Get<ListBox>("m_listBox");
			Until(() => log.Items.Cast<string>().Contains("Boiler (100) Device Reset"), 20000);
			Until(() => Identified(0));
		}

		[Fact]
		public void ClosePort()
		{
			Open("MelveNix Boiler", "100");
			Get<ToolStripButton>("m_closeTSButton").PerformClick();
			Assert.False(Get<N2Port>("m_port").IsOpen);
			// Closing also clears the device tree and enables Open again.
			Assert.Empty(Get<TreeView>("m_treeView").Nodes);
			Assert.True(Get<ToolStripButton>("m_openTSButton").Enabled);
		}

		[Fact]
		public void SettingsAreSavedAndReadBack()
		{
			var root = new CommTest.ProgramSettings();
			// The tester writes into an N2Tester section under root. root.Save must run before the
			// second tester is built, whose reads from a fresh root are asserted below.
			m_tester.ProgramSettings = new CommTest.ProgramSettings("N2Tester", root);
			SelectProduct("MelveNix Cascade");
			Modal(() => Get<ToolStripButton>("m_editAddressesTSButton").PerformClick(), dialog =>
			{
				DataGridView grid = (DataGridView)Get(dialog, "m_grid");
				grid.Rows[1].Cells[1].Value = "105";
				((Button)Get(dialog, "m_okButton")).PerformClick();
				return true;
			});
			// Opens with no StandIn args, so the selected port name is among the settings that get
			// saved.
			Open("MelveNix Cascade");
			root.Save();

			// This tester is never placed on a form. It is disposed here because Dispose only
			// cleans up m_tester.
			var tester = new N2Tester();
			tester.ProgramSettings = new CommTest.ProgramSettings("N2Tester", new CommTest.ProgramSettings());
			Assert.Equal("MelveNix Cascade", ((ToolStripComboBox)Get(tester, "m_productTSComboBox")).Text);
			Assert.Equal("100,105", ((ToolStripLabel)Get(tester, "m_addressesListTSLabel")).Text);
			Assert.Equal(m_standIn.PortName, ((ToolStripComboBox)Get(tester, "m_portNameTSComboBox")).Text);
			tester.Dispose();
		}
	}
}
