using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace LORRIRIA.Controls
{
    /// <summary>
    /// A class to print DataGridView Contents
    /// </summary>
    public class DataGridViewPrinter
    {
        #region Constructor
        /// <summary>
        /// Class Constructor
        /// </summary>
        /// <param name="dataGridView">The DataGridView control to print</param>
        /// <param name="printDocument">The PrintDocument to use for printing</param>
        /// <param name="centerOnPage">If true, print out will be on the center top of the page</param>
        /// <param name="showTitle">If true, the title will be printed</param>
        /// <param name="title">A title to write beside the page number</param>
        /// <param name="titleFont">Title Font</param>
        /// <param name="titleColor">Title Color</param>
        /// <param name="enablePaging">If true, will add page numbers</param>
        public DataGridViewPrinter(DataGridView dataGridView, PrintDocument printDocument, bool centerOnPage,
            bool showTitle, string title, Font titleFont, Color titleColor, bool enablePaging)
        {
            m_dataGridView = dataGridView;
            m_printDocument = printDocument;
            m_centerOnPage = centerOnPage;
            m_showTitle = showTitle;
            m_titleText = title;
            m_titleFont = titleFont;
            m_titleColor = titleColor;
            m_enablePaging = enablePaging;
            m_rowsHeight = new List<float>();
            m_columnsWidth = new List<float>();
            m_columnPoints = new List<int[]>();
            m_columnPointsWidth = new List<float>();
        }
        #endregion

        #region Constants
        const int CELL_BORDERWIDTH = 1;  // Border Width for Cells
        #endregion

        #region Member Variables

        /// <summary>
        /// The DataGridView Control which will be printed
        /// </summary>
        DataGridView m_dataGridView;

        /// <summary>
        /// The PrintDocument to use for printing
        /// </summary>
        PrintDocument m_printDocument;

        /// <summary>
        /// If true, print out will be on the center top of the page
        /// </summary>
        bool m_centerOnPage;

        /// <summary>
        /// If true, the title will be printed
        /// </summary>
        bool m_showTitle;

        /// <summary>
        /// A title to write beside the page number
        /// </summary>
        string m_titleText;

        /// <summary>
        /// Title Font
        /// </summary>
        Font m_titleFont;

        /// <summary>
        /// Title Color
        /// </summary>
        Color m_titleColor;

        /// <summary>
        /// If true, add page numbers
        /// </summary>
        bool m_enablePaging;

        /// <summary>
        /// If true, this class will work
        /// </summary>
        bool m_enabled = true;

        /// <summary>
        /// The current row to print, used as a member variable to be able to print
        /// a row between more than one page
        /// </summary>
        int m_currentRow = 0;

        /// <summary>
        /// Page Number, used when printing the pages
        /// </summary>
        int m_pageNumber = 0;

        /// <summary>
        /// The PrintDocument page width
        /// </summary>
        int m_pageWidth;

        /// <summary>
        /// The PrintDocument page height
        /// </summary>
        int m_pageHeight;

        /// <summary>
        /// The left margin from the PrintDocument page margins
        /// </summary>
        int m_leftMargin;

        /// <summary>
        /// The top margin from the PrintDocument page margins
        /// </summary>
        int m_topMargin;

        /// <summary>
        /// The right margin from the PrintDocument page margins
        /// </summary>
        int m_rightMargin;

        /// <summary>
        /// The bottom margin from the PrintDocument page margins
        /// </summary>
        int m_bottomMargin;

        /// <summary>
        /// Holds the Y coordinates where printing should continue from
        /// </summary>
        float m_currentY;

        /// <summary>
        /// Holds the height of the headers
        /// </summary>
        float m_rowHeaderHeight;

        /// <summary>
        /// Each item in this list holds the height of a row.
        /// </summary>
        List<float> m_rowsHeight;

        /// <summary>
        /// Each item (float) in this list holds the width of a column,
        /// in the order of the columns.
        /// </summary>
        List<float> m_columnsWidth;

        /// <summary>
        /// Print out width of all columns
        /// </summary>
        float m_dataGridViewWidth;

        /// <summary>
        /// A list to hold the column points
        /// Each item holds an array:
        ///     Item[0] ==> Column start point index
        ///     Item[1] ==> Column end point index
        /// </summary>
        List<int[]> m_columnPoints;

        /// <summary>
        /// A list to hold the column points widths
        /// When all columns do not fit in one page, this list will define how wide
        /// each set of columns (from the list above) will be.
        /// </summary>
        List<float> m_columnPointsWidth;

        /// <summary>
        /// Holds the current index for the column point
        /// </summary>
        int m_columnPoint;
        #endregion

        #region Methods

        /// <summary>
        /// Calculates Dimensions
        /// </summary>
        /// <param name="g">The PaintEventArgs Graphics</param>
        void CalculateDimensions(Graphics g)
        {
            // Layout is measured only while m_pageNumber is 0, which BeginPrint and EndPrint
            // restore. DrawHeader advances it later on the same page, so following pages reuse the
            // lists built here.
            if (m_pageNumber == 0)
            {
                // PaperSize is given in portrait terms, so landscape swaps width and height. Paper
                // size and margins share the same hundredths-of-an-inch unit.
                if (!m_printDocument.DefaultPageSettings.Landscape)
                {
                    m_pageWidth = m_printDocument.DefaultPageSettings.PaperSize.Width;
                    m_pageHeight = m_printDocument.DefaultPageSettings.PaperSize.Height;
                }
                else
                {
                    m_pageHeight = m_printDocument.DefaultPageSettings.PaperSize.Width;
                    m_pageWidth = m_printDocument.DefaultPageSettings.PaperSize.Height;
                }
                m_leftMargin = m_printDocument.DefaultPageSettings.Margins.Left;
                m_topMargin = m_printDocument.DefaultPageSettings.Margins.Top;
                m_rightMargin = m_printDocument.DefaultPageSettings.Margins.Right;
                m_bottomMargin = m_printDocument.DefaultPageSettings.Margins.Bottom;
                SizeF TotalWidth = new SizeF();

                // Clear every measured list so a second print job does not append to the first
                // one's results.
                m_dataGridViewWidth = 0;
                m_rowHeaderHeight = 0;
                m_rowsHeight.Clear();
                m_columnsWidth.Clear();
                m_columnPoints.Clear();
                m_columnPointsWidth.Clear();

                ////////////////////////////////////////////////////////////
                #region Adjust Rectanle Coordinates and Page Printed Layout

                for (int TheColumn = 0; TheColumn < m_dataGridView.Columns.Count; TheColumn++)
                {
                    // Adjust Column's Width
                    Font TheFont = m_dataGridView.ColumnHeadersDefaultCellStyle.Font;
                    if (TheFont == null) TheFont = m_dataGridView.DefaultCellStyle.Font;
                    DataGridViewColumn TheColumnObj = m_dataGridView.Columns[TheColumn];
                    // A column starts as wide as its header text, and the tallest header sets the
                    // header row height.
                    TotalWidth = g.MeasureString(TheColumnObj.HeaderText, TheFont);
                    float TheWidth = TotalWidth.Width;
                    if (TotalWidth.Height > m_rowHeaderHeight)
                        m_rowHeaderHeight = TotalWidth.Height;

                    // Adjust Row's Height
                    for (int RowIndex = 0; RowIndex < m_dataGridView.Rows.Count; RowIndex++)
                    {
                        TheFont = m_dataGridView.Rows[RowIndex].DefaultCellStyle.Font;
                        if (TheFont == null) TheFont = m_dataGridView.DefaultCellStyle.Font;
                        // Row height comes from a sample string in the row's font, not from the
                        // cell contents.
                        SizeF TheSize = g.MeasureString("Anything", TheFont);
                        m_rowsHeight.Add(TheSize.Height);

                        TheSize = g.MeasureString(m_dataGridView.Rows[RowIndex].
                            Cells[TheColumn].EditedFormattedValue.ToString(), TheFont);
                        // Each cell gets 2 units of padding, and the column widens to its widest
                        // cell.
                        TheSize.Width += 2;
                        if (TheSize.Width > TheWidth)
                            TheWidth = TheSize.Width;
                    }

                    // Leaves room for a border on each side; with CELL_BORDERWIDTH 1, a 60-wide
                    // column becomes 62.
                    if (m_dataGridView.RowHeadersBorderStyle != DataGridViewHeaderBorderStyle.None)
                    {
                        TheWidth += CELL_BORDERWIDTH * 2;
                    }

                    // The data grid view width is the sum of all the visible columns width
                    if (m_dataGridView.Columns[TheColumn].Visible != false)
                        m_dataGridViewWidth += TheWidth;
                    // Every column gets an entry, hidden ones too, so m_columnsWidth[c] always
                    // matches Columns[c].
                    m_columnsWidth.Add(TheWidth);
                }
                // The header row gets the same border allowance once, not once a column.
                if (m_dataGridView.RowHeadersBorderStyle != DataGridViewHeaderBorderStyle.None)
                    m_rowHeaderHeight += CELL_BORDERWIDTH * 2;

                // Adjust the layout of the pages printed
                // Preparation

                // 1. The Start and End index of the columns that should be printed
                int StartColumn = 0;
                // Used as an exclusive end index, so the band [StartColumn, ColumnsCount) excludes
                // it.
                int ColumnsCount = m_dataGridView.Columns.Count;

                // 2. Which columns should be printed
                // The start column
                for (int c = 0; c < m_dataGridView.Columns.Count; c++)
                {
                    // Skips leading hidden columns so the first band does not start on one.
                    if (m_dataGridView.Columns[c].Visible != false)
                    {
                        StartColumn = c;
                        break;
                    }
                }
                // The end column
                for (int c = m_dataGridView.Columns.Count - 1; c >= 0; c--)
                {
                    // Trims trailing hidden columns; the end index is one past the last visible
                    // column.
                    if (m_dataGridView.Columns[c].Visible != false)
                    {
                        ColumnsCount = c + 1;
                        break;
                    }
                }

                // 3. The width of the columns that will be printed
                float WidthSoFar = m_dataGridViewWidth;
                float WidthLimit = m_pageWidth - m_leftMargin - m_rightMargin;

                // 4. Layout the columns to print
                if (m_dataGridViewWidth > WidthLimit)
                {
                    // Greedy split: visible columns are added until the next one would overflow.
                    // The band closes before that column, which then opens the next band. With a
                    // 600 limit and widths 250, 250, 200, the bands are [0,2) at 500 and [2,3) at
                    // 200. A single column wider than the limit still gets a band of its own.
                    WidthSoFar = 0;
                    for (int c = StartColumn; c < m_dataGridView.Columns.Count; c++)
                    {
                        if (m_dataGridView.Columns[c].Visible != false)
                        {
                            WidthSoFar += m_columnsWidth[c];
                            if (WidthSoFar > WidthLimit && c > StartColumn)
                            {
                                WidthSoFar -= m_columnsWidth[c];
                                m_columnPoints.Add(new int[] { StartColumn, ColumnsCount });
                                m_columnPointsWidth.Add(WidthSoFar);
                                StartColumn = c;
                                WidthSoFar = m_columnsWidth[c];
                            }
                        }
                        // The end index follows every column visited, hidden ones included.
                        ColumnsCount = c + 1;
                    }
                }

                // The last or only band is always added, so m_columnPoints is never empty. With no
                // columns at all it holds [0,0).
                m_columnPoints.Add(new int[] { StartColumn, ColumnsCount });
                m_columnPointsWidth.Add(WidthSoFar);
                m_columnPoint = 0;
                #endregion
            }   // End of if(m_pageNumber == 0)
        }   // End of CalculateDimensions method

        /// <summary>
        /// Draws the Header of the Page
        /// </summary>
        /// <param name="g">The PaintEventArgs Graphics</param>
        void DrawHeader(Graphics g)
        {
            // Each page starts drawing at the top margin.
            m_currentY = m_topMargin;

            // The page counter advances on every page, so the layout is measured only on the first.
            m_pageNumber++;

            // Print Header
            if (m_enablePaging == true)
            {
                string PageNumbering = "Page " + m_pageNumber.ToString();
                StringFormat PageNumberingFormat = new StringFormat();
                PageNumberingFormat.Trimming = StringTrimming.Word;
                PageNumberingFormat.FormatFlags = StringFormatFlags.NoWrap |
                    StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
                // The page number sits at the top of the page, right-aligned across the printable
                // width.
                PageNumberingFormat.Alignment = StringAlignment.Far;

                Font FooterFont = new Font("Tahoma", 8, FontStyle.Regular, GraphicsUnit.Point);
                RectangleF rectFooter = new RectangleF(m_leftMargin, m_currentY,
                    m_pageWidth - m_rightMargin - m_leftMargin,
                    g.MeasureString(PageNumbering, FooterFont).Height);

                g.DrawString(PageNumbering, FooterFont, new SolidBrush(Color.Black),
                    rectFooter, PageNumberingFormat);
                m_currentY += g.MeasureString(PageNumbering, FooterFont).Height;
            }

            // The title goes below the page number and is centred only when m_centerOnPage is set.
            if (m_showTitle == true)
            {
                StringFormat TitleFormat = new StringFormat();
                TitleFormat.Trimming = StringTrimming.Word;
                TitleFormat.FormatFlags = StringFormatFlags.NoWrap |
                    StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
                TitleFormat.Alignment = (m_centerOnPage ? StringAlignment.Center : StringAlignment.Near);

                // If Center Then write the Header name in the Top Center of the page
                RectangleF rectTitle = new RectangleF(m_leftMargin, m_currentY,
                    m_pageWidth - m_rightMargin - m_leftMargin,
                    g.MeasureString(m_titleText, m_titleFont).Height);

                g.DrawString(m_titleText, m_titleFont, new SolidBrush(m_titleColor), rectTitle, TitleFormat);
                m_currentY += g.MeasureString(m_titleText, m_titleFont).Height;
            }

            float TheX = m_leftMargin;
            if (m_centerOnPage)
            {
                // Centring uses the current band's width, so each band is centred on its own page.
                // A 650 printable width and a 450 band give a 100 offset.
                TheX += ((m_pageWidth - m_rightMargin - m_leftMargin) -
                    m_columnPointsWidth[m_columnPoint]) / 2;
            }

            // Colors and pens
            Color HeadForeColor = m_dataGridView.ColumnHeadersDefaultCellStyle.ForeColor;
            // Color.Empty means the header style sets no color, so the grid default is used.
            if (HeadForeColor.IsEmpty) HeadForeColor = m_dataGridView.DefaultCellStyle.ForeColor;
            SolidBrush ForeBrush = new SolidBrush(HeadForeColor);
            Color HeadBackColor = m_dataGridView.ColumnHeadersDefaultCellStyle.BackColor;
            if (HeadBackColor.IsEmpty) HeadBackColor = m_dataGridView.DefaultCellStyle.BackColor;
            SolidBrush BackBrush = new SolidBrush(HeadBackColor);
            Pen pen = new Pen(m_dataGridView.GridColor, CELL_BORDERWIDTH);

            Font TheFont = m_dataGridView.ColumnHeadersDefaultCellStyle.Font;
            if (TheFont == null) TheFont = m_dataGridView.DefaultCellStyle.Font;

            // Print Columns
            RectangleF TheRectangle = new RectangleF(TheX, m_currentY, m_columnPointsWidth[m_columnPoint], m_rowHeaderHeight);

            // One fill covers the whole band, and each header text is then drawn over it.
            g.FillRectangle(BackBrush, TheRectangle);

            StringFormat rowHeaderFormat = new StringFormat();
            rowHeaderFormat.Trimming = StringTrimming.Word;
            rowHeaderFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;

            // The band is half-open: from index 0 up to, but not including, index 1.
            for (int c = (int)m_columnPoints[m_columnPoint].GetValue(0); c < (int)m_columnPoints[m_columnPoint].GetValue(1); c++)
            {
                if (m_dataGridView.Columns[c].Visible != false)
                {
                    float TheWidth = m_columnsWidth[c];
                    // Alignment is matched by enum name, so TopRight, MiddleRight and BottomRight
                    // all map to Far and the vertical part is ignored. The header style applies to
                    // every column.
                    if (m_dataGridView.ColumnHeadersDefaultCellStyle.Alignment.ToString().Contains("Right"))
                        rowHeaderFormat.Alignment = StringAlignment.Far;
                    else if (m_dataGridView.ColumnHeadersDefaultCellStyle.Alignment.ToString().Contains("Center"))
                        rowHeaderFormat.Alignment = StringAlignment.Center;
                    else rowHeaderFormat.Alignment = StringAlignment.Near;

                    RectangleF rect = new RectangleF(TheX, m_currentY, TheWidth, m_rowHeaderHeight);

                    g.DrawString(m_dataGridView.Columns[c].HeaderText, TheFont, ForeBrush, rect, rowHeaderFormat);
                    if (m_dataGridView.RowHeadersBorderStyle != DataGridViewHeaderBorderStyle.None)
                    {
                        g.DrawRectangle(pen, TheX, m_currentY, TheWidth, m_rowHeaderHeight);
                    }

                    TheX += TheWidth;
                }
            }   // End of the for loop

            // Rows begin directly below the header row.
            m_currentY += m_rowHeaderHeight;
        }   // End of DrawHeader method

        /// <summary>
        /// Draws the Rows of the Page
        /// </summary>
        /// <param name="g">The PaintEventArgs Graphics</param>
        /// <returns>true if more rows exist, false otherwise</returns>
        bool DrawRows(Graphics g)
        {
            // Colors and pens
            Pen pen = new Pen(m_dataGridView.GridColor, 1);
            Font TheFont;
            Color ForeColor;
            Color BackColor;
            SolidBrush ForeBrush;
            SolidBrush BackBrush;
            SolidBrush AlternatingBackBrush;

            StringFormat cellFormat = new StringFormat();
            cellFormat.Trimming = StringTrimming.Word;
            cellFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;

            // For each row ...
            while (m_currentRow < m_dataGridView.Rows.Count)
            {
                // Hidden rows are skipped without using any vertical space.
                if (m_dataGridView.Rows[m_currentRow].Visible == false)
                {
                    m_currentRow++;
                    continue;
                }

                // Colors
                TheFont = m_dataGridView.Rows[m_currentRow].DefaultCellStyle.Font;
                if (TheFont == null) TheFont = m_dataGridView.DefaultCellStyle.Font;

                // Get the font colors
                ForeColor = m_dataGridView.Rows[m_currentRow].DefaultCellStyle.ForeColor;
                if (ForeColor.IsEmpty) ForeColor = m_dataGridView.DefaultCellStyle.ForeColor;
                ForeBrush = new SolidBrush(ForeColor);

                // Get the back colors
                BackColor = m_dataGridView.Rows[m_currentRow].DefaultCellStyle.BackColor;
                // A row with its own back color uses it on both even and odd rows. Otherwise rows
                // alternate between the grid default and the alternating style.
                if (BackColor.IsEmpty)
                {
                    BackBrush = new SolidBrush(m_dataGridView.DefaultCellStyle.BackColor);
                    AlternatingBackBrush = new SolidBrush(m_dataGridView.AlternatingRowsDefaultCellStyle.BackColor);
                }
                else
                {
                    BackBrush = new SolidBrush(BackColor);
                    AlternatingBackBrush = new SolidBrush(BackColor);
                }

                float TheX = m_leftMargin;
                if (m_centerOnPage)
                    TheX += ((m_pageWidth - m_rightMargin - m_leftMargin) -
                        m_columnPointsWidth[m_columnPoint]) / 2;

                // Print Cells
                RectangleF TheRectangle = new RectangleF(TheX, m_currentY,
                    m_columnPointsWidth[m_columnPoint], m_rowsHeight[m_currentRow]);

                // Parity counts hidden rows too, because it uses the index among all rows.
                if (m_currentRow % 2 == 0)
                    g.FillRectangle(BackBrush, TheRectangle);
                else g.FillRectangle(AlternatingBackBrush, TheRectangle);

                // This is the same column band the header used on this page.
                for (int TheColumn = (int)m_columnPoints[m_columnPoint].GetValue(0); TheColumn < (int)m_columnPoints[m_columnPoint].GetValue(1); TheColumn++)
                {
                    if (m_dataGridView.Columns[TheColumn].Visible != false)
                    {
                        if (m_dataGridView.Columns[TheColumn].DefaultCellStyle.Alignment.ToString().Contains("Right"))
                            cellFormat.Alignment = StringAlignment.Far;
                        else if (m_dataGridView.Columns[TheColumn].DefaultCellStyle.Alignment.ToString().Contains("Center"))
                            cellFormat.Alignment = StringAlignment.Center;
                        else cellFormat.Alignment = StringAlignment.Near;

                        float TheWidth = m_columnsWidth[TheColumn];

                        RectangleF rect = new RectangleF(TheX, m_currentY, TheWidth,
                            m_rowsHeight[m_currentRow]);

                        // Print Cells
                        g.DrawString(m_dataGridView.Rows[m_currentRow].Cells[TheColumn].
                            EditedFormattedValue.ToString(), TheFont, ForeBrush, rect, cellFormat);
                        if (m_dataGridView.CellBorderStyle != DataGridViewCellBorderStyle.None)
                            g.DrawRectangle(pen, TheX, m_currentY, TheWidth, m_rowsHeight[m_currentRow]);

                        TheX += TheWidth;
                    }
                }   // End of for each cell

                // The row is drawn before the height check, so the row that crosses the limit is
                // printed whole.
                m_currentY += m_rowsHeight[m_currentRow];

                if ((int)m_currentY > m_pageHeight - m_topMargin - m_bottomMargin)
                {
                    // Advance before returning so the next page resumes at the following row.
                    m_currentRow++;
                    return true;
                }

                m_currentRow++;
            }   // End of while loop

            // All rows of this band are done. Rows restart at 0 for the next band, so output runs
            // band by band: 2 bands of 3 pages each give 6 pages.
            m_currentRow = 0;
            m_columnPoint++;
            if (m_columnPoint == m_columnPoints.Count)
            {
                // After the last band, the band index returns to 0 and printing is reported as
                // finished.
                m_columnPoint = 0;
                return false;
            }
            else return true;

        }   // End of DrawRows method

        /// <summary>
        /// Called when printing starts, resets pages count
        /// </summary>
        public void BeginPrint()
        {
            // Meant for the PrintDocument BeginPrint event. Page number 0 makes the first
            // PrintPage measure the layout again.
            m_pageNumber = 0;
            m_currentRow = 0;
        }

        /// <summary>
        /// Called when printing finishes, resets pages count
        /// </summary>
        public void EndPrint()
        {
            // Zeroing the page number makes the next job recalculate its layout.
            m_pageNumber = 0;
            m_currentRow = 0;
        }

        /// <summary>
        /// Prints the DataGridView contents. This method should be called from the
        /// PrintPage event of the PrintDocument control.
        /// </summary>
        /// <param name="g">The PaintEventArgs Graphics</param>
        /// <returns>true if more pages should be printed, false otherwise</returns>
        public bool PrintPage(Graphics g)
        {
            bool morePagesToPrint = false;
            // When disabled, nothing is drawn and false is returned, so the job ends after this
            // page.
            if (m_enabled)
            {
                // The steps must run in this order. The layout must exist before the header reads
                // band widths, and the header sets m_currentY, where the rows start.
                try
                {
                    CalculateDimensions(g);
                    DrawHeader(g);
                    morePagesToPrint = DrawRows(g);
                }
                catch (Exception e)
                {
                    // Any failure is shown to the user and treated as the last page, which ends
                    // the job.
                    MessageBox.Show("Operation failed: " + e.Message.ToString(),
                        Application.ProductName + " - Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Counters reset once the last page is printed, so the same instance can print again.
            if (!morePagesToPrint)
                EndPrint();

            return morePagesToPrint;
        }   // End of PrintPage method
        #endregion

        #region Properties
        /// <summary>
        /// If true, printing will take place
        /// </summary>
        bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }
        #endregion
    }
}
