/*
 * Form that shows one MelveNixDataFile in a Data tab holding the grid and a Graph tab holding the
 * chart. Setting DataFile hands the same file to both controls and refreshes the caption, and the
 * form closes the file when the form closes.
 */
using System.Windows.Forms;

namespace LORRIRIA.MelveNix
{
    public partial class MelveNixDataFileView : Form
    {
        //--------------------------------------------------------------
        // Member Variables
        //--------------------------------------------------------------
        MelveNixDataFile m_file = null;
        /// <summary>
        /// While empty, the caption is built from the file instead.
        /// </summary>
        string m_title = "";

        //--------------------------------------------------------------
        // Construction
        //--------------------------------------------------------------
        public MelveNixDataFileView()
        {
            InitializeComponent();
        }
        //--------------------------------------------------------------
        // UpdateText
        //--------------------------------------------------------------
        private void UpdateText()
        {
            // An explicit Title always wins; with no title and no file the caption becomes empty.
            if (string.IsNullOrEmpty(m_title) && m_file != null)
            {
                // The g format gives a short date and time.
                this.Text = string.Format("{0} ({1:g})", m_file.Title, m_file.DateCreated);
            }
            else
            {
                this.Text = m_title;
            }
        }
        //--------------------------------------------------------------
        // Open
        //--------------------------------------------------------------
        public void Open(string filename)
        {
            MelveNixDataFile file = new MelveNixDataFile();
            // The file is opened before it is assigned so the grid sees IsOpen and fills itself.
            file.Open(filename);
            DataFile = file;
        }
        //--------------------------------------------------------------
        // DataFile Property
        //--------------------------------------------------------------
        public MelveNixDataFile DataFile
        {
            get
            {
                return m_file;
            }
            set
            {
                // Reassigning the same file pushes nothing to the grid and chart again.
                if (m_file == value) return;
                m_file = value;
                m_melveNixDataFileGrid.DataFile = m_file;
                m_melveNixDataFileChart.DataFile = m_file;
                UpdateText();
            }
        }
        //--------------------------------------------------------------
        // Title Property
        //--------------------------------------------------------------
        public string Title
        {
            get
            {
                return m_title;
            }
            set
            {
                if (m_title == value) return;
                m_title = value;
                UpdateText();
            }
        }
        //--------------------------------------------------------------
        // Command Handlers
        //--------------------------------------------------------------
        private void OnForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes whatever file is set, including one assigned from outside rather than through
            // Open.
            if (m_file != null) m_file.Close();
        }
    }
}
