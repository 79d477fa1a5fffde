using System;
using System.Linq;
using System.Windows.Forms;
using Dundas.Charting.WinControl;
using LORRIRIA;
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
		public void MasterFormShowsMonitorAndRunsStripChart(byte address, string title, string monitorTab)
		{
			using (Host host = new Host(16, address, "1:KNSX", "2:PELTARIA"))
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
			}
		}

		[Fact]
		public void ControlFormWritesSetpointToDevice()
		{
			using (Host host = new Host(16, 1, "1:KNSX"))
			{
				host.Menu("Control");
				Form form = Mdi(host, "ControlForm");
				Control knob = Host.Get<Control>(form, "m_heatSetpointTempKnob");
				var value = knob.GetType().GetProperty("Value");
				Assert.True(Host.WaitFor(() => (double)value.GetValue(knob) == 180, 20000));

				// Loading the knobs writes the setpoints back; a user's turn comes after those writes are answered.
				MelveNixDataChannel channel = ((IMelveNixForm)form).GetDataChannel();
				Assert.True(Host.WaitFor(() => (uint)Host.Call(channel.Port, "GetOutstandingRequestCount", form) == 0, 10000));
				value.SetValue(knob, 170.0);
				Assert.True(Host.WaitFor(() => channel["Setpoint"].AsDouble == 170, 20000));
			}
		}

		[Fact]
		public void PeltariaControlFormWritesSetpointToDevice()
		{
			using (Host host = new Host(18, 2, "2:PELTARIA"))
			{
				host.Menu("Control");
				Form form = Mdi(host, "ControlForm");
				Control knob = Host.Get<Control>(form, "m_heatSetpointTempKnob");
				var value = knob.GetType().GetProperty("Value");
				Assert.True(Host.WaitFor(() => (double)value.GetValue(knob) == 180, 20000));

				// This form sets its knob from the device on every tick, which writes the setpoints back each time; the
				// register cache drops a turn while a write is in flight (the port's count misses that one), so turn between writes.
				object regs = Host.Get<object>(form, "m_setpointRegs");
				Assert.True(Host.WaitFor(() => !(bool)regs.GetType().GetProperty("Writing").GetValue(regs), 10000));
				value.SetValue(knob, 170.0);
				MelveNixDataChannel channel = ((IMelveNixForm)form).GetDataChannel();
				Assert.True(Host.WaitFor(() => channel["Setpoint"].AsDouble == 170, 20000));
			}
		}
	}
}
