/*
 * Shows a MelveNixDataFile as a read-only grid with export, print and column-picking commands.
 * Setting DataFile clears the grid and, if the file is open, builds columns from the file's column
 * list, fills rows through a reader, and rebuilds the Columns submenu from the grid columns. The
 * buttons and context-menu items are enabled only while a file is set. Printing runs through the
 * PrintDocument's events: BeginPrint creates a DataGridViewPrinter over the current grid, each
 * PrintPage draws one page with it, and EndPrint drops it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LORRIRIA.Controls;
using LORRIRIA.MelveNix.Properties;
using System.Drawing.Printing;

namespace LORRIRIA.MelveNix
{
    public partial class MelveNixDataFileGrid : UserControl
    {
        //--------------------------------------------------------------
        // Member Variables
        //--------------------------------------------------------------

        MelveNixDataFile m_file = null;
        /// <summary>
        /// Set once in the constructor; when true, columns whose names start with an underscore are
        /// shown instead of skipped.
        /// </summary>
        private bool m_showHiddenData = false;
        /// <summary>
        /// Exists only between BeginPrint and EndPrint, so PrintPage relies on being raised inside
        /// that span.
        /// </summary>
        DataGridViewPrinter m_gridPrinter; // grid printing support

        //--------------------------------------------------------------
        // Construction
        //--------------------------------------------------------------

        public MelveNixDataFileGrid()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it touches the buttons; m_file is still null
            // here, so Export and Print start disabled.
            UpdateInterface();
            // Every print and preview of this document defaults to landscape pages.
            m_printDocument.DefaultPageSettings.Landscape = true;

            // Control + Shift displays hidden data
            if (Control.ModifierKeys.HasFlag(Keys.Control) && Control.ModifierKeys.HasFlag(Keys.Shift))
            {
                // The keys are read only once, when the control is created, so holding Control and
                // Shift at that moment shows underscore columns for the control's whole life.
                m_showHiddenData = true;
            }
        }
        //--------------------------------------------------------------
        // Command Handlers
        //--------------------------------------------------------------
        private void OnColumnsMenuItem_Click(object sender, EventArgs e)
        {
            // toggle column visibility
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem == null) return;
            // Tag holds the grid column set by UpdateColumnsContextMenu; items without one are
            // ignored.
            DataGridViewColumn column = menuItem.Tag as DataGridViewColumn;
            if (column == null) return;
            // The check mark and the column's visibility flip together, keeping the menu in step
            // with the grid.
            menuItem.Checked = !menuItem.Checked;
            column.Visible = menuItem.Checked;
        }
        //--------------------------------------------------------------
        // Clear
        //--------------------------------------------------------------
        private void Clear()
        {
            // The submenu is emptied too, since its items refer to the grid columns being removed.
            m_grid.Columns.Clear();
            m_columnsMenuItem.DropDown.Items.Clear();
        }
        //--------------------------------------------------------------
        // UpdateGrid
        //--------------------------------------------------------------
        private void UpdateGrid()
        {
            if (m_file == null) return;
            DataGridViewColumn column = null;

            m_grid.Columns.Clear();

            // build new table
            bool[] visibility = new bool[m_file.Columns.Count];
            for (int i = 0; i < m_file.Columns.Count; i++)
            {
                MelveNixDataFileColumn fileColumn = m_file.Columns[i];
                // Each entry of visibility is true when that file column is left out of the grid;
                // the row loop below copies only fields whose entry is false.
                bool hide = fileColumn.Name.StartsWith("_");
                if(m_showHiddenData) hide = false;
                visibility[i] = hide;

                // Example: file columns Time, _raw, Temp with hidden data off give visibility
                // [false, true, false] and two grid columns, Time and Temp.
                if (!hide)
                {
                    column = new DataGridViewColumn();
                    column.Name = string.Format("{0}", fileColumn.Name);
                    // The header joins the name with its units through UnitsTool, while Name keeps
                    // the raw file column name that the Columns submenu shows.
                    column.HeaderText = UnitsTool.ShortNameFormat(fileColumn.Name, fileColumn.Units);
                    column.CellTemplate = new DataGridViewTextBoxCell();
                    m_grid.Columns.Add(column);
                }
            }

            // populate the grid
            MelveNixDataFileReader reader = m_file.CreateReader();
            // Sized to the grid columns rather than the file columns, so there is one slot per
            // shown field and every slot is overwritten on each row before Rows.Add.
            object[] cellValues = new object[m_grid.Columns.Count];
            try
            {
                while (reader.Read())
                {
                    int cellIndex = 0;
                    // The index i addresses visibility, which is sized from m_file.Columns, so
                    // reader fields are taken to line up one-for-one with file columns; in the
                    // example above, field 0 goes to slot 0 and field 2 to slot 1.
                    for (int i = 0; i < reader.Fields.Count; i++)
                    {
                        if (!visibility[i])
                        {
                            MelveNixDataFileField field = reader.Fields[i];
                            object value = field.Value;
                            // NaN fields become empty cells instead of showing a NaN value.
                            if (field.IsNaN) value = null;
                            cellValues[cellIndex++] = value;
                        }
                    }
                    m_grid.Rows.Add(cellValues);
                }
            }
            finally
            {
                // The reader is closed even if reading or adding a row throws.
                reader.Close();
            }
        }
        //--------------------------------------------------------------
        // UpdateColumnsContextMenu
        //--------------------------------------------------------------
        private void UpdateColumnsContextMenu()
        {
            if (m_file == null) return;

            // Rebuilt from scratch each time, so repeated calls do not duplicate items.
            m_columnsMenuItem.DropDown.Items.Clear();
            // Columns skipped by the underscore rule were never added to the grid, so they get no
            // menu item either.
            foreach (DataGridViewColumn column in m_grid.Columns)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                menuItem.Text = column.Name;
                menuItem.Checked = column.Visible;
                menuItem.Tag = column;
                menuItem.Click += OnColumnsMenuItem_Click;
                m_columnsMenuItem.DropDown.Items.Add(menuItem);
            }
        }
        //--------------------------------------------------------------
        // UpdateInterface
        //--------------------------------------------------------------
        private void UpdateInterface()
        {
            // Covers only the two buttons; the context-menu items get the same rule each time the
            // menu opens.
            bool enabled = (m_file != null);
            m_printButton.Enabled = enabled;
            m_exportButton.Enabled = enabled;
        }
        //--------------------------------------------------------------
        // UpdateDisplay
        //--------------------------------------------------------------
        private void UpdateDisplay()
        {
            UpdateGrid();
            UpdateColumnsContextMenu();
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
                // Assigning the same file again returns early and does not rebuild the grid.
                if (m_file == value) return;
                // Cleared before the new file is stored, so a null file leaves an empty grid.
                Clear();
                m_file = value;
                if (m_file != null)
                {
                    // A file that is not open yet is stored but leaves the grid empty, so it needs
                    // to be opened before it is assigned.
                    if (m_file.IsOpen) UpdateDisplay();
                }
                UpdateInterface();
            }
        }
        //--------------------------------------------------------------
        // Command Handlers
        //--------------------------------------------------------------
        private void OnContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Recomputed on every opening, which overrides the Print item's disabled state from
            // the designer.
            bool enabled = (m_file != null);
            m_columnsMenuItem.Enabled = enabled;
            m_autoFitMenuItem.Enabled = enabled;
            m_exportMenuItem.Enabled = enabled;
            m_printMenuItem.Enabled = enabled;
        }
        private void OnExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            MelveNixDataFile.InitializeDialog(dlg, false, true);
            DialogResult dlgResult = dlg.ShowDialog(this);
            if (dlgResult != DialogResult.OK) return;

            string filename = dlg.FileName;
            Cursor saveCursor = this.Cursor;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Always writes CSV; m_file is non-null here because both the button and the menu
                // item are disabled while no file is set.
                m_file.Export(filename, MelveNixDataFileExportFormat.CSV);
            }
            finally
            {
                // Restores the previous cursor even when Export throws.
                this.Cursor = saveCursor;
            }
        }

        private void OnPrint_Click(object sender, EventArgs e)
        {
            LORRIRIAPrintPreviewDialog dlg = new LORRIRIAPrintPreviewDialog();
            dlg.PrintDialog.AllowCurrentPage = false;
            dlg.PrintDialog.AllowSelection = false;
            dlg.PrintDialog.AllowSomePages = false;
            dlg.PrintDialog.ShowHelp = false;
            dlg.PageSetupDialog.ShowHelp = false;
            // The preview raises the document's print events, so BeginPrint builds the printer
            // before any page is drawn.
            dlg.Document = m_printDocument;
            dlg.WindowState = FormWindowState.Maximized;
            dlg.ShowDialog();
        }
        private void OnPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            bool hasMorePages = m_gridPrinter.PrintPage(e.Graphics);
            // HasMorePages is only ever raised here, so when the printer reports the last page the
            // framework's default of false ends the job.
            if (hasMorePages) e.HasMorePages = true;
        }

        /// <summary>
        /// Passes the file's title and a bold 12-point Tahoma font to the printer, so m_file must
        /// be non-null; the print triggers are disabled otherwise.
        /// </summary>
        private void OnPrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // setup grid printing support
            m_gridPrinter = new DataGridViewPrinter(m_grid, m_printDocument, false, true,
                m_file.Title, new Font("Tahoma", 12, FontStyle.Bold, GraphicsUnit.Point), Color.Black, true);
        }

        /// <summary>
        /// A later print or preview pass builds a fresh printer from the grid as it stands then.
        /// </summary>
        private void OnPrintDocument_EndPrint(object sender, PrintEventArgs e)
        {
            // clear grid printing support
            m_gridPrinter = null;
        }

        private void OnAutoFitAllMenuItem_Click(object sender, EventArgs e)
        {
            // Sizes each column once to fit its widest cell, header included; the columns are not
            // resized again when the data changes.
            m_grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        private void OnAutoFitHeaderMenuItem_Click(object sender, EventArgs e)
        {
            // Sizes columns to their header text only, so wider cell values can be cut off.
            m_grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.ColumnHeader);
        }
    }
}
