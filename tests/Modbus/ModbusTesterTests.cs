using System.Reflection;
using System.Windows.Forms;
using CommTest;
using Modbus.Tester;
using Xunit;

namespace Tests.Modbus
{
	/// <summary>
	/// CalvoTra's Modbus tester, hosted directly, against the boiler controller stand-in on /dev/ttyUSB11.
	/// </summary>
	public class ModbusTesterTests
	{
		static T Field<T>(object o, string name)
		{
			// GetField searches only the runtime type's non-public instance fields, so each name
			// must be declared on the tester class itself.
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		/// <summary>
		/// Fills the request fields the same way the user does and clicks Send, then returns the
		/// list line that follows the request.
		/// </summary>
		static string Send(ModbusTester tester, string function, int address, int quantity, string values)
		{
			ListBox list = Field<ListBox>(tester, "m_listBox");
			int count = list.Items.Count;
			ComboBoxTool.SetValue(Field<ComboBox>(tester, "m_functionComboBox"), function);
			Field<NumericUpDown>(tester, "m_addressUpDown").Value = address;
			Field<NumericUpDown>(tester, "m_quantityUpDown").Value = quantity;
			Field<TextBox>(tester, "m_valuesTextBox").Text = values;
			Field<Button>(tester, "m_sendButton").PerformClick();
			// Each click must add exactly two lines: first the request, starting with the
			// function's text, then its response or error.
			Assert.Equal(count + 2, list.Items.Count);
			Assert.StartsWith(function, (string)list.Items[count]);
			return (string)list.Items[count + 1];
		}

		[Fact]
		public void EachRequestListsItsResponseOrError()
		{
			using (var standIn = new StandIn("boiler", 11, "2:KNSX"))
			using (var tester = new ModbusTester())
			{
				var settings = new ProgramSettings("ModbusTester", new ProgramSettings());
				tester.ProgramSettings = settings;
				Field<ToolStripButton>(tester, "m_refreshPortsTSButton").PerformClick();
				ToolStripComboBox ports = Field<ToolStripComboBox>(tester, "m_portNameTSComboBox");
				ComboBoxTool.SetValue(ports, standIn.PortName);
				Assert.Equal(standIn.PortName, ComboBoxTool.GetTextValue(ports));
				ComboBoxTool.SetValue(Field<ToolStripComboBox>(tester, "m_parityTSComboBox"), "No Parity (8N2)");
				Field<NumericUpDown>(tester, "m_slaveUpDown").Value = 2;
				Field<ToolStripButton>(tester, "m_openTSButton").PerformClick();
				Assert.True(Field<Button>(tester, "m_sendButton").Enabled);
				// Open saved the port settings in the tester's own group.
				Assert.Equal(standIn.PortName, settings.GetValue("PortName"));
				Assert.Equal("2", settings.GetValue("Address"));

				Assert.Equal("  Response: 180,1", Send(tester, "03 Read Holding Registers", 2, 2, ""));
				Assert.Equal("  Response: 4,4550", Send(tester, "04 Read Input Registers", 0, 2, ""));
				// The quantity is 1, yet both listed values are written, as the read-back on the
				// next line shows.
				Assert.Equal("  Response: 170,150", Send(tester, "16 Write Multiple Registers", 2, 1, "170, 150"));
				Assert.Equal("  Response: 170,150", Send(tester, "03 Read Holding Registers", 2, 2, ""));
				// The boiler has no coils: a Modbus exception, listed with its code.
				Assert.Equal("  Error: A request Exception has occured. (exception code 1)", Send(tester, "01 Read Coils", 0, 8, ""));

				// Shutting down closes the port, which disables Send again.
				tester.ShutDown();
				Assert.False(Field<Button>(tester, "m_sendButton").Enabled);
			}
		}
	}
}
