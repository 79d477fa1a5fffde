using System;
using System.Windows.Forms;
using LORRIRIA.MelveNix;
using Xunit;
namespace Tests.MelveNix
{
	public class DebugTmp
	{
		[Fact]
		public void LoadLib()
		{
			string msg = null;
			Ui.OnShown<Form>(f => { msg = string.Join("|", Array.ConvertAll(new System.Collections.ArrayList(f.Controls).ToArray(), c => ((Control)c).Text)); f.Close(); });
			var lib = MelveNixLibrary.Load(System.IO.Path.Combine(StandIn.Root, "bin"), MelveNixProductFamily.KNSX);
			Console.WriteLine("lib=" + lib + " msg=" + msg);
			var ch = lib.CreateDataChannel(MelveNixProductID.KNSX, "2.05");
			Console.WriteLine("ch=" + ch);
			var mgr = new MelveNixLibraryManager(System.IO.Path.Combine(StandIn.Root, "bin"));
			Console.WriteLine("fam=" + MelveNixTool.GetProductFamily(MelveNixProductID.KNSX) + " id=" + MelveNixTool.GetProductID("KNSX"));
			Console.WriteLine("lib2=" + mgr[MelveNixProductFamily.KNSX]);
			try { var ex = lib.CreateDeviceExplorer(MelveNixProductID.KNSX, "2.05"); Console.WriteLine("ex=" + (ex == null ? "null" : ex.GetType().FullName)); }
			catch (Exception e) { Console.WriteLine(e); }
		}
	}
}
