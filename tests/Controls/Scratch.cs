using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using LORRIRIA.Controls;
using Xunit;

namespace Tests.Controls
{
	public class Scratch
	{
		[Fact]
		public void Plain()
		{
			Console.Error.WriteLine("printers {0} default valid {1} name [{2}]", PrinterSettings.InstalledPrinters.Count, new PrinterSettings().IsValid, new PrinterSettings().PrinterName);
			using (Form form = new Form())
			{
				DataGridView grid = new DataGridView();
				grid.Columns.Add("a", "Name"); grid.Columns.Add("b", "Value");
				for (int i = 0; i < 120; i++) grid.Rows.Add("row " + i, i.ToString());
				form.Controls.Add(grid);
				form.Show();
				PrintDocument doc = new PrintDocument();
				DataGridViewPrinter printer = null;
				int pages = 0;
				doc.BeginPrint += delegate { printer = new DataGridViewPrinter(grid, doc, false, true, "Title", new Font("Tahoma", 12, FontStyle.Bold), Color.Black, true); };
				doc.PrintPage += (s, e) => { pages++; if (printer.PrintPage(e.Graphics)) e.HasMorePages = true; };
				LORRIRIAPrintPreviewDialog dlg = new LORRIRIAPrintPreviewDialog();
				dlg.Document = doc;
				dlg.WindowState = FormWindowState.Maximized;
				dlg.Show();
				for (int i = 0; i < 50; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
				Console.Error.WriteLine("pages {0}", pages);
				foreach (Control c in dlg.Controls) { Console.Error.WriteLine(c.GetType() + " " + c.Name); if (c is ToolStrip) foreach (ToolStripItem it in ((ToolStrip)c).Items) Console.Error.WriteLine("  " + it.Name + " [" + it.Text + "] " + it.Enabled); }
				dlg.Close();
			}
		}
	}
}
