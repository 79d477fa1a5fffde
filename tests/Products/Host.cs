using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LORRIRIA;
using LORRIRIA.MelveNix;
using LORRIRIA.Modbus;
using MelveNixControlPro;
using Xunit;

namespace Tests.Products
{
	/// <summary>
	/// Runs MelveNixControlPro as its menus do against the boiler stand-in, selects a device in its network
	/// explorer (which loads the product library), and reaches the library's private members by reflection.
	/// </summary>
	sealed class Host : IDisposable
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		public readonly StandIn StandIn;
		public readonly MainForm Form;

		/// <summary>Starts the stand-in with the given devices, connects to it and selects the device at address.</summary>
		public Host(int tty, byte address, params string[] devices)
		{
			StandIn = new StandIn("boiler", tty, devices);
			Set(typeof(Program), "m_showSplash", false);
			Form = new MainForm();
			// The main window loads product libraries from beside its exe; here that is beside the tests.
			Get<MelveNixLibraryManager>(Form, "m_libraryManager").DefaultDirectory = System.IO.Path.GetDirectoryName(new Uri(typeof(Host).Assembly.CodeBase).LocalPath);
			Form.Show();
			OnShown<ConnectDialog>(dlg =>
			{
				ComboBox ports = Get<ComboBox>(dlg, "m_portComboBox");
				ports.SelectedItem = ports.Items.Cast<object>().First(i => i.ToString().Contains(StandIn.PortName));
				ComboBoxTool.SetSelectedValue(Get<ComboBox>(dlg, "m_parityComboBox"), ModbusParity.None, 0);
				Get<CheckBox>(dlg, "m_addressCheckBox").Checked = false;
				Get<Button>(dlg, "m_okButton").PerformClick();
			});
			Call(Form, "ExecuteMenuItem", MainMenuItemID.NetworkConnect);
			TreeView tree = Get<TreeView>(Get<NetworkExplorer>(Form, "m_networkExplorer"), "m_treeView");
			TreeNode device = null;
			Assert.True(WaitFor(() => (device = tree.Nodes[0].Nodes.Find("Device" + address, false).FirstOrDefault()) != null, 60000));
			tree.SelectedNode = device;
			Assert.True(WaitFor(() => Explorer != null, 10000));
		}

		/// <summary>The product library's device explorer the main window shows.</summary>
		public Control Explorer
		{
			get { return Get<IMelveNixDeviceExplorer>(Form, "m_ideviceExplorer")?.GetControl(); }
		}

		/// <summary>Clicks the explorer's Device menu item with this tag, as the main window's menu does.</summary>
		public void Menu(string tag)
		{
			ToolStripMenuItem device = Get<ToolStripMenuItem>(Explorer, "m_deviceMenuItem");
			ToolStripItem item = device.DropDownItems.Cast<ToolStripItem>().First(i => (i.Tag as string) == tag);
			// The explorer enables an item once it has polled the devices it needs.
			device.ShowDropDown();
			Assert.True(WaitFor(() => item.Enabled, 20000));
			device.HideDropDown();
			item.PerformClick();
		}

		/// <summary>The first open form of type name (a library's forms are internal).</summary>
		public static Form OpenForm(string typeName)
		{
			return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible);
		}

		public void Dispose()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToArray())
				form.Close();
			Call(Form, "ExecuteMenuItem", MainMenuItemID.NetworkDisconnect);
			Form.Close();
			Form.Dispose();
			StandIn.Dispose();
		}

		public static T Get<T>(object o, string field)
		{
			for (Type type = o as Type ?? o.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo info = type.GetField(field, Any);
				if (info != null) return (T)info.GetValue(o is Type ? null : o);
			}
			throw new MissingFieldException(field);
		}

		public static void Set(object o, string field, object value)
		{
			Type type = o as Type ?? o.GetType();
			type.GetField(field, Any).SetValue(o is Type ? null : o, value);
		}

		public static object Call(object o, string method, params object[] args)
		{
			for (Type type = o as Type ?? o.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo info = type.GetMethod(method, Any, null, Array.ConvertAll(args, a => a.GetType()), null);
				if (info == null) continue;
				try { return info.Invoke(o is Type ? null : o, args); }
				catch (TargetInvocationException e) { throw e.InnerException; }
			}
			throw new MissingMethodException(method);
		}

		/// <summary>Runs answer on the first visible form of type T once shown (e.g. inside ShowDialog); gives up after 30 s, or when disposed.</summary>
		public static Timer OnShown<T>(Action<T> answer, Func<T, bool> which = null) where T : Form
		{
			Timer timer = new Timer { Interval = 100 };
			Stopwatch watch = Stopwatch.StartNew();
			timer.Tick += delegate
			{
				T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
				if (form != null || watch.ElapsedMilliseconds > 30000) timer.Stop();
				if (form != null) answer(form);
			};
			timer.Start();
			return timer;
		}

		/// <summary>As OnShown, for a form found by its type name.</summary>
		public static Timer OnShown(string typeName, Action<Form> answer)
		{
			return OnShown<Form>(answer, f => f.GetType().Name == typeName);
		}

		[DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
		[DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
		[DllImport("libXtst.so.6")] static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, UIntPtr delay);
		[DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, UIntPtr delay);
		static IntPtr s_display;

		/// <summary>Clicks the screen at this point of the control, as the user's mouse does (the X server sends the
		/// click to the window that shows there).</summary>
		public static void Click(Control control, System.Drawing.Point point)
		{
			point = control.PointToScreen(point);
			if (s_display == IntPtr.Zero) s_display = XOpenDisplay(IntPtr.Zero);
			XTestFakeMotionEvent(s_display, -1, point.X, point.Y, UIntPtr.Zero);
			XTestFakeButtonEvent(s_display, 1, true, UIntPtr.Zero);
			XTestFakeButtonEvent(s_display, 1, false, UIntPtr.Zero);
			XFlush(s_display);
			WaitFor(() => false, 300);
		}

		/// <summary>Pumps messages until the condition holds or the time is up.</summary>
		public static bool WaitFor(Func<bool> condition, int milliseconds)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!condition())
			{
				if (watch.ElapsedMilliseconds > milliseconds) return false;
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			return true;
		}
	}
}
