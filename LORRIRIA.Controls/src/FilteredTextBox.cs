/*
 * Lets a text box decide whether to accept a typed character, a whole text and a final value by
 * raising events rather than by fixed rules. Each IsValid override builds an args object whose
 * Accept starts as true, raises the matching event, and returns whatever Accept holds after the
 * handlers run. With no handler attached, everything is accepted.
 */
using System.ComponentModel;

namespace LORRIRIA.Controls
{
	public class AcceptCharEventArgs : System.EventArgs
	{
		public AcceptCharEventArgs(char ch)
		{
			m_char = ch;
		}

		public bool Accept { get { return m_accept; } set { m_accept = value; } }
		public char Char { get { return m_char; } }

		private char m_char;
		/// <summary>
		/// Starts as true, so a character passes unless some handler sets it to false.
		/// </summary>
		private bool m_accept = true;
	}

	public class AcceptTextEventArgs : System.EventArgs
	{
		public AcceptTextEventArgs(string text)
		{
			m_text = text;
		}

		public bool Accept { get { return m_accept; } set { m_accept = value; } }
		public string Text { get { return m_text; } }

		private string m_text;
		private bool m_accept = true;
	}

	[ToolboxItem(true)]
	public class FilteredTextBox : ValidTextBox
	{
		public delegate void AcceptCharEventHandler(object sender, AcceptCharEventArgs e);
		public delegate void AcceptTextEventHandler(object sender, AcceptTextEventArgs e);

		public event AcceptCharEventHandler AcceptChar;
		public event AcceptTextEventHandler AcceptText;
		/// <summary>
		/// Shares the text args type with AcceptText, but IsValidValue raises this event and
		/// IsValidText raises AcceptText.
		/// </summary>
		public event AcceptTextEventHandler AcceptValue;

		private bool CanAcceptChar(char ch)
		{
			AcceptCharEventArgs e = new AcceptCharEventArgs(ch);
			OnAcceptChar(e);
			return e.Accept;
		}

		private bool CanAcceptText(string text)
		{
			AcceptTextEventArgs e = new AcceptTextEventArgs(text);
			OnAcceptText(e);
			return e.Accept;

		}

		private bool CanAcceptValue(string value)
		{
			AcceptTextEventArgs e = new AcceptTextEventArgs(value);
			OnAcceptValue(e);
			return e.Accept;
		}

		/// <summary>
		/// Any exception from a handler is swallowed. Later handlers in the chain do not run, and
		/// Accept keeps whatever earlier handlers set, which is true by default.
		/// </summary>
		protected virtual void OnAcceptChar(AcceptCharEventArgs e)
		{
			try
			{
				if (AcceptChar != null)
					AcceptChar(this, e);
			}
			catch
			{
			}
		}

		protected virtual void OnAcceptText(AcceptTextEventArgs e)
		{
			try
			{
				if (AcceptText != null)
					AcceptText(this, e);
			}
			catch
			{
			}
		}

		protected virtual void OnAcceptValue(AcceptTextEventArgs e)
		{
			try
			{
				if (AcceptValue != null)
					AcceptValue(this, e);
			}
			catch
			{
			}
		}

		protected override bool IsValidChar(char ch)
		{
			return CanAcceptChar(ch);
		}

		protected override bool IsValidText(string text)
		{
			return CanAcceptText(text);
		}

		protected override bool IsValidValue(string text)
		{
			return CanAcceptValue(text);
		}
	}
}
