using System;
using System.Linq;
using System.Windows.Forms;
using Dundas.Charting.WinControl;
using LORRIRIA;
using LORRIRIA.Controls;
using LORRIRIA.MelveNix;
using Xunit;

namespace Tests.Products
{
	/// <summary>
	/// The product libraries' forms opened from their Device menus in MelveNixControlPro, against the boiler
	/// stand-in (a KNSX master at address 1 with three members, a PELTARIA boiler at address 2).
	/// </summary>
	public class FormTests
	{
		static Form Mdi(Host host, string typeName)
		{
			Form form = null;
			Assert.True(Host.WaitFor(() => (form = host.Form.MdiChildren.FirstOrDefault(f => f.GetType().Name == typeName)) != null, 20000));
			return form;
		}

		/// <summary>A temperature indicator shows the stand-in's value (°F) in its own units.</summary>
		static bool Shows(Control indicator, double fahrenheit)
		{
			Units units = (Units)indicator.GetType().GetProperty("Units").GetValue(indicator);
			double value = (double)indicator.GetType().GetProperty("Value").GetValue(indicator);
			return Math.Abs(value - UnitsTool.Convert(fahrenheit, Units.DegreesFahrenheit, units)) < 0.01;
		}

		[Theory]
		[InlineData(1, "KN Series Boiler", "m_monitorControl")]
		[InlineData(2, "PELTARIA", "m_masterControl")]
		[InlineData(3, "Futera III Series Boiler", "m_masterControl")]
		public void MasterFormShowsMonitorAndRunsStripChart(byte address, string title, string monitorTab)
		{
			using (Host host = new Host(16, address, "1:KNSX", "2:PELTARIA", "3:FIII"))
			{
				host.Menu("Master");
				Form form = Mdi(host, "MasterForm");
				Assert.StartsWith(title, form.Text);
				Control monitor = Host.Get<Control>(form, monitorTab);
				Assert.True(Host.WaitFor(() => Shows(Host.Get<Control>(monitor, "m_setpointIndicator"), 180), 20000));

				// The Strip Chart tab's buttons work once the tab is shown.
				Host.Get<TabControl>(form, "m_tabControl").SelectedTab = Host.Get<TabPage>(form, "m_stripChartTabPage");
				Control strip = Host.Get<Control>(form, "m_stripChartControl");
				Chart chart = Host.Get<Chart>(strip, "m_chart");
				Host.Get<Button>(strip, "m_startStopButton").PerformClick();
				Assert.True(Host.WaitFor(() => chart.Series.Any(s => s.Points.Count > 0), 20000));
				Host.Get<Button>(strip, "m_startStopButton").PerformClick();
				Host.Get<Button>(strip, "m_clearButton").PerformClick();
				Assert.All(chart.Series, s => Assert.Equal(0, s.Points.Count));
			}
		}

		/// <summary>
		/// The System tab finds the stand-in's four boilers; a member's button opens its form, first warning that
		/// the member gave no product ID.
		/// </summary>
		[Fact]
		public void SystemTabListsBoilersAndOpensMember()
		{
			using (Host host = new Host(16, 1, "1:KNSX:noid"))
			{
				host.Menu("Master");
				Form form = Mdi(host, "MasterForm");
				Control system = Host.Get<Control>(form, "m_systemControl");
				Button[] buttons = Enumerable.Range(0, 16).Select(i => (Button)system.Controls.Find("button" + i, true)[0]).ToArray();
				Assert.True(Host.WaitFor(() => buttons[3].Enabled, 20000));
				Assert.False(buttons[4].Enabled);
				Control found = Host.Get<Control>(system, "m_boilersFoundIndicator");
				Assert.Equal(4.0, (double)found.GetType().GetProperty("Value").GetValue(found));

				((MelveNixForm)form).ProgramSettings["NoProductID"].AsBool = true;
				string shown = null;
				using (Host.OnShown<WarningMessageDialog>(dlg => { shown = dlg.Message; dlg.Close(); }))
				{
					buttons[1].PerformClick();
					Assert.True(Host.WaitFor(() => host.Form.MdiChildren.Any(f => f.Text.Contains("Member 02")), 20000));
				}
				Assert.StartsWith("The selected member does not provide product identification.", shown);
			}
		}

