using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;


namespace LORRIRIA.Controls
{
    /// <summary>
    /// Prints the contents of a DataGridView over one or more pages.
    /// Call BeginPrint before printing, then PrintPage from the PrintDocument's PrintPage event
    /// and set e.HasMorePages to its result.
    /// </summary>
    public class DataGridViewPrinter
    {
        /// <summary>
        /// Pen width for the cell and header borders; the measured widths in CalculateDimensions do
        /// not include it.
        /// </summary>
        private const int CELL_BORDERWIDTH = 1;
        /// <summary>
        /// Carries over between PrintPage calls so the next page continues from the next row. It
        /// goes back to 0 whenever a column group finishes.
        /// </summary>
        private int m_currentRow;
        /// <summary>
        /// Zero means no page has been drawn since BeginPrint, which makes the next PrintPage
        /// recompute every dimension. DrawHeader increments it once per page.
        /// </summary>
        private int m_pageNumber;

        private DataGridView m_dataGridView;
        private PrintDocument m_printDocument;
        private bool m_centerOnPage;
        private bool m_showTitle;
        private string m_titleText;
        private Font m_titleFont;
        private Color m_titleColor;
        private bool m_enablePaging;

        private int m_pageWidth, m_pageHeight, m_leftMargin, m_topMargin, m_rightMargin, m_bottomMargin;

        // Print contexts are in memory settings of the printed document, not of the print settings dialog
        private float m_currentY;
        private float m_rowHeaderHeight;
        private List<float> m_rowsHeight;
        private List<float> m_columnsWidth;
        private float m_dataGridViewWidth;
        /// <summary>
        /// Each entry is a {first, end} column index pair with the end exclusive. It marks one
        /// group of columns printed side by side. m_columnPointsWidth holds each group's width at
        /// the same index.
        /// </summary>
        private List<int[]> m_columnPoints;
        private List<float> m_columnPointsWidth;
        /// <summary>
        /// Index of the column group being printed. All rows are printed for one group before the
        /// next group starts, so pages run group by group.
        /// </summary>
        private int m_columnPoint;
        private bool m_enabled = true;

        public DataGridViewPrinter( DataGridView dataGridView, PrintDocument printDocument,
            bool centerOnPage, bool showTitle, string title, Font titleFont, Color titleColor, bool enablePaging )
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

