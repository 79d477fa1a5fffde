using System;
using System.ComponentModel;
using System.IO;

namespace LORRIRIA.MelveNix
{
    public abstract class MelveNixDocument 
    {
        #region Private parameters...

        private String m_filename;
        private Boolean m_isOpen;
        private Boolean m_isNew;
        private Boolean m_isModified;

        private event EventHandler ChangedEvent;
        private event EventHandler OpenedEvent;
        private event EventHandler ClosedEvent;

        #endregion

        #region Protected methods...

        protected abstract void DoNew(String filename);
        protected abstract void DoOpen(String filename);
        protected abstract void DoSave(String filename);
        protected abstract void DoClose();

        #endregion

        #region Constructors...

        public MelveNixDocument()
        {
            this.Initialize();
        }

        #endregion

        #region Private methods...

        private void Initialize()
        {
            this.m_filename = "";
            this.m_isOpen = false;
            this.m_isNew = false;
            this.m_isModified = false;
        }

        #endregion

        #region Protected methods

        protected void CheckClosed()
        {
            if (m_isOpen) throw new DocumentOpenException();
        }

        protected void CheckOpen()
        {
            if (!m_isOpen) throw new DocumentClosedException();
        }

        /// <summary>
        /// Returns a display name for the type of resource.
        /// </summary>
        /// <remarks>
        /// This method may be overridden by derived classes. If it is not overridden,
        /// the display name is simply the <see cref="FileName"/> without the
        /// default extension.
        /// </remarks>
        protected virtual String GetDisplayName()
        {
            // A closed document has no display name, and a new one shows a fixed label instead of
            // its temporary file name.
            if (!m_isOpen) return "";
            if (m_isNew) return "New Document";
            return Path.GetFileNameWithoutExtension(m_filename);
        }

        protected virtual void OnChanged(EventArgs e)
        {
            if (ChangedEvent != null) ChangedEvent(this, e);
        }

        protected virtual void OnClosed(EventArgs e)
        {
            if (ClosedEvent != null) ClosedEvent(this, e);
        }

        protected virtual void OnOpened(EventArgs e)
        {
            if (OpenedEvent != null) OpenedEvent(this, e);
        }

        /// <summary>
        /// Only sets the flag; no Changed event is raised here.
        /// </summary>
        protected void SetModified(Boolean modified)
        {
            m_isModified = modified;
        }

        #endregion

        #region Public methods...

        public event EventHandler Changed
        {
            add { ChangedEvent += value; }
            remove { ChangedEvent -= value; }
        }

        public event EventHandler Opened
        {
            add { OpenedEvent += value; }
            remove { OpenedEvent -= value; }
        }

        public event EventHandler Closed
        {
            add { ClosedEvent += value; }
            remove { ClosedEvent -= value; }
        }

		/// <summary>
		/// The temporary file name is captured before DoClose and the field reset, because
		/// m_filename is cleared to empty. The file is deleted only after the derived state is
		/// closed, and Closed fires last.
		/// </summary>
		public void Close()
		{
			if (!this.m_isOpen) return;

            // Get a file to delete later if this is a new document...
            String tempFilename = m_isNew ? m_filename : null;

            // Close any existing open project...
            this.DoClose();

			// Update fields...
			this.m_filename = "";
			this.m_isOpen = false;
			this.m_isNew = false;
            this.m_isModified = false;

            // Now delete temporary file if a new document was closed...
            if (tempFilename != null)
            {
                if (File.Exists(tempFilename)) File.Delete(tempFilename);
            }

            // Fire off the closed event...
            this.OnClosed(new EventArgs());
		}

		/// <summary>
		/// Any open document is closed first. GetTempFileName creates an empty file on disk, which
		/// DoNew receives and which Close or Save later deletes. Fields are set only after DoNew
		/// returns, so if it throws the document stays closed.
		/// </summary>
		public void New()
		{
			// Close any existing open project...
			this.Close();

			// Get a temporary filename...
			String tempFilename = System.IO.Path.GetTempFileName();

			// Create a new project...
			this.DoNew(tempFilename);

			// Update fields...
			m_filename = tempFilename;
			m_isOpen = true;
			m_isNew = true;
            m_isModified = false;

            // Fire off the open event...
            this.OnOpened(new EventArgs());
		}

		public void Open(String filename)
		{
			// A null filename is ignored and the current document stays open.
			if (filename == null) return;

			// Close any existing open project...
			this.Close();

			// Open existing project filename...
			this.DoOpen(filename); 

			// Update fields...
			m_filename = filename;
			m_isOpen = true;
			m_isNew = false;
            m_isModified = false;

            // Fire off the open event...
            this.OnOpened(new EventArgs());
		}

		/// <summary>
		/// Raises Changed rather than Opened, because the document stays open under its new file
		/// name.
		/// </summary>
		public void Save(String filename)
		{
			// A null filename returns before CheckOpen, so no exception is raised for a closed
			// document in that case.
			if (filename == null) return;

			// Check that a project is open...
			this.CheckOpen();

            // Get a file to delete later if this is a new document...
            String tempFilename = m_isNew ? m_filename : null;

			// Save to disk...
			this.DoSave(filename);

			// Update fields...
			m_filename = filename;
            m_isModified = false;
			// Cleared only after DoSave returns, so a failed save leaves the document new and its
			// temporary file in place.
			m_isNew = false;

            // Now delete temporary file if a new document was saved
            if (tempFilename != null)
            {
                if (File.Exists(tempFilename)) File.Delete(tempFilename);
            }

            // Fire off the changed event...
            this.OnChanged(new EventArgs());
		}

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public Boolean IsModified { get { return m_isModified; } }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Boolean IsNew { get { return m_isNew; } }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Boolean IsOpen { get { return m_isOpen; } }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public String FileName { get { return m_filename; } }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public String DisplayName { get { return GetDisplayName(); } }

        #endregion
    }
}
