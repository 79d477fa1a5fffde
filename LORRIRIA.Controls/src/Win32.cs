/*
 * Declares user32 imports for beeping, combo box part lookup, caret control and window longs,
 * along with their interop structs. GetWindowLong passes straight to the native call except on
 * Mono when GWL_STYLE is asked for a handle that maps to a Control. In that case it builds the
 * scroll-bar style bits from the control's visible ScrollBar fields.
 */
using System;
using System.Runtime.InteropServices;

namespace LORRIRIA.Controls
{
	public static class Win32
	{
		[DllImport("user32.dll")]
		public static extern bool MessageBeep(uint soundtype);

		[DllImport("user32.dll")]
		public static extern bool GetComboBoxInfo(IntPtr hWnd, ref COMBOBOXINFO pcbi);


		/// <summary>
		/// Sequential layout keeps the fields in the order GetComboBoxInfo writes them.
		/// </summary>
		[StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
		public struct COMBOBOXINFO
		{
			/// <summary>
			/// GetComboBoxInfo requires this to be set to the struct's size, for example
			/// Marshal.SizeOf, before the call.
			/// </summary>
			public int cbSize;
			public RECT rcItem;
			public RECT rcButton;
			public ComboBoxButtonState buttonState;
			public IntPtr hwndCombo;
			public IntPtr hwndEdit;
			public IntPtr hwndList;
		}

		public enum ComboBoxButtonState
		{
			STATE_SYSTEM_NONE = 0,
			STATE_SYSTEM_INVISIBLE = 0x00008000,
			STATE_SYSTEM_PRESSED = 0x00000008
		}

		[DllImport("user32.dll")]
		public static extern bool GetCaretPos(out System.Drawing.Point lpPoint);

		[DllImport("user32.dll")]
		public static extern bool SetCaretPos(int x, int y);

		[DllImport("user32.dll")]
		public static extern bool HideCaret(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern bool ShowCaret(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern bool DestroyCaret();

		[DllImport("user32.dll")]
		public static extern bool CreateCaret(IntPtr hWnd, IntPtr hBitmap, int nWidth, int nHeight);

		[DllImport("user32.dll", EntryPoint = "GetWindowLong")]
		private static extern int GetWindowLongNative(IntPtr hWnd, int nIndex);

		/// <summary>
		/// GetWindowLong of user32. Mono draws a control's scroll bars as scroll bar controls of its
		/// own and keeps no window style, so there GWL_STYLE (-16) is read from the control: WS_VSCROLL
		/// (0x00200000) while a vertical bar of it shows, WS_HSCROLL (0x00100000) while a horizontal one does.
		/// </summary>
		public static int GetWindowLong(IntPtr hWnd, int nIndex)
		{
			System.Windows.Forms.Control control = System.Windows.Forms.Control.FromHandle(hWnd);
			// The Mono.Runtime type exists only when running on Mono, so on .NET every call, and
			// every other index or handle, goes to the native function.
			if (Type.GetType("Mono.Runtime") == null || nIndex != -16 || control == null)
				return GetWindowLongNative(hWnd, nIndex);
			int style = 0;
			// GetFields does not return private fields declared on base types, so each class up
			// the hierarchy is searched with DeclaredOnly.
			for (Type type = control.GetType(); type != null; type = type.BaseType)
				foreach (System.Reflection.FieldInfo field in type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
				{
					System.Windows.Forms.ScrollBar bar = field.GetValue(control) as System.Windows.Forms.ScrollBar;
					if (bar != null && bar.Visible)
						style |= (bar is System.Windows.Forms.VScrollBar) ? 0x00200000 : 0x00100000;
				}
			// On this path only the two scroll bits can be set. A control with no visible bar
			// fields yields 0.
			return style;
		}

		[Serializable, System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
		public struct RECT
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
		}
	}
}
