using System.Windows.Forms;

namespace LORRIRIA
{
	/// <summary>
	/// Use in a using block: the constructor shows the wait cursor over the control and Dispose
	/// restores the cursor it had, once.
	/// </summary>
	public class AutoWaitCursor : System.IDisposable
	{
		private bool m_disposed = false;

		private Control m_control = null;
		private Cursor m_oldcursor = Cursors.Default;

		public AutoWaitCursor(Control control)
		{
			m_control = control;
			m_oldcursor = control.Cursor;
			m_control.Cursor = Cursors.WaitCursor;
		}

		public void Dispose()
		{
			if (!m_disposed)
			{
				m_control.Cursor = m_oldcursor;
				m_disposed = true;
			}
		}
	}
}
