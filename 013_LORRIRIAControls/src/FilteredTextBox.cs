using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace LORRIRIA.Controls
{
	/// <summary>
	/// Arguments of the OnAcceptChar event.
	/// </summary>
	public class AcceptCharEventArgs : EventArgs
	{
		char m_char;
		/// <summary>
		/// Accepted unless a handler sets this to false, so input passes when nobody subscribes.
		/// </summary>
		bool m_accept = true;

		public AcceptCharEventArgs(char ch)
		{
			m_char = ch;
		}

		public bool Accept { get { return m_accept; } set { m_accept = value; } }
		public char Char { get { return m_char; } }
	}

	/// <summary>
	/// Arguments of the OnAcceptText event.
	/// </summary>
	public class AcceptTextEventArgs : EventArgs
	{
		string m_text;
		bool m_accept = true;

		public AcceptTextEventArgs(string text)
		{
			m_text = text;
		}

		public bool Accept { get { return m_accept; } set { m_accept = value; } }
		public string Text { get { return m_text; } }
	}

	/// <summary>
	/// A text box whose inputted chars, texts and values are accepted or rejected by event handlers.
	/// </summary>
	[ToolboxItem(true)]
	public class FilteredTextBox : ValidTextBox
	{
		/// <summary>
		/// Represents the method that will handle the AcceptChar event.
		/// </summary>
		public delegate void AcceptCharEventHandler(object sender, AcceptCharEventArgs e);
		/// <summary>
		/// Represents the method that will handle the AcceptText and AcceptValue events.
		/// </summary>
		public delegate void AcceptTextEventHandler(object sender, AcceptTextEventArgs e);

		/// <summary>
		/// Raised with a fresh argument object per character. With several subscribers they share
		/// that object, and the last one to set Accept decides.
		/// </summary>
		public event AcceptCharEventHandler AcceptChar;

		public event AcceptTextEventHandler AcceptText;

		public event AcceptTextEventHandler AcceptValue;

		public FilteredTextBox() : base()
		{
		}

		/// <summary>
		/// Any exception from a handler is swallowed in OnAcceptChar, leaving Accept as it was when
		/// the handler threw.
		/// </summary>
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

		#region OnXXX
		/// <summary>
		/// Called when a char has been inputted.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAcceptChar(AcceptCharEventArgs e)
		{
  		// Swallowing the exception also skips any subscribers after the one that threw.
  		try {
			  if (AcceptChar != null)
				  AcceptChar(this, e);
 	    } catch { ; }
    }

		/// <summary>
		/// Called after a new text has been inputted.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAcceptText(AcceptTextEventArgs e)
		{
  		try {
			  if (AcceptText != null)
				  AcceptText(this, e);
 	    } catch { ; }
    }

		/// <summary>
		/// Called after a new value has been inputted.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAcceptValue(AcceptTextEventArgs e)
		{
  		try {
			  if (AcceptValue != null)
				  AcceptValue(this, e);
 	    } catch { ; }
    }
		#endregion

		#region Overrides
		/// <summary>
		/// The ValidTextBox validation hooks are routed to the three events, so the filtering rules
		/// live entirely in the handlers.
		/// </summary>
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
		#endregion

	}
}
