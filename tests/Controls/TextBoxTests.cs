/*
 * Types into RegExTextBox and FilteredTextBox through Ui. The tests check which characters are
 * kept, when Commit fires, and how pasted text or text set from code is checked.
 */
using System;
using System.Windows.Forms;
using LORRIRIA.Controls;
using Xunit;

namespace Tests.Controls
{
	public class TextBoxTests
	{
		[Fact]
		public void RegExTextBox_KeepsOnlyMatchingText_AndCommitsOnEnter()
		{
			RegExTextBox box = new RegExTextBox();
			box.RegularExpression = "^[0-9]{0,3}$";
			box.CommitOnEnter = true;
			int commits = 0;
			box.Commit += delegate { commits++; };
			using (Ui.Show(box))
			{
				// Each key that would break "^[0-9]{0,3}$" is refused: 'a', then '4' and '5' as
				// fourth and fifth digits, leaving "123".
				Ui.Type(box, "1a2345");
				Assert.Equal("123", box.Text);
				Ui.Type(box, "\r");
				Assert.Equal(1, commits);
				// After Enter commits, the whole text is expected to be selected.
				Assert.Equal(3, box.SelectionLength);
			}
		}

		[Fact]
		public void RegExTextBox_PastedInvalidText_IsRolledBack()
		{
			RegExTextBox box = new RegExTextBox();
			box.RegularExpression = "^[0-9]*$";
			using (Ui.Show(box))
			{
				Ui.Type(box, "12");
				// "12x9" fails the pattern, so the paste is undone entirely rather than filtered
				// down to "129".
				box.Paste("x9");
				Assert.Equal("12", box.Text);
				box.Paste("34");
				Assert.Equal("1234", box.Text);
			}
		}

		[Fact]
		public void RegExTextBox_InvalidTextFromCode_GivesDefaultText()
		{
			RegExTextBox box = new RegExTextBox();
			box.DefaultText = "0";
			box.RegularExpression = "^[0-9]+$";
			using (Ui.Show(box))
			{
				box.Text = "12";
				Assert.Equal("12", box.Text);
				box.Text = "1x";
				Assert.Equal("0", box.Text);
				// A new pattern checks the text again.
				box.Text = "42";
				box.RegularExpression = "^[a-z]*$";
				Assert.Equal("0", box.Text);
			}
		}

		[Fact]
		public void FilteredTextBox_RefusesFilteredInput_MovesOnAndCommitsOnEnter()
		{
			FilteredTextBox box = new FilteredTextBox();
			TextBox next = new TextBox();
			box.AcceptChar += (s, e) => e.Accept = char.IsDigit(e.Char) || char.IsControl(e.Char);
			box.AcceptText += (s, e) => e.Accept = e.Text.Length <= 4;
			box.CommitOnEnter = true;
			box.NextControlOnEnter = true;
			int commits = 0;
			box.Commit += delegate { commits++; };
			using (Ui.Show(box, next))
			{
				// AcceptChar drops 'x' and '-', and AcceptText refuses a fifth character, leaving
				// "1234". Enter then commits once and moves focus on.
				Ui.Type(box, "1x2-34567");
				Assert.Equal("1234", box.Text);
				Ui.Type(box, "\r");
				Assert.Equal(1, commits);
				Assert.True(next.Focused);
			}
		}

		[Fact]
		public void FilteredTextBox_HandlerThatThrows_LeavesAcceptAsItStood()
		{
			FilteredTextBox box = new FilteredTextBox();
			box.AcceptChar += (s, e) => { e.Accept = e.Char != 'b'; throw new InvalidOperationException(); };
			using (Ui.Show(box))
			{
				// The handler sets Accept and then throws. 'b' is still refused, so the exception
				// does not reset the value it set.
				Ui.Type(box, "abc");
				Assert.Equal("ac", box.Text);
			}
		}
	}
}
