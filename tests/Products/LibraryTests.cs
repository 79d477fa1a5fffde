using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests.Products
{
	public class LibraryTests
	{
		[Theory]
		[InlineData(1, "KNSX", "KN Series Boiler", new[] { "Boiler", "Master", "Member", "Control", "Settings", "UploadLog", "Options" })]
		[InlineData(2, "PELTARIA", "PELTARIA", new[] { "Boiler", "Master", "Member", "Control", "UploadLog", "Options" })]
		public void SelectingDeviceLoadsItsLibrary(byte address, string family, string title, string[] tags)
		{
			using (Host host = new Host(16, address, "1:KNSX", "2:PELTARIA"))
			{
				Assert.Equal("LORRIRIA.MelveNix." + family + ".001", host.Explorer.GetType().Assembly.GetName().Name);
				Assert.Contains(title, Host.Get<ToolStripLabel>(host.Form, "m_deviceTSLabel").Text);
				ToolStripMenuItem device = Host.Get<ToolStripMenuItem>(host.Explorer, "m_deviceMenuItem");
				Assert.Contains(device, host.Form.MainMenuStrip.Items.Cast<ToolStripItem>());
				// Tags keep menu order; untagged or unavailable items are dropped, so a hidden
				// item changes the array.
				Assert.Equal(tags, device.DropDownItems.Cast<ToolStripItem>().Select(i => i.Tag as string).Where(t => t != null && i_visible(device, t)).ToArray());
			}
		}

		/// <summary>
		/// The explorer lists the boilers it finds (a KNSX master with three members, one PELTARIA boiler), each
		/// row in its place in the list, and a click on a row opens that boiler's form.
		/// </summary>
		[Theory]
		[InlineData(1, 4, "MemberForm")]
		[InlineData(2, 1, "MasterForm")]
		public void ExplorerListsBoilersAndClickOpensForm(byte address, int boilers, string form)
		{
			using (Host host = new Host(16, address, "1:KNSX", "2:PELTARIA"))
			{
				Panel list = Host.Get<Panel>(host.Explorer, "m_panel2");
				Control[] rows = null;
				// Rows appear as the explorer polls, so this waits for the count.
				Assert.True(Host.WaitFor(() => (rows = list.Controls.Cast<Control>().Where(c => c.Visible && c.GetType().Name == "DeviceExplorerItem").ToArray()).Length == boilers, 20000));
				Assert.All(rows, row => Assert.Equal(list.PointToScreen(row.Location), row.PointToScreen(Point.Empty)));
				// The highest ItemID is picked, not the last control in the list.
				Control last = rows.OrderBy(row => (int)row.GetType().GetProperty("ItemID").GetValue(row)).Last();
				list.ScrollControlIntoView(last);	// as the user scrolls the list to it
				// This is a real X click, which lands only if the row is on screen after
				// scrolling.
				Host.Click(last, new Point(5, last.Height / 2));
				Assert.True(Host.WaitFor(() => host.Form.MdiChildren.Any(f => f.GetType().Name == form), 20000));
			}
		}

		static bool i_visible(ToolStripMenuItem device, string tag)
		{
			// Available reports the item's own setting even while the dropdown is closed, unlike
			// Visible.
			return device.DropDownItems.Cast<ToolStripItem>().First(i => (i.Tag as string) == tag).Available;
		}
	}
}
