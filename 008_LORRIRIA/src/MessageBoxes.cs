/*
 * Shows modal Windows Forms error, warning and information boxes that each have a single OK
 * button. Each kind has a text-only overload that captions the box with the entry assembly's title
 * from AssemblyTool, and an overload that takes an explicit caption.
 */
using System.Reflection;
using System.Windows.Forms;

namespace LORRIRIA
{
	public static class MessageBoxes
	{
		static string EntryAssemblyTitle
		{
			// Looked up on every call; the caption is empty when the entry assembly declares no
			// title attribute.
			get { return AssemblyTool.GetTitle( Assembly.GetEntryAssembly() ); }
		}

		public static void ShowErrorMessage( string text )
		{
			ShowErrorMessage( EntryAssemblyTitle, text );
		}

		public static void ShowErrorMessage( string title, string text )
		{
			MessageBox.Show( text, title, MessageBoxButtons.OK, MessageBoxIcon.Error );
		}

		public static void ShowWarningMessage( string text )
		{
			ShowWarningMessage( EntryAssemblyTitle, text );
		}

		public static void ShowWarningMessage( string title, string text )
		{
			MessageBox.Show( text, title, MessageBoxButtons.OK, MessageBoxIcon.Warning );
		}

		public static void ShowInfoMessage( string text )
		{
			ShowInfoMessage( EntryAssemblyTitle, text );
		}

		public static void ShowInfoMessage( string title, string text )
		{
			MessageBox.Show( text, title, MessageBoxButtons.OK, MessageBoxIcon.Information );
		}
	}
}
