/*
 * Declares user32 functions and the structures they marshal: combo box geometry, caret position
 * and creation, and the message beep.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace LORRIRIA.Controls
{
    public static class Win32
    {
        /// <summary>
        /// Sequential layout of four 32-bit edges so the struct marshals as a Win32 RECT.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public Int32 Left;
            public Int32 Top;
            public Int32 Right;
            public Int32 Bottom;
        }
        /// <summary>
        /// cbSize must be set to the marshalled size before GetComboBoxInfo; rcButton gives the
        /// drop-down button bounds.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COMBOBOXINFO
        {
            public Int32 cbSize;
            public RECT rcItem;
            public RECT rcButton;
            public ComboBoxButtonState buttonState;
            public IntPtr hwndCombo;
            public IntPtr hwndEdit;
            public IntPtr hwndList;
        };

        /// <summary>
        /// Values for the button state field of COMBOBOXINFO.
        /// </summary>
        public enum ComboBoxButtonState
        {
            STATE_SYSTEM_NONE = 0,
            STATE_SYSTEM_INVISIBLE = 0x00008000,
            STATE_SYSTEM_PRESSED = 0x00000008,
        }

        [DllImport("user32.dll", EntryPoint = "MessageBeep")]
        public static extern bool MessageBeep(UInt32 soundtype);

        [DllImport("user32.dll")]
        public static extern bool GetComboBoxInfo(IntPtr hWnd, ref COMBOBOXINFO pcbi);

        /// <summary>
        /// Reports the caret position in client coordinates of the window that owns the caret.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetCaretPos(out Point lpPoint);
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
    }
}
