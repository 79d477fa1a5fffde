using System;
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
				Assert.Equal(tags, device.DropDownItems.Cast<ToolStripItem>().Select(i => i.Tag as string).Where(t => t != null && i_visible(device, t)).ToArray());
			}
		}

		static bool i_visible(ToolStripMenuItem device, string tag)
		{
			return device.DropDownItems.Cast<ToolStripItem>().First(i => (i.Tag as string) == tag).Available;
		}
	}
}
