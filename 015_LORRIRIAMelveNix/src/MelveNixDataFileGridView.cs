using System;
using System.Windows.Forms;

namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// MelveNixDataFileGridView is a form for storing/viewing logged data values.
    /// </summary>
    public partial class MelveNixDataFileGridView : Form
    {
        /// <summary>
        /// Default class constructor.
        /// </summary>
        public MelveNixDataFileGridView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Update the text/title of this form.
        /// </summary>
        private void UpdateText()
        {
            if (String.IsNullOrEmpty(m_title) && m_file != null)
            {
                // With no explicit title, the file's own title and its creation time in general
                // date format are shown, for example "Log (3/14/2015 9:05 AM)".
                this.Text = String.Format("{0} ({1:g})", m_file.Title, m_file.DateCreated);
            }
            else
            {
                this.Text = m_title;
            }
        }

        /// <summary>
        /// Gets/sets the data file.
        /// </summary>
        public MelveNixDataFile DataFile
        {
            set
            {
                // Same instance: the grid is not reloaded and the title is not rebuilt.
                if (m_file == value)
                    return;
                m_file = value;
                // The grid is given the same file object, so the grid and this view always show
                // one file.
                m_melveNixDataFileGrid.DataFile = m_file;
                UpdateText();
            }
            get
            {
                return m_file;
            }
        }

        /// <summary>
        /// Gets/sets the text/title of this form.
        /// </summary>
        public string Title
        {
            set
            {
                if (m_title == value)
                    return;
                m_title = value;
                // Setting the title to null or empty returns to the file-derived title.
                UpdateText();
            }
            get
            {
                return m_title;
            }
        }

        /// <summary>
        /// Event handler for when this form is closing.
        /// </summary>
        /// <param name="sender">Contains the form.</param>
        /// <param name="e">Contains event args.</param>
        private void OnForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the form closes the data file, so the file must not be used elsewhere after
            // this view closes.
            if (m_file != null) m_file.Close();
        }
    }
}