		/// <summary>
		/// The stand-in's master reports blower on and no interlock made (status 2 is 0), and its four boilers ran
		/// 1200/1300/1400/1500 s and 340/350/360/370 cycles.
		/// </summary>
		[Fact]
		public void MasterFormShowsStatusChainAndRuntimeShares()
		{
			using (Host host = new Host(16, 1, "1:KNSX"))
			{
				host.Menu("Master");
				Form form = Mdi(host, "MasterForm");
				Control status = Host.Get<Control>(form, "m_statusControl");
				Assert.True(Host.WaitFor(() => Host.Get<Led>(status, "m_blowerLed").Value == 1, 20000));
				Assert.Equal(0, Host.Get<Led>(status, "m_pilotValveLed").Value);
				// The first open interlock shows off, every later one in the chain is blanked.
				Assert.Equal(0, Host.Get<Led>(status, "m_spare3Led").Value);
				Assert.Equal(2, Host.Get<Led>(status, "m_lwcdLed").Value);
				Assert.Equal(2, Host.Get<Led>(status, "m_uvSensorAirProveLed").Value);
				Assert.Equal(0, Host.Get<Led>(status, "m_mainValveLed").Value);

				Chart chart = Host.Get<Chart>(Host.Get<Control>(form, "m_runtimeControl"), "m_chart");
				Assert.True(Host.WaitFor(() => chart.Series["Cycles"].Points.Count == 16 && chart.Series["Cycles"].Points[3].YValues[0] == 370, 20000));
				DataPoint[] runtime = chart.Series["Runtime"].Points.ToArray(), cycles = chart.Series["Cycles"].Points.ToArray();
				Assert.Equal("Master: 0.3 hours (20.0%)", runtime[0].ToolTip);
				Assert.Equal("Member 2: 0.4 hours (26.7%)", runtime[1].ToolTip);
				Assert.Equal("Master: 340.0 cycles (23.9%)", cycles[0].ToolTip);
				// Boilers not detected are left out of the chart.
				Assert.False(runtime[3].Empty);
				Assert.True(runtime[4].Empty && cycles[4].Empty);
			}
		}

		[Fact]
		public void DataCaptureSelectsPointsAndKeepsIntervalInRange()
		{
			using (Host host = new Host(16, 1, "1:KNSX"))
			{
				host.Menu("Master");
				Form form = Mdi(host, "MasterForm");
				Control capture = Host.Get<Control>(form, "m_dataCaptureControl");
				IntegerUpDown hours = Host.Get<IntegerUpDown>(capture, "m_hoursUpDown"), seconds = Host.Get<IntegerUpDown>(capture, "m_secondsUpDown");
				// The tab lays its interval boxes out once and paints; boxes that fought their panel over their height
				// would keep the form from ever painting again (the count ends such a fight, so the test fails, not hangs).
				int resizes = 0;
				foreach (IntegerUpDown box in new[] { hours, Host.Get<IntegerUpDown>(capture, "m_minutesUpDown"), seconds })
					box.Resize += delegate { if (++resizes >= 100) box.Dock = DockStyle.None; };
				Host.Get<TabControl>(form, "m_tabControl").SelectedTab = Host.Get<TabPage>(form, "m_dataCaptureTabPage");
				Host.WaitFor(() => false, 1000);
				Assert.InRange(resizes, 0, 9);
				ListBox points = Host.Get<ListBox>(capture, "m_dataPointsListBox");
				Button start = Host.Get<Button>(capture, "m_startButton");
				Assert.False(start.Enabled);
				Host.OnShown<DataPointSelectionDialog>(dlg =>
				{
					dlg.SelectDataPoint("Setpoint");
					dlg.SelectDataPoint("NoSuchPoint");
					dlg.SelectDataPoint("HeaderTemp");
					Host.Get<Button>(dlg, "m_okButton").PerformClick();
				});
				Host.Get<Button>(capture, "m_dataPointsButton").PerformClick();
				MelveNixDataPointInfoList info = ((IMelveNixForm)form).GetDataChannel().DataPointInfoList;
				Assert.Equal(new[] { info["Setpoint"].GroupAndDescription, info["HeaderTemp"].GroupAndDescription },
					points.Items.Cast<object>().Select(i => i.ToString()).ToArray());
				Assert.True(start.Enabled);

				// The interval stays within 5 s and 24 h as the user steps it.
				Assert.Equal(5L, seconds.Value);
				Host.Call(seconds, "OnKeyDown", new KeyEventArgs(Keys.Down));
				Assert.Equal(5L, seconds.Value);
				hours.Value = 24;
				Host.Call(seconds, "OnKeyDown", new KeyEventArgs(Keys.Up));
				Assert.Equal(new[] { 24L, 0L }, new[] { hours.Value, seconds.Value });

				// The capture is written to a Jet data file; creating one needs the Jet OLE DB provider.
				Assert.Throws<System.Runtime.InteropServices.COMException>(() => start.PerformClick());
			}
		}

		[Fact]
		public void MemberFormShowsMemberReadings()
		{
			using (Host host = new Host(16, 1, "1:KNSX"))
			{
				Host.Call(host.Explorer, "OpenBoilerForm", (byte)2);
				Form form = Mdi(host, "MemberForm");
				Assert.Contains("Member 03", form.Text);
				Control monitor = Host.Get<Control>(form, "m_monitorControl");
				// The stand-in's member 2 supplies 171.00 °F and returns 151.00 °F.
				Assert.True(Host.WaitFor(() => Shows(Host.Get<Control>(monitor, "m_supplyTempIndicator"), 171)
					&& Shows(Host.Get<Control>(monitor, "m_returnTempIndicator"), 151), 20000));
				// The system modulation, 45.50 %, is shown as a percentage.
				Control modulation = Host.Get<Control>(monitor, "m_modulationIndicator");
				Assert.Equal(45.5, (double)modulation.GetType().GetProperty("Value").GetValue(modulation), 2);
				Assert.Equal("Modulation (%) ¹", Host.Get<Label>(modulation, "m_titleLabel").Text);
			}
		}

