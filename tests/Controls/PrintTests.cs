/*
 * Exercises DataGridViewPrinter by hooking it to a PrintDocument's events and letting the print
 * machinery call PrintPage until it returns false. The first test runs a 120-row grid through the
 * preview dialog and checks the page count against the dialog's tool strip. The second prints a
 * grid with one over-wide column straight through a preview controller. Ui.Show puts each grid on
 * a shown form before printing.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using LORRIRIA.Controls;
using Xunit;

namespace Tests.Controls
{
	public class PrintTests
	{
		[Fact]
		public void DataGridViewPrinter_PagesAGrid_InThePrintPreviewDialog()
		{
			// Mono previews through the printer's page settings: CUPS must list a printer (.ci/run adds cups-pdf's).
			Assert.True(PrinterSettings.InstalledPrinters.Count > 0, "no printer installed");
			DataGridView grid = new DataGridView { Size = new Size(300, 200) };
			grid.Columns.Add("name", "Name");
			grid.Columns.Add("value", "Value");
			// 120 rows in a 200-pixel grid need more than one page, and the pages > 1 assertion
			// below relies on that.
			for (int i = 0; i < 120; i++)
				grid.Rows.Add("row " + i, i.ToString());
			PrintDocument document = new PrintDocument();
			DataGridViewPrinter printer = null;
			int pages = 0;
			// As 014/015 MelveNixDataFileGrid join them.
			document.BeginPrint += delegate { printer = new DataGridViewPrinter(grid, document, false, true, "Title", new Font("Tahoma", 12, FontStyle.Bold), Color.Black, true); };
			// PrintPage returns true while rows or bands remain, so HasMorePages is set only then,
			// and the job ends on the first false.
			document.PrintPage += (s, e) => { pages++; if (printer.PrintPage(e.Graphics)) e.HasMorePages = true; };
			// Creating the printer in BeginPrint and dropping it in EndPrint gives every preview
			// run a fresh instance that starts from the first row.
			document.EndPrint += delegate { printer = null; };
			using (Ui.Show(grid))
			using (LORRIRIAPrintPreviewDialog dialog = new LORRIRIAPrintPreviewDialog())
			{
				dialog.Document = document;
				dialog.Show();
				// The page count is read after a single DoEvents, so the preview job has to have
				// run by this point.
				Application.DoEvents();
				ToolStrip strip = dialog.Controls.OfType<ToolStrip>().First();
				Assert.True(pages > 1, pages.ToString());
				// The tool strip items are looked up by name. The total label must equal the
				// handler's count, previous is disabled on page 1, and next moves the page box to
				// 2.
				Assert.Equal(pages.ToString(), strip.Items["m_pagesLabel"].Text);
				Assert.False(strip.Items["m_previousPageButton"].Enabled);
				strip.Items["m_nextPageButton"].PerformClick();
				Assert.Equal("2", strip.Items["m_pageTextBox"].Text);
				dialog.Close();
			}
		}

		[Fact]
		public void DataGridViewPrinter_ColumnWiderThanThePage_GetsOnePageOfItsOwn()
		{
			DataGridView grid = new DataGridView { Size = new Size(300, 200) };
			grid.Columns.Add("name", "Name");
			grid.Columns.Add("value", "Value");
			// 300 'W' characters make the first column wider than the page, so it takes a band of
			// its own.
			grid.Rows.Add(new string('W', 300), "1");
			// PreviewPrintController renders pages to images, which lets Print() run here without
			// the installed-printer check of the test above.
			PrintDocument document = new PrintDocument { PrintController = new PreviewPrintController() };
			DataGridViewPrinter printer = new DataGridViewPrinter(grid, document, false, true, "Title", new Font("Tahoma", 12, FontStyle.Bold), Color.Black, true);
			int pages = 0;
			// The pages < 10 cap ends a job whose PrintPage keeps returning true, so the count
			// reads 10 instead of the test never ending.
			document.PrintPage += (s, e) => { pages++; e.HasMorePages = printer.PrintPage(e.Graphics) && pages < 10; };
			using (Ui.Show(grid))
			{
				document.Print();
				// One band for the wide first column, one for the second.
				Assert.Equal(2, pages);

				// Without page numbers the job still moves on to the second band and ends.
				printer = new DataGridViewPrinter(grid, document, false, true, "Title", new Font("Tahoma", 12, FontStyle.Bold), Color.Black, false);
				// The lambda captures both printer and pages, so the second job goes to the new
				// instance, and pages must be zeroed to count only that job.
				pages = 0;
				document.Print();
				Assert.Equal(2, pages);
			}
		}
	}
}
