/*
 * Swaps a form's cursor for an object's lifetime: the constructor saves the current cursor and
 * sets the new one, and Dispose restores the saved one, so a using block puts it back when it
 * exits.
 */
using System;
using System.Windows.Forms;

namespace LORRIRIA.Controls
{
    public class AutoCursor : IDisposable
    {
        #region Members
        private bool m_disposed = false;
        private Form m_form;
        private Cursor m_oldcursor = Cursors.Default;
        #endregion

        public AutoCursor(Form form, Cursor cursor)
        {
            m_form = form;
            m_oldcursor = form.Cursor;
            m_form.Cursor = cursor;
        }
        ~AutoCursor()
        {
            // The cursor is restored on the form's own thread, never on the finalizer thread.
            if (!m_disposed && m_form.IsHandleCreated)
            {
                try { m_form.BeginInvoke(new MethodInvoker(this.Dispose)); }
                catch (InvalidOperationException) { }
            }
        }
        public void Dispose()
        {
            if (!m_disposed)
            {
                m_form.Cursor = m_oldcursor;

                // Once the cursor is restored the finalizer has nothing left to do, so it is
                // skipped.
                GC.SuppressFinalize(this);

                m_disposed = true;
            }
        }
    }
}