		/// <summary>
		/// The control form loads the device's setpoints and sends none it has not loaded: the user's turn of the heat
		/// knob writes the new setpoint, and the outdoor reset enable and curve stay as the device has them, also
		/// when the form closes.
		/// </summary>
		[Fact]
		public void ControlFormWritesSetpointToDevice()
		{
			using (Host host = new Host(16, 1, "1:KNSX"))
			{
				host.Menu("Control");
				Form form = Mdi(host, "ControlForm");
				Control knob = Host.Get<Control>(form, "m_heatSetpointTempKnob");
				Control curve = Host.Get<Control>(form, "m_oarWaterAtHighAirTempKnob");
				var value = knob.GetType().GetProperty("Value");
				Assert.True(Host.WaitFor(() => (double)value.GetValue(knob) == 180 && (double)value.GetValue(curve) == 140, 20000));

				// Once loaded the form rewrites its setpoints; the register cache drops a turn while a write is in
				// flight, and the port takes only so many requests of one form, so the user turns the knob after.
				MelveNixDataChannel channel = ((IMelveNixForm)form).GetDataChannel();
				object regs = Host.Get<object>(form, "m_setpointRegs");
				Assert.True(Host.WaitFor(() => !(bool)regs.GetType().GetProperty("Writing").GetValue(regs)
					&& (uint)Host.Call(channel.Port, "GetOutstandingRequestCount", form) == 0, 10000));
				value.SetValue(knob, 170.0);
				Assert.True(Host.WaitFor(() => channel["Setpoint"].AsDouble == 170, 20000));
				form.Close();
				Assert.True(Host.WaitFor(() => (uint)Host.Call(channel.Port, "GetOutstandingRequestCount", form) == 0, 10000));
				Assert.Equal(new ushort[] { 1, 68, 140, 70, 180, 10 }, Setpoints(channel).Skip(3).ToArray());
			}
		}

		/// <summary>A device whose clock reads day 0 (never set) leaves the clock display as it is; the form's tick goes on.</summary>
		[Theory]
		[InlineData(1, "1:KNSX")]
		[InlineData(2, "2:PELTARIA")]
		public void ControlFormTakesAClockOfDayZero(byte address, string device)
		{
			using (Host host = new Host(18, address, device))
			{
				host.Menu("Control");
				Form form = Mdi(host, "ControlForm");
				object clock = Host.Get<object>(form, "m_clockRegs");
				Assert.True(Host.WaitFor(() => (bool)clock.GetType().GetProperty("Valid").GetValue(clock), 20000));
				clock.GetType().GetProperty("Item").SetValue(clock, (ushort)0, new object[] { 1 });
				Host.Call(form, "UpdateClock");
			}
		}

		/// <summary>Holding registers 40001-40009 as the device keeps them.</summary>
		static ushort[] Setpoints(MelveNixDataChannel channel)
		{
			return channel.Port.ReadHoldingRegisters(channel.ModbusAddress, 0, 9).Values;
		}

		/// <summary>
		/// PELTARIA's control form shows the device's setpoints and writes nothing to the device until the user changes
		/// one of its controls; then the rest stay as the device has them, and a knob the curve's rule moves is sent too.
		/// </summary>
		[Fact]
		public void PeltariaControlFormWritesOnlyWhenAControlChanges()
		{
			using (Host host = new Host(18, 2, "2:PELTARIA"))
			{
				host.Menu("Control");
				Form form = Mdi(host, "ControlForm");
				Control knob = Host.Get<Control>(form, "m_heatSetpointTempKnob");
				var value = knob.GetType().GetProperty("Value");
				MelveNixDataChannel channel = ((IMelveNixForm)form).GetDataChannel();
				// The knobs take input once the form has read the setpoints; the device keeps its own (setpoint 180).
				Assert.True(Host.WaitFor(() => (bool)knob.GetType().GetProperty("InputEnabled").GetValue(knob), 20000));
				Assert.False(Host.WaitFor(() => Setpoints(channel)[2] != 180, 3000));
				Assert.Equal(180.0, (double)value.GetValue(knob));
				Assert.True(Host.WaitFor(() => (uint)Host.Call(channel.Port, "GetOutstandingRequestCount", form) == 0, 10000));
				value.SetValue(knob, 170.0);
				Assert.True(Host.WaitFor(() => channel["Setpoint"].AsDouble == 170, 20000));
				Assert.Equal(new ushort[] { 1, 68, 140, 70, 180, 10 }, Setpoints(channel).Skip(3).ToArray());

				// Water 80 at low air pulls water at high air (140) down to 80 while the first write is still pending.
				value.SetValue(Host.Get<Control>(form, "m_oarWaterAtLowAirTempKnob"), 80.0);
				Assert.True(Host.WaitFor(() => Setpoints(channel)[5] == 80 && Setpoints(channel)[7] == 80, 20000));
			}
		}
	}
}
