using System;
using System.Windows.Forms;
using LORRIRIA.Controls;
using Xunit;

namespace Tests.Controls
{
	public class TextBoxTests
	{
		[Fact]
		public void RegExTextBox_TypingKeepsOnlyMatchingText_AndCommitsOnEnter()
		{
			RegExTextBox box = new RegExTextBox();
			box.RegularExpression = "^[0-9]{0,3}$";
			box.CommitOnEnter = true;
			int commits = 0;
			box.Commit += delegate { commits++; };
			using (Form form = new Form())
			{
				form.Controls.Add(box);
				form.Show();
				box.Focus();
				Application.DoEvents();
				SendKeys.SendWait("1a2345");
				Application.DoEvents();
				Assert.Equal("123", box.Text);
				SendKeys.SendWait("{ENTER}");
				Application.DoEvents();
				Assert.Equal(1, commits);
			}
		}
	}
}
