using System;
using System.Windows.Forms;

namespace LORRIRIA.MelveNix {
    public partial class MelveNixDataFileGridView : Form {
        private MelveNixDataFile m_file;
        private string m_title = "";
        public MelveNixDataFileGridView() {
            InitializeComponent();
        }

        private void UpdateText() {
            // With no title set, the caption falls back to the file's own title and creation time
            // in general date/time form; with no file either, it is left empty.
            if (String.IsNullOrEmpty(m_title) && m_file != null) { this.Text = string.Format("{0} ({1:g})", m_file.Title, m_file.DateCreated); }
            else { this.Text = m_title; }
        }
 
        public MelveNixDataFile DataFile {
            get { return m_file; }
            set {
                if (m_file == value) return;
                m_file = value;
                // The grid is handed the same file object, so both views always show one file.
                m_melveNixDataFileGrid.DataFile = m_file;
                UpdateText();
            }
        }

        public string Title {
            get { return m_title; }
            set {
                if (m_title == value) return;
                m_title = value;
                UpdateText();
            }
        }

        private void OnForm_FormClosing(object sender, FormClosingEventArgs e){
            // Closing the window closes the data file it shows, so the file cannot be reused by
            // the caller afterwards.
            if (m_file != null) m_file.Close();
        }
    }
}
