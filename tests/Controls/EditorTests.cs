/*
 * Checks that SimpleObjectEditor builds one label and one input control for each property of an
 * object, ordered by property name, and writes edits back to that object. Typed text reaches the
 * property once focus moves away. Combo box and check box changes reach it at once.
 */
using System;
using System.Windows.Forms;
using LORRIRIA.Controls;
using Xunit;

namespace Tests.Controls
{
	public class EditorTests
	{
		public class Settings
		{
			public int Count { get; set; } = 5;
			public string Name { get; set; } = "boiler";
			public DayOfWeek Day { get; set; } = DayOfWeek.Monday;
			public bool Enabled { get; set; }
			public double Ratio { get; set; } = 0.5;
		}

		[Fact]
		public void SimpleObjectEditor_EditsTheObjectsProperties()
		{
			Settings settings = new Settings();
			SimpleObjectEditor editor = new SimpleObjectEditor(settings);
			editor.Size = editor.OptimumSize;
			// Ui.Show puts the editor on a shown form and focuses it; disposing the form closes
			// it.
			using (Ui.Show(editor))
			{
				// One label and one editor a property, in name order: Count, Day, Enabled, Name, Ratio.
				Assert.Equal("Count:", editor.Controls[0].Text);
				TextBox count = (TextBox)editor.Controls[1];
				ComboBox day = (ComboBox)editor.Controls[3];
				CheckBox enabled = (CheckBox)editor.Controls[5];
				TextBox name = (TextBox)editor.Controls[7];
				Assert.Equal("5", count.Text);
				Assert.Equal("Monday", day.Text);

				count.Select();
				// Letters are typed among the digits, yet Count must read 123, so none of them may
				// reach the value.
				Ui.Type(count, "1x2y3");
				name.Select();
				// Moving focus and pumping messages is what the test relies on to commit the text
				// to the property.
				Application.DoEvents();
				Assert.Equal(123, settings.Count);

				Ui.Type(name, "pump");
				count.Select();
				Application.DoEvents();
				Assert.Equal("pump", settings.Name);

				day.SelectedItem = "Friday";
				Assert.Equal(DayOfWeek.Friday, settings.Day);
				enabled.Checked = true;
				Assert.True(settings.Enabled);
			}
		}
	}
}
