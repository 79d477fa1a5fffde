using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.MelveNix
{
	/// <summary>
	/// Drives MelveNixControlPro's forms as its menus do: private members by reflection, modal dialogs
	/// answered from a timer while they run.
	/// </summary>
	static class Ui
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		public static T Get<T>(object o, string field)
		{
			Type type = o as Type ?? o.GetType();
			for (; type != null; type = type.BaseType)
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
			Type type = o as Type ?? o.GetType();
			try { return type.GetMethod(method, Any, null, Array.ConvertAll(args, a => a.GetType()), null).Invoke(o is Type ? null : o, args); }
			catch (TargetInvocationException e) { throw e.InnerException; }
		}

		/// <summary>
		/// Runs answer on the first open form of type T once it is shown (e.g. inside ShowDialog).
		/// The timer gives up after 20 s so that a dialog that never comes cannot hang the test.
		/// </summary>
		public static void OnShown<T>(Action<T> answer, Func<T, bool> which = null) where T : Form
		{
			Timer timer = new Timer { Interval = 100 };
			Stopwatch watch = Stopwatch.StartNew();
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form is T && form.Visible && (which == null || which((T)form)))
					{
						timer.Stop();
						answer((T)form);
						return;
					}
				}
				if (watch.ElapsedMilliseconds > 20000) timer.Stop();
			};
			timer.Start();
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

		public static void Click(Form form, string button)
		{
			Get<Button>(form, button).PerformClick();
		}
	}
}
