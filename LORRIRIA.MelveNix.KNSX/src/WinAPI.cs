using System;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// The Win32 calls of this library (MasterForm_DataCapture calls global::WinAPI).
/// </summary>
internal static class WinAPI
{
    [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
    private static extern bool PathCompactPath(IntPtr hDC, [In, Out] StringBuilder pszPath, int dx);

    /// <summary>
    /// Returns the path shortened with an ellipsis to fit width pixels on the device context.
    /// </summary>
    public static string PathCompactPath(IntPtr hDC, string path, int width)
    {
        StringBuilder builder = new StringBuilder(path, Math.Max(path.Length, 260) + 1);
        PathCompactPath(hDC, builder, width);
        return builder.ToString();
    }
}
