/*
 * Declares the user32 BringWindowToTop call that LaunchList uses.
 */
using System;
using System.Runtime.InteropServices;

namespace OEMSetup
{
	static class Win32
	{
		[DllImport("user32.dll", SetLastError = true)]
		public static extern bool BringWindowToTop(IntPtr hWnd);
	}
}
