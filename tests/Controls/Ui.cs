using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.Controls
{
	/// <summary>
	/// Shows controls in a form and types into them as the message loop would: each key goes through
	/// PreProcessControlMessage, then to the control's WndProc (SendKeys needs an active window, which
	/// Xvfb without a window manager never has).
	/// </summary>
	static class Ui
	{
		const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_CHAR = 0x102;

		public static Form Show(params Control[] controls)
		{
			Form form = new Form();
			int top = 0;
			foreach (Control control in controls)
			{
				control.Top = top;
				top += control.Height + 4;
				form.Controls.Add(control);
			}
			form.Show();
			controls[0].Focus();
			Application.DoEvents();
			return form;
		}

		static void Send(Control c, int msg, int wparam)
		{
			Message m = Message.Create(c.Handle, msg, (IntPtr)wparam, IntPtr.Zero);
			if (c.PreProcessControlMessage(ref m) == PreProcessControlState.MessageProcessed)
				return;
			typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { m });
		}

		public static void Key(Control c, Keys key)
		{
			Send(c, WM_KEYDOWN, (int)key);
			Send(c, WM_KEYUP, (int)key);
			Application.DoEvents();
		}

		/// <summary>Types the text; '\r' is Enter.</summary>
		public static void Type(Control c, string text)
		{
			foreach (char ch in text)
			{
				int key = ch == '\r' ? (int)Keys.Return : char.ToUpperInvariant(ch);
				Send(c, WM_KEYDOWN, key);
				Send(c, WM_CHAR, ch);
				Send(c, WM_KEYUP, key);
			}
			Application.DoEvents();
		}

		/// <summary>The text a CustomUpDown shows (its label).</summary>
		public static string Shown(Control upDown)
		{
			return upDown.Controls.OfType<Label>().First().Text;
		}
	}
}
