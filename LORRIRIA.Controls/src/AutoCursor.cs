/*
 * Sets a form's cursor until this object is disposed. The constructor saves the form's current
 * cursor before replacing it, and Dispose restores it once, guarded by m_disposed. If Dispose is
 * never called, the finalizer posts Dispose to the form's thread with BeginInvoke and ignores
 * InvalidOperationException.
 */
using System.Windows.Forms;
namespace LORRIRIA.Controls
{
	public class AutoCursor : System.IDisposable
	{
		private bool m_disposed = false;

		private Form m_form = null;
		private Cursor m_oldcursor = Cursors.Default;

		public AutoCursor(Form form, Cursor cursor)
		{
			m_form = form;
			m_oldcursor = form.Cursor;
			m_form.Cursor = cursor;
		}

		~AutoCursor()
		{
			try
			{
				if (!m_disposed && !m_form.IsDisposed && m_form.IsHandleCreated)
					m_form.BeginInvoke(new MethodInvoker(Dispose));
			}
			catch (System.InvalidOperationException)
			{
			}
		}

		public void Dispose()
		{
			if (!m_disposed)
			{
				m_form.Cursor = m_oldcursor;
				System.GC.SuppressFinalize(this);
				m_disposed = true;
			}
		}
	}
}
