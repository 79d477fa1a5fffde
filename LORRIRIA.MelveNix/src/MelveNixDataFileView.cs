using System;
using System.Windows.Forms;

namespace LORRIRIA.MelveNix
{
    public partial class MelveNixDataFileView : Form
    {
        MelveNixDataFile         m_file;
        string                  m_title = "";

        /// <summary>
        /// Create a MelveNixDataFileView.
        /// </summary>
        public MelveNixDataFileView()
        {
            InitializeComponent();
        }

        #region Private Methods

        /// <summary>
        /// Update the title bar text.
        /// </summary>
        void UpdateText()
        {
            // With no explicit title, the title bar shows the file's title and its creation date
            // in general short format.
            if (String.IsNullOrEmpty(m_title) && m_file != null) {
                Text = String.Format("{0} ({1:g})", m_file.Title, m_file.DateCreated);
            } else {
                Text = m_title;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Open and display the specified data file.
        /// </summary>
        /// <param name="filename">The name of the data file to open.</param>
        public void Open(string filename)
        {
            MelveNixDataFile     file = new MelveNixDataFile();

            // The file is opened before it is assigned, so the grid sees it as open and fills
            // itself.
            file.Open(filename);
            DataFile = file;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Get or set the MelveNixDataFile being viewed.
        /// </summary>
        public MelveNixDataFile DataFile
        {
            get { return m_file; }
            set {
                if (m_file == value)
                    return;

                m_file = value;
                // The grid and the chart always show the same file as this form.
                m_melveNixDataFileGrid.DataFile = m_file;
                m_melveNixDataFileChart.DataFile = m_file;
                UpdateText();
            }
        }

        /// <summary>
        /// Get or set the title bar text; when empty, the data file's title and creation date are shown.
        /// </summary>
        public string Title
        {
            get { return m_title; }
            set {
                // Setting an empty title brings back the default text built from the file.
                if (m_title == value)
                    return;

                m_title = value;
                UpdateText();
            }
        }

        #endregion

        #region Event Handlers

        private void OnForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form closes the file it is showing when it closes, including files passed in
            // through DataFile.
            if (m_file != null)
                m_file.Close();
        }

        #endregion
    }
}
