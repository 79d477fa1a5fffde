using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LORRIRIA.MelveNix;
using MelveNixControlPro;
using Xunit;

namespace Tests.MelveNix
{
	/// <summary>
	/// File > Open and Close of a MelveNix data file (a Jet database: the OleDb call cannot run here) and
	/// the Window menu.
	/// </summary>
	public class DataFileTests
	{
		static MainForm Start()
		{
			Ui.Set(typeof(Program), "m_showSplash", false);
			MainForm form = new MainForm();
			form.Show();
			return form;
		}

		[Fact]
		public void OpenReachesTheOleDbCall()
		{
			string path = Path.Combine(Path.GetTempPath(), "melvenix-open.hdf");
			File.WriteAllText(path, "not a Jet database");
			Exception e = Record.Exception(() => new MelveNixDataFileView().Open(path));
			// The file is opened through OleDb (Mono has none): the failure comes back as a format error.
			Assert.IsType<DocumentFormatException>(e);
			Assert.Contains("OleDbConnection", e.InnerException.StackTrace);
			GC.Collect();
			GC.WaitForPendingFinalizers();	// its finalizer throws too (tests/App.config keeps that from ending the runner)

			// An extension the data file does not take is left alone, without an error.
			using (MainForm form = Start())
			{
				bool error = false;
				Ui.OnShown<Form>(f => { error = true; f.Close(); }, f => f.Text.EndsWith("Error"));
				Ui.Call(form, "OpenFile", Path.ChangeExtension(path, ".txt"));
				Assert.False(error);
				Ui.Call(form, "OpenFile", path);
				Assert.True(error);
				Assert.Empty(form.MdiChildren);
				form.Close();
			}
		}

		[Fact]
		public void WindowMenuArrangesAndClosesChildren()
		{
			using (MainForm form = Start())
			{
				for (int i = 0; i < 3; i++)
					new Form { MdiParent = form, Text = "child " + i }.Show();
				Ui.Call(form, "ExecuteMenuItem", MainMenuItemID.WindowArrangeAll);
				int minLeft = Ui.Get<Control>(form, "m_explorerNetworkPanel").Right;
				Assert.All(form.MdiChildren, c => Assert.True(c.Left >= minLeft));

				Ui.Call(form, "ExecuteMenuItem", MainMenuItemID.FileClose);
				Assert.True(Ui.WaitFor(() => form.MdiChildren.Length == 2, 2000));
				Ui.Call(form, "ExecuteMenuItem", MainMenuItemID.WindowCloseAll);
				Assert.True(Ui.WaitFor(() => form.MdiChildren.Length == 0, 2000));
				form.Close();
			}
		}
	}
}
