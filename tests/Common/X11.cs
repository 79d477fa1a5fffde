using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Tests
{
	/// <summary>
	/// Test helper: runs a program of bin/ as a process under the tests' X server (Xvfb) and works its windows
	/// as a user would. Mono names every window after its text (forms, buttons, labels), so a window is found
	/// by its text, clicked with the XTest extension, and a label's text read as its name.
	/// </summary>
	public sealed class X11 : IDisposable
	{
		public struct Window
		{
			public IntPtr Id;
			public string Name;
			public int X, Y, Width, Height;
			public override string ToString() { return Name; }
		}

		[DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
		[DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr display);
		[DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr display, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out uint count);
		[DllImport("libX11.so.6")] static extern int XFetchName(IntPtr display, IntPtr w, out IntPtr name);
		[DllImport("libX11.so.6")] static extern int XFree(IntPtr data);
		[DllImport("libX11.so.6")] static extern int XGetGeometry(IntPtr display, IntPtr w, out IntPtr root, out int x, out int y, out uint width, out uint height, out uint border, out uint depth);
		[DllImport("libX11.so.6")] static extern bool XTranslateCoordinates(IntPtr display, IntPtr src, IntPtr dest, int x, int y, out int destX, out int destY, out IntPtr child);
		[DllImport("libX11.so.6")] static extern int XGetWindowAttributes(IntPtr display, IntPtr w, byte[] attributes);
		[DllImport("libX11.so.6")] static extern byte XKeysymToKeycode(IntPtr display, UIntPtr keysym);
		[DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
		[DllImport("libX11.so.6")] static extern IntPtr XSetErrorHandler(ErrorHandler handler);
		[DllImport("libXtst.so.6")] static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool press, UIntPtr delay);
		[DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, UIntPtr delay);
		[DllImport("libXtst.so.6")] static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, UIntPtr delay);

		public const uint Return = 0xff0d, Tab = 0xff09, Escape = 0xff1b, Home = 0xff50, Down = 0xff54;

		delegate int ErrorHandler(IntPtr display, IntPtr error);
		static readonly ErrorHandler s_ignore = (display, error) => 0;
		static IntPtr s_display;
		IntPtr m_display;

		public Process Process { get; private set; }

		/// <summary>Starts bin/&lt;exe&gt; (or the exe at that path) with MONO_IOMAP=all and the pty shim.</summary>
		public X11(string exe, string args, string workingDirectory = null)
		{
			// One connection for all the tests; Xvfb now and then refuses a new one.
			for (int i = 0; s_display == IntPtr.Zero && i < 20; i++, Thread.Sleep(250))
				s_display = XOpenDisplay(IntPtr.Zero);
			if (s_display == IntPtr.Zero)
				throw new InvalidOperationException("no X display (run the tests under xvfb-run)");
			// A window can close while Windows() walks the tree; Xlib's default handler would end the runner.
			XSetErrorHandler(s_ignore);
			m_display = s_display;
			string bin = Path.Combine(StandIn.Root, "bin");
			string path = Path.IsPathRooted(exe) ? exe : Path.Combine(bin, exe);
			ProcessStartInfo info = new ProcessStartInfo("mono", string.Format("\"{0}\" {1}", path, args));
			info.UseShellExecute = false;
			info.WorkingDirectory = workingDirectory ?? Path.GetDirectoryName(path);
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			info.EnvironmentVariables["LD_PRELOAD"] = Path.Combine(bin, "libptyshim.so");
			Process = Process.Start(info);
		}

		/// <summary>Every viewable window with a name, at its place on the screen.</summary>
		public List<Window> Windows()
		{
			List<Window> list = new List<Window>();
			Walk(XDefaultRootWindow(m_display), list);
			return list;
		}

		void Walk(IntPtr w, List<Window> list)
		{
			IntPtr root, parent, children, name;
			uint count;
			byte[] attributes = new byte[256];
			if (XGetWindowAttributes(m_display, w, attributes) == 0 || BitConverter.ToInt32(attributes, IntPtr.Size == 8 ? 92 : 68) != 2)
				if (w != XDefaultRootWindow(m_display))
					return; // not viewable (map_state != IsViewable)
			if (XFetchName(m_display, w, out name) != 0 && name != IntPtr.Zero)
			{
				Window window = new Window { Id = w, Name = Marshal.PtrToStringAnsi(name) };
				XFree(name);
				int x, y, dx, dy; uint width, height, border, depth; IntPtr child;
				XGetGeometry(m_display, w, out root, out x, out y, out width, out height, out border, out depth);
				XTranslateCoordinates(m_display, w, root, 0, 0, out dx, out dy, out child);
				window.X = dx; window.Y = dy; window.Width = (int)width; window.Height = (int)height;
				list.Add(window);
			}
			if (XQueryTree(m_display, w, out root, out parent, out children, out count) == 0)
				return;
			for (int i = 0; i < count; i++)
				Walk(Marshal.ReadIntPtr(children, i * IntPtr.Size), list);
			if (children != IntPtr.Zero)
				XFree(children);
		}

		/// <summary>The first window whose name (without its '&amp;' mnemonic marks) starts with text, waiting up to timeout ms for it; null if none.</summary>
		public Window? Find(string text, int timeout = 10000)
		{
			Stopwatch watch = Stopwatch.StartNew();
			do
			{
				foreach (Window w in Windows())
					if (w.Name.Replace("&", "").StartsWith(text))
						return w;
				Thread.Sleep(100);
			} while (watch.ElapsedMilliseconds < timeout && !Process.HasExited);
			return null;
		}

		/// <summary>Clicks the middle of the first window whose name starts with text.</summary>
		public void Click(string text, int timeout = 10000)
		{
			Window? w = Find(text, timeout);
			if (w == null)
				throw new InvalidOperationException("no window: " + text);
			Click(w.Value.X + w.Value.Width / 2, w.Value.Y + w.Value.Height / 2);
		}

		/// <summary>Clicks a point of the screen.</summary>
		public void Click(int x, int y)
		{
			XTestFakeMotionEvent(m_display, -1, x, y, UIntPtr.Zero);
			XTestFakeButtonEvent(m_display, 1, true, UIntPtr.Zero);
			XTestFakeButtonEvent(m_display, 1, false, UIntPtr.Zero);
			XFlush(m_display);
			Thread.Sleep(200);
		}

		public void Key(uint keysym)
		{
			byte code = XKeysymToKeycode(m_display, (UIntPtr)keysym);
			XTestFakeKeyEvent(m_display, code, true, UIntPtr.Zero);
			XTestFakeKeyEvent(m_display, code, false, UIntPtr.Zero);
			XFlush(m_display);
		}

		/// <summary>Waits for the program to end, every half second clicking the OK of a message box it shows;
		/// returns its exit code, or throws when it has not ended within timeout ms.</summary>
		public int ExitCode(int timeout = 30000, bool pressOk = true)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!Process.WaitForExit(500))
			{
				if (watch.ElapsedMilliseconds > timeout)
					throw new TimeoutException("the program did not end");
				if (pressOk && Find("OK", 0) != null)
					Click("OK", 0);
			}
			return Process.ExitCode;
		}

		public void Dispose()
		{
			if (Process != null && !Process.HasExited)
			{
				Process.Kill();
				Process.WaitForExit(3000);
			}
		}
	}
}
