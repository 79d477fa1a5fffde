/*
 * Shows an open MelveNixDataFile as a read-only grid, with a context menu and buttons for hiding
 * columns, exporting to CSV and printing through a preview dialog. Setting DataFile first clears
 * the old columns and column menu items. Only if the new file is open does it rebuild the grid
 * columns from the file's columns, fill the rows from a reader, and add one checkable menu item
 * per grid column. Printing creates a DataGridViewPrinter in BeginPrint, uses it in PrintPage for
 * each page, and drops it in EndPrint, so it exists only during a print job.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using LORRIRIA.Controls;
using LORRIRIA.Modbus;

namespace LORRIRIA.MelveNix
{
    public partial class MelveNixDataFileGrid : UserControl
    {
        /// <summary>
        /// The file currently shown, or null. It is changed only through DataFile.
        /// </summary>
        MelveNixDataFile                     m_file;
        /// <summary>
        /// Set only between BeginPrint and EndPrint; PrintPage relies on it being set.
        /// </summary>
        DataGridViewPrinter                 m_gridPrinter;

        /// <summary>
        /// Create a MelveNixDataFileGrid.
        /// </summary>
        public MelveNixDataFileGrid()
        {
            InitializeComponent();
            // Every print and preview started from this control begins in landscape.
            m_printDocument.DefaultPageSettings.Landscape = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Event Handlers

        /// <summary>
        /// Handle toggling column visibility
        /// </summary>
        void OnColumnsMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem   mi = sender as ToolStripMenuItem;

            if (mi == null)
                return;

            // The Tag holds the grid column that UpdateColumnsContextMenu attached to this item,
            // so the check mark and the column's Visible flag stay in step.
            DataGridViewColumn  col = mi.Tag as DataGridViewColumn;

            if (col == null)
                return;

            mi.Checked = !mi.Checked;                               // TOGGLE

            col.Visible = mi.Checked;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Clean up.
        /// </summary>
        void Clear()
        {
            m_grid.Columns.Clear();
            m_columnsMenuItem.DropDown.Items.Clear();
        }

        /// <summary>
        /// Update the display of the grid.
        /// </summary>
        void UpdateGrid()
        {
            if (m_file == null)
                return;

            DataGridViewColumn      lastCol = null;

            m_grid.Columns.Clear();

            foreach (MelveNixDataFile.DataColumn dc in m_file.Columns) {
                lastCol = new DataGridViewColumn();
                // The plain column name is also what the column menu item shows; only the header
                // text adds units.
                lastCol.Name = String.Format("{0}", dc.Name);
                lastCol.HeaderText = UnitsTool.ShortNameFormat(dc.Name, dc.Units);
                lastCol.CellTemplate = new DataGridViewTextBoxCell();
                m_grid.Columns.Add(lastCol);
            }
            // Only the last column stretches to fill the remaining width. With no data columns,
            // lastCol stays null and nothing is set.
            if (lastCol != null)
                lastCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            MelveNixDataFile.DataReader  reader = m_file.CreateReader();
            // One buffer is reused for every row. Its size comes from the reader's field count,
            // which is expected to match the number of columns just added.
            object[]                    row = new object[reader.Fields.Count];
            int                         columns;
            object                      value;

            try {
                while (reader.Read()) {
                    columns = 0;
                    foreach (MelveNixDataFile.DataField field in reader.Fields) {
                        value = field.Value;
                        // NaN readings are stored as null instead of the NaN value.
                        if (field.IsNaN)
                            value = null;
                        row[columns++] = value;
                    }
                    m_grid.Rows.Add(row);
                }
            } finally {
                // The reader is closed even if Read or Rows.Add throws.
                reader.Close();
            }
        }

        /// <summary>
        /// Update the display of the columns context menu.
        /// </summary>
        void UpdateColumnsContextMenu()
        {
            if (m_file == null)
                return;

            m_columnsMenuItem.DropDown.Items.Clear();

            ToolStripMenuItem           mi;

            // Items are built from the grid's columns, not the file's, so this must run after
            // UpdateGrid; UpdateDisplay calls them in that order.
            foreach (DataGridViewColumn col in m_grid.Columns) {
                mi = new ToolStripMenuItem();
                mi.Text = col.Name;
                mi.Checked = col.Visible;
                mi.Tag = col;
                mi.Click += OnColumnsMenuItem_Click;
                m_columnsMenuItem.DropDown.Items.Add(mi);
            }
        }

        /// <summary>
        /// Update the display.
        /// </summary>
        void UpdateDisplay()
        {
            UpdateGrid();
            UpdateColumnsContextMenu();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Get or set the MelveNixDataFile being displayed.
        /// </summary>
        public MelveNixDataFile DataFile
        {
            get { return m_file; }
            set {
                // Assigning the same instance again returns early, so it does not reload the grid.
                if (m_file == value)
                    return;

                // Clear runs before the null and IsOpen checks. Setting null or an unopened file
                // therefore leaves no columns and an empty column menu.
                Clear();
                m_file = value;

                if (m_file != null) {
                    if (m_file.IsOpen)
                        UpdateDisplay();
                }
            }
        }

        #endregion

        #region Event Handlers

        private void OnContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            m_printMenuItem.Enabled = false;
        }

        private void OnExport_Click(object sender, EventArgs e)
        {
            if (m_file == null)
                return;

            SaveFileDialog  dialog = new SaveFileDialog();

            MelveNixDataFile.FileDialog.Initialize(dialog, false, true);

            DialogResult    result = dialog.ShowDialog(this);

            if (result != DialogResult.OK)
                return;

            string          filename = dialog.FileName;

            // The previous cursor is restored in finally, even if Export throws.
            Cursor          oldCursor = this.Cursor;

            try {
                this.Cursor = Cursors.WaitCursor;
                m_file.Export(filename, MelveNixDataFile.ExportFormat.CSV);
            } finally {
                this.Cursor = oldCursor;
            }
        }

        /// <summary>
        /// Handle the request to print.
        /// </summary>
        private void OnPrint_Click(object sender, EventArgs e)
        {
            LORRIRIAPrintPreviewDialog   dialog = new LORRIRIAPrintPreviewDialog();

            // Only whole-document printing is offered; current page, selection and page ranges are
            // turned off.
            dialog.PrintDialog.AllowCurrentPage = false;
            dialog.PrintDialog.AllowSelection = false;
            dialog.PrintDialog.AllowSomePages = false;

            dialog.PrintDialog.ShowHelp = false;
            dialog.PageSetupDialog.ShowHelp = false;

            dialog.Document = m_printDocument;
            dialog.WindowState = FormWindowState.Maximized;
            dialog.ShowDialog();
        }

        private void OnPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // PrintPage reports whether pages remain. HasMorePages is set only when it does, so
            // the job ends after the last page.
            bool        moreToPrint = m_gridPrinter.PrintPage(e.Graphics);

            if (moreToPrint)
                e.HasMorePages = true;
        }

        private void OnPrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // The heading is the file's title, or an empty string when no file is set, printed in
            // 12 point bold Tahoma.
            m_gridPrinter = new DataGridViewPrinter(m_grid, m_printDocument, false, true, m_file != null ? m_file.Title : String.Empty, new System.Drawing.Font("Tahoma", 12, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point), System.Drawing.Color.Black, true);
        }

        private void OnPrintDocument_EndPrint(object sender, PrintEventArgs e)
        {
            m_gridPrinter = null;
        }

        #endregion
    }
}