        /// <summary>
        /// Measures the paper, columns and rows, and splits the columns into groups that fit the
        /// printable width. It runs only for the first page of a job, so later pages reuse these
        /// values even if the grid changes mid-print.
        /// </summary>
        private void CalculateDimensions( Graphics g )
        {
            // Only relevant for the first page
            if ( m_pageNumber != 0 )
                return;

            // Calculate the printable area of the paper
            if ( !m_printDocument.DefaultPageSettings.Landscape )
            {
                // In landscape the paper's width and height swap. Page sizes and margins share the
                // same hundredths-of-an-inch unit, so they can be subtracted from each other
                // directly.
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

            // Calculate the dimensions of the grid
            SizeF CellSize = new SizeF();
            m_dataGridViewWidth = 0;
            m_rowHeaderHeight = 0;
            m_rowsHeight.Clear();
            m_columnsWidth.Clear();

            m_columnPoints.Clear();
            m_columnPointsWidth.Clear();

            // Iterate over the columns to set their width and the entire DataGridView's width
            Font HeaderFont;
            float width;
            // A column's width is the widest of its header text and all of its cell texts. Hidden
            // columns are measured too, so the list stays indexed by column index.
            for ( int i = 0; i < m_dataGridView.Columns.Count; i++ )
            {
                // Determine the width of this column...

                // First, Measure the header and determine the highest
                HeaderFont = m_dataGridView.ColumnHeadersDefaultCellStyle.Font;
                if ( HeaderFont == null )
                    HeaderFont = m_dataGridView.DefaultCellStyle.Font;
                DataGridViewColumn column = m_dataGridView.Columns[ i ];
                CellSize = g.MeasureString( column.HeaderText, HeaderFont );
                width = CellSize.Width;
                // One header height serves all columns: the tallest header text, hidden columns
                // included.
                if ( CellSize.Height > m_rowHeaderHeight )
                    m_rowHeaderHeight = CellSize.Height;

                // Finally, loop the rows to determine the highest cell width within them and record the height of each row
                for ( int j = 0; j < m_dataGridView.Rows.Count; j++ )
                {
                    HeaderFont = m_dataGridView.Rows[ j ].DefaultCellStyle.Font;
                    if ( HeaderFont == null )
                        HeaderFont = m_dataGridView.DefaultCellStyle.Font;
                    CellSize = g.MeasureString( "Anything", HeaderFont );
                    // The row height comes from the font alone, not from the cell text, so every
                    // row is one text line high for its font.
                    m_rowsHeight.Add( CellSize.Height );
                    CellSize = g.MeasureString( m_dataGridView.Rows[ j ].Cells[ i ].EditedFormattedValue.ToString(), HeaderFont );
                    CellSize.Width += 2; // To compensate for the difference between MeasureString and DrawString, and even if 1 would suffice, 2 is needed as we use it with the new width that may round down and not up
                    if ( CellSize.Width > width )
                        width = CellSize.Width;
                }
                
                // Adjust for the row's border width, if any
                if ( m_dataGridView.RowHeadersBorderStyle != DataGridViewHeaderBorderStyle.None )
                {
                    width += 2;
                }

                // Store the maximum width of this column in both the total DataGridView width and the column's width array
                if ( m_dataGridView.Columns[ i ].Visible )
                    m_dataGridViewWidth += width;
                // Only visible columns add to the total width, but every column gets an entry
                // here.
                m_columnsWidth.Add( width );
            }

            // Adjust the header height for the border width, if any
            if ( m_dataGridView.RowHeadersBorderStyle != DataGridViewHeaderBorderStyle.None )
                m_rowHeaderHeight += 2;

            // Add the points that will determine the printing limits for each group of vertically split columns (the condition basically checks if the total width of the columns is bigger than the maximum print area, in order to cut it if possible)
            int startPoint = 0;

            // Start at the first visible column from the left...
            int i2;
            // If no column is visible, startPoint stays 0 and endPoint stays Columns.Count, giving
            // one group with nothing to draw.
            for ( i2 = 0; i2 < m_dataGridView.Columns.Count; i2++ )
                if ( m_dataGridView.Columns[ i2 ].Visible )
                {
                    startPoint = i2;
                    break;
                }

            // ...and end at the last visible column from the right
            int endPoint = m_dataGridView.Columns.Count;
            // endPoint is exclusive, one past the last visible column.
            for ( i2 = m_dataGridView.Columns.Count - 1; i2 >= 0; i2-- )
                if ( m_dataGridView.Columns[ i2 ].Visible )
                {
                    endPoint = i2 + 1;
                    break;
                }

            width = m_dataGridViewWidth;
            float printableWidth = m_pageWidth - m_leftMargin - m_rightMargin;
            // When the grid fits, there is a single group with the grid's full visible width.
            if ( m_dataGridViewWidth > printableWidth )
            {
                // The DataGridView takes more than a single page, so split its columns into groups that fit
                width = 0;
                // Columns are packed greedily from the left. With a printable width of 650 and
                // column widths 300, 300 and 200, the first group is columns 0–1 at 600 and column
                // 2 starts a second group at 200. A column wider than the printable width is not
                // shrunk.
                for ( i2 = 0; i2 < m_dataGridView.Columns.Count; i2++ )
                {
                    if ( m_dataGridView.Columns[ i2 ].Visible )
                    {
                        width += m_columnsWidth[ i2 ];
                        if ( width > printableWidth && i2 > startPoint )
                        {
                            width -= m_columnsWidth[ i2 ];
                            m_columnPoints.Add( new int[] { startPoint, endPoint } );
                            m_columnPointsWidth.Add( width );
                            startPoint = i2;
                            width = m_columnsWidth[ i2 ];
                        }
                    }
                    // Updated for hidden columns as well, so hidden columns at the end fall into
                    // the last group. They are skipped when drawing.
                    endPoint = i2 + 1;
                }
            }
            // The group still being filled is always added, so there is at least one group.
            m_columnPoints.Add( new int[] { startPoint, endPoint } );
            m_columnPointsWidth.Add( width );
            m_columnPoint = 0;
        }

        /// <summary>
        /// Draws the page number, the optional title and the column headers of the current group at
        /// the top of every page. It leaves m_currentY just below the headers for DrawRows.
        /// </summary>
        private void DrawHeader( Graphics g )
        {
            m_currentY = m_topMargin;

            // Incremented before drawing, so the first page reads "Page 1".
            m_pageNumber++;
            if ( m_enablePaging )
            {
                string PageNumber = "Page " + m_pageNumber.ToString();
                StringFormat PageNumberSF = new StringFormat();
                PageNumberSF.Trimming = StringTrimming.Word;
                PageNumberSF.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
                // Far alignment puts the page number against the right margin.
                PageNumberSF.Alignment = StringAlignment.Far;
                Font PageNumberFont = new Font( "Tahoma", 8, FontStyle.Regular, GraphicsUnit.Point );
                RectangleF PageNumberRect = new RectangleF( m_leftMargin, m_currentY, m_pageWidth - m_rightMargin - m_leftMargin, g.MeasureString( PageNumber, PageNumberFont ).Height );
                g.DrawString( PageNumber, PageNumberFont, new SolidBrush( Color.Black ), PageNumberRect, PageNumberSF );
                m_currentY += g.MeasureString( PageNumber, PageNumberFont ).Height;
            }

            if ( m_showTitle )
            {
                StringFormat TitleSF = new StringFormat();
                TitleSF.Trimming = StringTrimming.Word;
                TitleSF.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;
                TitleSF.Alignment = m_centerOnPage ? StringAlignment.Center : StringAlignment.Near;
                RectangleF TitleRect = new RectangleF( m_leftMargin, m_currentY, m_pageWidth - m_rightMargin - m_leftMargin, g.MeasureString( m_titleText, m_titleFont ).Height );
                g.DrawString( m_titleText, m_titleFont, new SolidBrush( m_titleColor ), TitleRect, TitleSF );
                m_currentY += g.MeasureString( m_titleText, m_titleFont ).Height;
            }

            float headerHeight = m_rowHeaderHeight;

            float HeaderRectWidth = m_columnPointsWidth[ m_columnPoint ];

            float currentX = m_leftMargin;
            // Centres the group within the margins. With a paper width of 850, margins of 100 and
            // a group of 450, the offset is (650 - 450) / 2 = 100, so drawing starts at x = 200.
            if ( m_centerOnPage )
                currentX += ( m_pageWidth - m_rightMargin - m_leftMargin - m_columnPointsWidth[ m_columnPoint ] ) / 2f;

            Color foreColor = m_dataGridView.ColumnHeadersDefaultCellStyle.ForeColor;
            // An empty colour means the header style sets none, so the grid's default cell style
            // is used.
            if ( foreColor.IsEmpty )
                foreColor = m_dataGridView.DefaultCellStyle.ForeColor;
            SolidBrush foreBrush = new SolidBrush( foreColor );

            Color backColor = m_dataGridView.ColumnHeadersDefaultCellStyle.BackColor;
            if ( backColor.IsEmpty )
                backColor = m_dataGridView.DefaultCellStyle.BackColor;
            SolidBrush backBrush = new SolidBrush( backColor );

            Pen linePen = new Pen( m_dataGridView.GridColor, CELL_BORDERWIDTH );

            Font HeaderFont = m_dataGridView.ColumnHeadersDefaultCellStyle.Font;
            if ( HeaderFont == null )
                HeaderFont = m_dataGridView.DefaultCellStyle.Font;

            // Draw the header cell backgrounds
            RectangleF HeaderBounds = new RectangleF( currentX, m_currentY, HeaderRectWidth, headerHeight );
            // One background rectangle covers the whole group, so there is no per-cell fill.
            g.FillRectangle( backBrush, HeaderBounds );

            StringFormat middleStringFormat = new StringFormat();
            middleStringFormat.Trimming = StringTrimming.Word;
            middleStringFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit | StringFormatFlags.NoClip;

            // Draw the header cell texts with or without borders
            for ( int i = (int) m_columnPoints[ m_columnPoint ].GetValue( 0 ); i < (int) m_columnPoints[ m_columnPoint ].GetValue( 1 ); i++ )
                // Only draw every cell if each column is visible
                if ( m_dataGridView.Columns[ i ].Visible )
                {
                    float columnWidth = m_columnsWidth[ i ];
                    // Matches the enum name, for example MiddleRight or BottomCenter. Only the
                    // horizontal part is used; the vertical part is ignored.
                    if ( m_dataGridView.ColumnHeadersDefaultCellStyle.Alignment.ToString().Contains( "Right" ) )
                        middleStringFormat.Alignment = StringAlignment.Far;
                    else if ( m_dataGridView.ColumnHeadersDefaultCellStyle.Alignment.ToString().Contains( "Center" ) )
                        middleStringFormat.Alignment = StringAlignment.Center;
                    else
                        middleStringFormat.Alignment = StringAlignment.Near;
                    
                    RectangleF CellBounds = new RectangleF( currentX, m_currentY, columnWidth, headerHeight );
                    g.DrawString( m_dataGridView.Columns[ i ].HeaderText, HeaderFont, foreBrush, CellBounds, middleStringFormat );
                    if ( m_dataGridView.RowHeadersBorderStyle != DataGridViewHeaderBorderStyle.None )
                        g.DrawRectangle( linePen, currentX, m_currentY, columnWidth, headerHeight );
                    currentX += columnWidth;
                }
            // Rows start directly under the header band.
            m_currentY += headerHeight;
        }
        
        /// <summary>
        /// Draws visible rows of the current group from m_currentRow until the page is full or the
        /// rows run out. Returns true while another page is needed, and false only after the last
        /// row of the last group.
        /// </summary>
        private bool DrawRows( Graphics g )
        {
            float currentX;
            Pen linePen = new Pen( m_dataGridView.GridColor, CELL_BORDERWIDTH );
            StringFormat middleStringFormat = new StringFormat();
            middleStringFormat.Trimming = StringTrimming.Word;
            // Unlike the header format there is no NoClip here, so cell text is clipped to its
            // cell.
            middleStringFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
            // Now that the headers are drawn, iterate over the rows and print them one at a time, draw any visible rows only
            while ( m_currentRow < m_dataGridView.Rows.Count )
            {
                if ( m_dataGridView.Rows[ m_currentRow ].Visible )
                {
                    // Get the row font, falling back to the grid's default one
                    Font rowFont = m_dataGridView.Rows[ m_currentRow ].DefaultCellStyle.Font;
                    if ( rowFont == null )
                        rowFont = m_dataGridView.DefaultCellStyle.Font;

                    Color foreColor = m_dataGridView.Rows[ m_currentRow ].DefaultCellStyle.ForeColor;
                    if ( foreColor.IsEmpty )
                        foreColor = m_dataGridView.DefaultCellStyle.ForeColor;
                    SolidBrush foreBrush = new SolidBrush( foreColor );

                    Color backColor = m_dataGridView.Rows[ m_currentRow ].DefaultCellStyle.BackColor;
                    SolidBrush rowBackBrush;
                    SolidBrush rowAlternatingBackBrush;
                    // A row with its own back colour uses it for both brushes, so it does not
                    // alternate. Striping follows the row index with hidden rows included, so
                    // hiding a row can shift the pattern.
                    if ( backColor.IsEmpty )
                    {
                        rowBackBrush = new SolidBrush( m_dataGridView.DefaultCellStyle.BackColor );
                        rowAlternatingBackBrush = new SolidBrush( m_dataGridView.AlternatingRowsDefaultCellStyle.BackColor );
                    }
                    else
                    {
                        rowBackBrush = new SolidBrush( backColor );
                        rowAlternatingBackBrush = new SolidBrush( backColor );
                    }

                    // Each row spans the width of the current group only, not the whole grid.
                    float HeaderRectWidth = m_columnPointsWidth[ m_columnPoint ];
                    
                    // Adjust each cell position
                    currentX = m_leftMargin;
                    if ( m_centerOnPage )
                        currentX += ( m_pageWidth - m_rightMargin - m_leftMargin - m_columnPointsWidth[ m_columnPoint ] ) / 2f;

                    // Define the row rectangle
                    RectangleF rowRect = new RectangleF( currentX, m_currentY, HeaderRectWidth, m_rowsHeight[ m_currentRow ] );

                    // Fill the row's back color, using the alternating one for odd rows
                    if ( m_currentRow % 2 == 0 )
                        g.FillRectangle( rowBackBrush, rowRect );
                    else
                        g.FillRectangle( rowAlternatingBackBrush, rowRect );

                    float columnWidth;
                    for ( int i = (int) m_columnPoints[ m_columnPoint ].GetValue( 0 ); i < (int) m_columnPoints[ m_columnPoint ].GetValue( 1 ); i++ )
                        // Only draw every cell if each column is visible
                        if ( m_dataGridView.Columns[ i ].Visible )
                        {
                            // Defind each cell's string format according to its columns
                            if ( m_dataGridView.Columns[ i ].DefaultCellStyle.Alignment.ToString().Contains( "Right" ) )
                                middleStringFormat.Alignment = StringAlignment.Far;
                            else if ( m_dataGridView.Columns[ i ].DefaultCellStyle.Alignment.ToString().Contains( "Center" ) )
                                middleStringFormat.Alignment = StringAlignment.Center;
                            else
                                middleStringFormat.Alignment = StringAlignment.Near;

                            // Define the rectangle that will bound the cell after the column header's bound (both of them are in the same row)
                            columnWidth = m_columnsWidth[ i ];
                            RectangleF cellRect = new RectangleF( currentX, m_currentY, columnWidth, m_rowsHeight[ m_currentRow ] );
                            
                            // Draw the cell's text
                            g.DrawString( m_dataGridView.Rows[ m_currentRow ].Cells[ i ].EditedFormattedValue.ToString(), rowFont, foreBrush, cellRect, middleStringFormat );

                            // Draw a line around the cell if the cell border style is set
                            if ( m_dataGridView.CellBorderStyle != DataGridViewCellBorderStyle.None )
                                g.DrawRectangle( linePen, currentX, m_currentY, columnWidth, m_rowsHeight[ m_currentRow ] );
                            
                            // Advance to the next x-axis cell
                            currentX += columnWidth;
                        }
                    
                    // Advance to the next y-axis cell
                    m_currentY += m_rowsHeight[ m_currentRow ];

                    // The page is full, continue with the next row on the next page
                    if ( (int) m_currentY > m_pageHeight - m_topMargin - m_bottomMargin )
                    {
                        // The check comes after drawing, so the row that crosses the limit still
                        // prints on this page. The next page starts at the following row.
                        m_currentRow++;
                        return true; // The remaining rows cannot be contained within the page
                    }
                }
                // Hidden rows are skipped here and take no vertical space.
                m_currentRow++; // Next row is the next one after this one
            }

            // All rows of this group are printed. The next group starts again from the first row
            // on a new page.
            m_currentRow = 0;
            m_columnPoint++;

            // True after the last group means a fresh page will begin with the next group.
            if ( m_columnPoint == m_columnPoints.Count )
            {
                m_columnPoint = 0;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Open a print document
        /// </summary>
        public void BeginPrint()
        {
            // Resetting the page number to 0 makes the next PrintPage recompute the dimensions and
            // the column groups.
            m_pageNumber = 0;
            m_currentRow = 0;
        }

        /// <summary>
        /// Close a print document
        /// </summary>
        public void EndPrint()
        {
            m_pageNumber = 0;
            m_currentRow = 0;
        }

        /// <summary>
        /// Print a page at a time
        /// </summary>
        /// <param name="g">Graphics object</param>
        /// <returns>True if more pages are to be printed, false otherwise</returns>
        public bool PrintPage( Graphics g )
        {
            // Stays false when disabled or when drawing throws, which ends the print job.
            bool b = false;
            if ( Enabled )
            {
                try
                {
                    CalculateDimensions( g );
                    DrawHeader( g );
                    b = DrawRows( g );
                }
                catch ( Exception e )
                {
                    // The error is shown and not rethrown. Printing stops after this page, because
                    // the result stays false.
                    MessageBox.Show( "Operation failed: " + e.Message.ToString(), Application.ProductName + " - Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
            }
            // Resets the counters so the same instance can print again.
            if ( !b )
                EndPrint();

            return b;
        }

        private bool Enabled
        {
            get
            {
                return m_enabled;
            }
            set
            {
                m_enabled = value;
            }
        }
    }
}
