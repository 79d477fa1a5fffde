using System;
using System.Runtime.InteropServices;

/// <summary>
/// The Win32 structures of this program (MainForm reads WM_COPYDATA through global WinAPI).
/// </summary>
internal static class WinAPI
{
    /// <summary>
    /// The payload of a WM_COPYDATA message: cbData bytes at lpData, dwData free for the sender.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct COPYDATASTRUCT
    {
        public IntPtr dwData;
        public int cbData;
        public IntPtr lpData;
    }
}
