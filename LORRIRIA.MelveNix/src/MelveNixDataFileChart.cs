/*
 * A user control that plots columns of a data file as line series on a chart. Setting DataFile
 * clears the control and, when the file is open, fills an X-axis combo box, a Y-data check list
 * and a Y-tags check list from the file's columns. Each check list is a checkbox paired with a
 * pop-up list; closing a list after a change re-runs UpdateInterface, which enables controls in a
 * cascade. The Graph button calls PrepareChart to build one series per checked Y column, then
 * reads every row through a data reader to add points whose tooltips carry the X, Y and tag
 * values. Parent-form resizing and printing temporarily change the chart's series, border and
 * title, then restore them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using Dundas.Charting.WinControl;
using DataColumn = LORRIRIA.MelveNix.MelveNixDataFile.DataColumn;

namespace LORRIRIA.MelveNix
{
    /// <summary>
    /// Hosts the chart, a top panel of selectors and two floating check lists that are positioned
    /// by DropDownCheckList.
    /// </summary>
    public class MelveNixDataFileChart : UserControl
    {
        #region Member Variables

        /// <summary>
        /// The file being charted, or null when none; columns and rows are read from it on every
        /// Graph call.
        /// </summary>
        private MelveNixDataFile m_file;
        private DropDownCheckList m_yDataDropList;
        private DropDownCheckList m_yTagsDropList;
        /// <summary>
        /// Names of the checked tag columns, captured by PrepareChart; Graph looks each one up in
        /// every row, so each name must be a field of the reader.
        /// </summary>
        private List<string> m_yTagFields = new List<string>();
        /// <summary>
        /// Gates the print button and menu item in UpdateInterface, together with the rule that a
        /// series must exist.
        /// </summary>
        private bool m_showPrint = Defaults.ShowPrint;
        /// <summary>
        /// Set by PrePaint and cleared by PostPaint, so a second PrePaint before PostPaint does not
        /// save the wait cursor as the one to restore.
        /// </summary>
        private bool m_paintCursorChanged = false;
        /// <summary>
        /// The cursor that was showing before a redraw began; PostPaint restores it.
        /// </summary>
        private Cursor m_paintCursor = Cursors.Default;
        /// <summary>
        /// Kept so that the ResizeBegin and ResizeEnd handlers can be detached from the old form
        /// when the control moves to a new one.
        /// </summary>
        private Form m_parentForm = null;
        /// <summary>
        /// True only between a ResizeBegin that found series and the following ResizeEnd; PostPaint
        /// draws the resizing message while it is set.
        /// </summary>
        private bool m_parentResizing = false;

        #endregion

        #region Construction

        public MelveNixDataFileChart()
        {
            // Must run first, because the check-list helpers and the print hooks below use
            // controls that it creates.
            InitializeComponent();

            // Do not automatically resize chart - this causes an exception
            ResizeRedraw = false;

            // Drop down boxes
            m_yDataDropList = new DropDownCheckList(m_yDataCheckBox, m_yDataListBox);
            // Both check lists share this handler, so closing either list after a change refreshes
            // control states.
            m_yDataDropList.Changed += OnDropDownCheckList_Changed;

            m_yTagsDropList = new DropDownCheckList(m_yTagsCheckBox, m_yTagsListBox);
            m_yTagsDropList.Changed += OnDropDownCheckList_Changed;

            // Printing
            PrintDocument printer = m_chart.Printing.PrintDocument;
            // Landscape is set on the default page settings, so it applies to every print of this
            // chart.
            printer.DefaultPageSettings.Landscape = true;
            // BeginPrint and EndPrint bracket each print job so the border and title exist only on
            // paper.
            printer.BeginPrint += OnPrintDocument_BeginPrint;
            printer.EndPrint += OnPrintDocument_EndPrint;

            // Allow for initial control set-up
            UpdateInterface();
        }

        #endregion

        #region Event Methods - Chart

        private void OnChart_MouseLeave(object sender, EventArgs e)
        {
            // Remove tooltip when mouse leaves chart
            m_toolTip.Show("", m_chart);
        }

        /// <summary>
        /// Moving and clicking both refresh the tooltip, so it follows the pointer and also appears
        /// on a click without further movement.
        /// </summary>
        private void OnChart_MouseMove(object sender, MouseEventArgs e)
        {
            ShowDataPointToolTip(e);
        }

        private void OnChart_MouseDown(object sender, MouseEventArgs e)
        {
            ShowDataPointToolTip(e);
        }

        /// <summary>
        /// Fires before each redraw; it swaps in the wait cursor, and PostPaint swaps the old
        /// cursor back.
        /// </summary>
        private void OnChart_PrePaint(object sender, ChartPaintEventArgs e)
        {
            // Display a wait cursor during chart redraws
            if (!m_paintCursorChanged)
            {
                m_paintCursor = m_chart.Cursor;
                m_chart.Cursor = Cursors.WaitCursor;
                m_paintCursorChanged = true;
            }
        }

        /// <summary>
        /// Restores the cursor saved in PrePaint, then draws the resizing message over the chart
        /// while the parent form is being resized.
        /// </summary>
        private void OnChart_PostPaint(object sender, ChartPaintEventArgs e)
        {
            // Restore mouse cursor after a redraw
            if (m_paintCursorChanged)
            {
                m_chart.Cursor = m_paintCursor;
                m_paintCursorChanged = false;
            }

            // Display temporary message during resizing - doing a live opaque resize is horribly slow
            if (m_parentResizing)
            {
                // The message is drawn only when the paint event comes from a chart area; for any
                // other sender the cast gives null and nothing is drawn.
                ChartArea chartArea = sender as ChartArea;
                
                if (chartArea != null)
                {
                    ChartGraphics chartGraphics = e.ChartGraphics;
                    string message = "Resizing...";

                    // Text is drawn at twice the control font size in a very light tint of the
                    // fore colour; both GDI objects are disposed at the end of the block.
                    using (Font font = new Font(Font.FontFamily, Font.Size * 2))
                    using (Brush degradeBrush = new SolidBrush(ControlPaint.LightLight(ForeColor)))
                    {
                        SizeF stringSize = chartGraphics.MeasureString(message, font);

                        StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);

                        // Centre the message on the chart control
                        float areaX = 0;
                        float areaY = 0;
                        // Centring uses the whole control, not the chart area. For a 600x358 chart
                        // and a 120x30 string, xpos = 300 - 60 = 240 and ypos = 179 - 15 = 164.
                        float areaWidth = m_chart.Width;
                        float areaHeight = m_chart.Height;

                        float xpos = (float)(areaX + (areaWidth / 2.0) - (stringSize.Width / 2.0));
                        float ypos = (float)(areaY + (areaHeight / 2.0) - (stringSize.Height / 2.0));
                        e.ChartGraphics.DrawString(message, font, degradeBrush, new PointF(xpos, ypos), sf);
                    }
                }
            }
        }

        #endregion

        #region Event Methods - Chart Control

        private void OnContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // The menu's Print item mirrors the print button, so both follow the rules in
            // UpdateInterface.
            m_printMenuItem.Enabled = m_printButton.Enabled;
        }

        private void OnDropDownCheckList_Changed(object sender, EventArgs e)
        {
            // Turn on graph button if one or more Y series is selected
            UpdateInterface();
        }

        private void OnGraphButton_Click(object sender, EventArgs e)
        {
            Graph();
            UpdateInterface();
        }

        /// <summary>
        /// Shared by the Print and the three Reset Zoom items. The item's Tag string is parsed as a
        /// MenuItemID, and any unknown tag becomes Invalid, which matches no case, so nothing
        /// happens.
        /// </summary>
        private void OnMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;

            if (menuItem == null) return;   // menu item hopefully cast
            if (menuItem.Tag == null) return;   // no missing tag

            // Parse tag enumeration
            MenuItemID tag = (MenuItemID)EnumTool.Parse(typeof(MenuItemID), menuItem.Tag.ToString(), MenuItemID.Invalid);

            // The chart has a single area, created in InitializeComponent, and every axis
            // operation goes to it.
            ChartArea chartArea = m_chart.ChartAreas[0];

            switch (tag)
            {
                case MenuItemID.Print:          PrintChart();                               break;
                case MenuItemID.ResetZoomX:     chartArea.AxisX.View.ZoomReset(0);          break;
                case MenuItemID.ResetZoomY:     chartArea.AxisY.View.ZoomReset(0);          break;
                // Resets both axes, in the same way the two single-axis items do.
                case MenuItemID.ResetZoomAll:
                                                chartArea.AxisX.View.ZoomReset(0);
                                                chartArea.AxisY.View.ZoomReset(0);          break;
            }
        }

        /// <summary>
        /// Runs as the Reset Zoom submenu opens, so each sub-item is enabled only while its axis is
        /// zoomed; All is enabled if either axis is zoomed.
        /// </summary>
        private void OnMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;

            if (menuItem == null) return;   // menu item hopefully cast
            if (menuItem.Tag == null) return;   // no missing tag

            // Parse tag enumeration
            MenuItemID tag = (MenuItemID)EnumTool.Parse(typeof(MenuItemID), menuItem.Tag.ToString(), MenuItemID.Invalid);

            ChartArea chartArea = m_chart.ChartAreas[0];

            switch (tag)
            {
                case MenuItemID.ResetZoom:
                    m_resetZoomXMenuItem.Enabled = chartArea.AxisX.View.IsZoomed;
                    m_resetZoomYMenuItem.Enabled = chartArea.AxisY.View.IsZoomed;
                    m_resetZoomAllMenuItem.Enabled = chartArea.AxisX.View.IsZoomed || chartArea.AxisY.View.IsZoomed;
                    break;
            }
        }

        private void OnPrintButton_Click(object sender, EventArgs e)
        {
            PrintChart();
        }

        /// <summary>
        /// Member names must match the Tag strings set in InitializeComponent, because tags are
        /// parsed by name; Invalid (0) is the fallback for a tag that does not parse.
        /// </summary>
        private enum MenuItemID
        {
            Invalid = 0,
            Print,
            ResetZoom,
            ResetZoomX,
            ResetZoomY,
            ResetZoomAll
        }

        #endregion

        #region Event Methods - Chart Printing

        /// <summary>
        /// Uses m_file.Title for the printed title and the document name, so printing needs a file
        /// to be set.
        /// </summary>
        private void OnPrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // Temporarily show a border and a title for the printed output
            m_chart.BorderLineWidth = 1;
            m_chart.Titles[0].Visible = true;
            m_chart.Titles[0].Text = m_file.Title;
            m_chart.Printing.PrintDocument.DocumentName = m_file.Title;
        }

        /// <summary>
        /// Hides the title and border again so the on-screen chart is not affected by printing.
        /// </summary>
        private void OnPrintDocument_EndPrint(object sender, PrintEventArgs e)
        {
            // Remove the border and title
            m_chart.BorderLineWidth = 0;
            m_chart.Titles[0].Visible = false;
            m_chart.Titles[0].Text = m_file.Title;
        }

        #endregion

        #region Event Methods - Parent Form

        /// <summary>
        /// Hiding the series makes redraws fast while the form is dragged; with no series the flag
        /// stays false and no message is drawn.
        /// </summary>
        private void OnParentForm_ResizeBegin(object sender, EventArgs e)
        {
            // Disable all series in chart area for faster redraw time
            if (m_chart.Series.Count > 0)
            {
                m_parentResizing = true;
                DisableAllSeries();
            }
        }

        /// <summary>
        /// Re-enables every series and clears the flag, so the next repaint draws data instead of
        /// the message.
        /// </summary>
        private void OnParentForm_ResizeEnd(object sender, EventArgs e)
        {
            // Put all series in chart back on
            EnableAllSeries();
            m_parentResizing = false;
        }

        #endregion

        #region Event Methods - User Control

        /// <summary>
        /// Attaches to the parent form, in case the parent was set before Load, then removes the
        /// designer's sample series through InitializeChart.
        /// </summary>
        private void OnUserControl_Load(object sender, EventArgs e)
        {
            OnUserControl_ParentChanged(sender, e);
            InitializeChart();
        }

        /// <summary>
        /// Also called from Load. The early return prevents subscribing twice to the same form;
        /// handlers on the old form are removed before the new form is hooked.
        /// </summary>
        private void OnUserControl_ParentChanged(object sender, EventArgs e)
        {
            if (m_parentForm == ParentForm) return;

            if (m_parentForm != null)
            {
                m_parentForm.ResizeBegin -= OnParentForm_ResizeBegin;
                m_parentForm.ResizeEnd -= OnParentForm_ResizeEnd;
            }

            m_parentForm = ParentForm;

            if (m_parentForm != null)
            {
                m_parentForm.ResizeBegin += OnParentForm_ResizeBegin;
                m_parentForm.ResizeEnd += OnParentForm_ResizeEnd;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clears the data file and plotted data
        /// </summary>
        private void Clear()
        {
            // Clear file
            m_xComboBox.Items.Clear();
            // Clearing the helpers empties both check lists; Changed is not raised, so the call to
            // UpdateInterface below refreshes the controls instead.
            m_yDataDropList.Clear();
            m_yTagsDropList.Clear();
            m_yTagFields.Clear();

            // Clear existing series
            m_chart.Series.Clear();

            // With no series and no X items left, this disables the Y lists, the Graph button and
            // printing.
            UpdateInterface();
        }

        /// <summary>
        /// Disable all series in chart area
        /// </summary>
        private void DisableAllSeries()
        {
            // A disabled series stays in the collection with its points and is skipped only while
            // drawing.
            foreach (Series series in m_chart.Series)
                series.Enabled = false;
        }

        /// <summary>
        /// Enable all series in chart area
        /// </summary>
        private void EnableAllSeries()
        {
            foreach (Series series in m_chart.Series)
                series.Enabled = true;
        }

        /// <summary>
        /// Only DateTime columns get a typed X axis; every other column type is left for the chart
        /// to detect (Auto).
        /// </summary>
        private ChartValueTypes GetChartValueType(MelveNixDbType dataType)
        {
            switch (dataType)
            {
                case MelveNixDbType.DateTime:    return ChartValueTypes.DateTime;
            }

            return ChartValueTypes.Auto;
        }

        /// <summary>
        /// Plot selected data
        /// </summary>
        private void Graph()
        {
            // Get setup
            PrepareChart();

            // Read the correct data
            string xKey = m_xComboBox.SelectedItem.ToString();

            // The reader is closed in the finally block, even if reading a row or adding a point
            // throws.
            MelveNixDataFile.DataReader reader = m_file.CreateReader();

            try
            {
                DataPoint point;
                StringBuilder toolTip = new StringBuilder(100);

                // PrepareChart has just rebuilt the series, so this clear finds them empty unless
                // that changes.
                foreach (Series series in m_chart.Series)
                    series.Points.Clear();

                // Plot the data
                while (reader.Read())
                {
                    // The X value is read once per row and shared by every series, so all series
                    // have the same X positions.
                    object xValue = reader.Fields[xKey].Value;

                    foreach (Series series in m_chart.Series)
                    {
                        // Series names are column names (set in PrepareChart), so one name is used
                        // both as the reader field key and as the column lookup.
                        object yValue = reader.Fields[series.Name].Value;
                        DataColumn column = m_file.Columns[series.Name];
                        string yUnits = UnitsTool.GetAbbreviation(column.Units);

                        // Units get a leading space, so for units "V" a point's tooltip reads
                        // "Time: 12", a new line, then "Volts: 3.2 V".
                        if (yUnits.Length > 0) yUnits = $" {yUnits}";

                        point = new DataPoint();
                        point.SetValueXY(xValue, yValue);
                        // Null values are shown as "---" in the tooltip, but the point itself
                        // still receives the raw value.
                        string xString = (xValue == null) ? "---" : xValue.ToString();
                        string yString = (yValue == null) ? "---" : yValue.ToString();

                        // One builder is reused for every point, so it is emptied first.
                        toolTip.Length = 0;
                        toolTip.AppendFormat("{0}: {1}{2}", xKey, xString, Environment.NewLine);
                        toolTip.AppendFormat("{0}: {1}{2}", series.Name, yString, yUnits);

                        foreach (string tag in m_yTagFields)
                        {
                            object tagValue = reader.Fields[tag].Value;
                            string tagString = (tagValue == null) ? "---" : tagValue.ToString();

                            // Tag values that are empty strings are left out; null tags still
                            // appear, as "---".
                            if (tagString.Length > 0)
                            {
                                if (toolTip.Length > 0) toolTip.AppendLine();
                                toolTip.AppendFormat("{0}: {1}", tag, tagString);
                            }
                        }

                        if (toolTip.Length > 0)
                        {
                            point.LabelToolTip = toolTip.ToString();
                            // Points that carry a tooltip also get a circle marker, which makes
                            // them visible targets for HitTest.
                            point.MarkerStyle = MarkerStyle.Circle;
                        }

                        series.Points.Add(point);
                    }
                }
            }
            finally
            {
                reader.Close();
            }

            // Axis ranges are recalculated from the new points before the redraw.
            m_chart.ResetAutoValues();
            m_chart.Invalidate();
            // OnGraphButton_Click calls UpdateInterface right after this, which applies ShowPrint
            // to the print button again.
            m_printButton.Enabled = true;
        }

        /// <summary>
        /// Initialize chart
        /// </summary>
        private void InitializeChart()
        {
            // Set-up chart
            m_chart.Series.Clear();

            // Scroll bar sizes follow the system metrics, replacing the fixed 16-pixel size set by
            // the designer.
            m_chart.ChartAreas[0].AxisX.ScrollBar.Size = SystemInformation.HorizontalScrollBarHeight;
            m_chart.ChartAreas[0].AxisY.ScrollBar.Size = SystemInformation.VerticalScrollBarWidth;

            UpdateInterface();
        }

        /// <summary>
        /// Initialize controls from the current MelveNixDataFile
        /// </summary>
        private void PopulateControls()
        {
            // The tags list is not cleared here; the DataFile setter has already emptied it
            // through Clear.
            m_xComboBox.Items.Clear();
            m_yDataListBox.Items.Clear();

            // Get control drop-down sizing right based on file
            using (Graphics g = this.CreateGraphics())
            {
                foreach (DataColumn column in m_file.Columns)
                {
                    // Width is the text width plus a scroll bar, plus 10%. For a 60-pixel name,
                    // (60 + 17) * 1.10 = 84.7, cast to 84, which is below the designer width of
                    // 92, so the list stays as it is. The lists only grow, never shrink.
                    SizeF size = g.MeasureString(column.Name, Font);
                    size.Width += SystemInformation.VerticalScrollBarWidth;
                    size.Width *= 1.10f;

                    // Independent numeric columns go to X, and dependent columns go to Y data if
                    // numeric or to tags otherwise; independent non-numeric columns are not
                    // listed.
                    if (column.DataValueType == MelveNixDataFile.DataValueType.Independent)
                    {
                        if (column.IsNumeric)
                            m_xComboBox.Items.Add(column.Name);
                    }
                    else
                    {
                        if (column.IsNumeric)
                        {
                            if (size.Width > m_yDataListBox.Width) m_yDataListBox.Width = (int)size.Width;
                            m_yDataListBox.Items.Add(column.Name);
                        }
                        else
                        {
                            if (size.Width > m_yTagsListBox.Width) m_yTagsListBox.Width = (int)size.Width;
                            m_yTagsListBox.Items.Add(column.Name);
                        }
                    }
                }

                // Selecting the first X column keeps SelectedItem non-null, which Graph and
                // PrepareChart depend on.
                if (m_xComboBox.Items.Count > 0) m_xComboBox.SelectedIndex = 0;
            }

            UpdateInterface();
        }

        /// <summary>
        /// Configure chart for plotting
        /// </summary>
        private void PrepareChart()
        {
            // Needs an X column to be selected; the Y list is enabled only once the combo has
            // items, and PopulateControls then selects the first.
            string xKey = m_xComboBox.SelectedItem.ToString();
            DataColumn xColumn = m_file.Columns[xKey];
            ChartArea chartArea = m_chart.ChartAreas[0];

            // Set-up X-axis
            ChartValueTypes xType = GetChartValueType(xColumn.DataType);

            // Date-time X values get a cursor that steps by seconds and a date-time label format;
            // any other type resets both to their defaults.
            if (xType == ChartValueTypes.DateTime)
            {
                chartArea.CursorX.IntervalType = DateTimeIntervalType.Seconds;
                chartArea.AxisX.LabelStyle.Format = "HH:mm:ss MM/dd/yy";
            }
            else
            {
                chartArea.CursorX.IntervalType = DateTimeIntervalType.Auto;
                chartArea.AxisX.LabelStyle.Format = "";
            }

            chartArea.AxisX.Title = xKey;
            // Zoom is reset on both axes, so a new plot never opens zoomed into the range of the
            // previous one.
            chartArea.AxisX.View.ZoomReset(0);
            chartArea.CursorX.Interval = 1;

            // Set-up Y-axis
            chartArea.AxisY.Title = "";
            chartArea.AxisY.View.ZoomReset(0);
            chartArea.CursorY.Interval = 1;

            // Setup series
            m_chart.Series.Clear();

            // One line series per checked Y column, named after the column; Graph relies on that
            // name to read the field and the units.
            foreach (object item in m_yDataListBox.CheckedItems)
            {
                string key = item.ToString();
                DataColumn column = m_file.Columns[key];

                Series series = new Series(key);
                series.Type = SeriesChartType.Line;
                series.XValueType = xType;
                series.BorderWidth = 2;
                series.BorderStyle = ChartDashStyle.Solid;
                series.ShadowOffset = 1;
                string yUnits = UnitsTool.GetAbbreviation(column.Units);

                // Legend text puts units in brackets, for example "Volts (V)", or shows just the
                // name when there are no units.
                if (yUnits.Length > 0) yUnits = $" ({yUnits})";

                series.LegendText = $"{column.Name}{yUnits}";
                m_chart.Series.Add(series);
            }

            // With a single series the legend is hidden and its text becomes the Y-axis title;
            // with more, the legend names the series and the Y axis stays untitled.
            if (m_chart.Series.Count == 1)
            {
                m_chart.Legends[0].Enabled = false;
                chartArea.AxisY.Title = m_chart.Series[0].LegendText;
            }
            else
            {
                m_chart.Legends[0].Enabled = true;
            }

            // The tag list is rebuilt on every graph, so tags checked after the last graph take
            // effect only on the next one.
            m_yTagFields.Clear();

            foreach(object item in m_yTagsListBox.CheckedItems)
                m_yTagFields.Add(item.ToString());
        }

        /// <summary>
        /// Search for a data point at the given coordinate and display tool tip
        /// </summary>
        /// <param name="e">Coordinate of the point to search for</param>
        private void ShowDataPointToolTip(MouseEventArgs e)
        {
            // The tooltip is offset by the cursor size so it sits clear of the pointer; anything
            // other than a data point shows an empty tip.
            HitTestResult result = m_chart.HitTest(e.X, e.Y);
            Point point = e.Location;
            point.X += Cursor.Size.Width;
            point.Y += Cursor.Size.Height;

            switch (result.ChartElementType)
            {
                case ChartElementType.DataPoint:
                    // The hit series and point index locate the point, and its tooltip text was
                    // set by Graph.
                    DataPoint dataPoint = result.Series.Points[result.PointIndex];
                    m_toolTip.Show(dataPoint.LabelToolTip, m_chart, point);
                    break;

                default:
                    m_toolTip.Show("", m_chart, point);
                    break;
            }
        }

        /// <summary>
        /// Turn on controls where necessary
        /// </summary>
        private void UpdateInterface()
        {
            // The enable cascade is: Y data needs at least one X column; tags and Graph need at
            // least one checked Y column; printing needs a series and ShowPrint.
            m_yDataDropList.Enabled = m_xComboBox.Items.Count > 0;
            m_yTagsDropList.Enabled = m_yDataDropList.SelectedCount > 0;
            m_graphButton.Enabled = m_yDataDropList.SelectedCount > 0;

            bool printEnabled = false;
            if (m_chart.Series.Count > 0) printEnabled = true;
            printEnabled &= m_showPrint;

            m_printButton.Enabled = printEnabled;
            m_printMenuItem.Enabled = printEnabled;
        }

        /// <summary>
        /// The MelveNixDataFile currently displayed in the pane - null if none
        /// </summary>
        public MelveNixDataFile DataFile
        {
            get { return m_file; }

            set
            {
                // Assigning the same file again does nothing. Otherwise the old state is cleared
                // first, and a null or unopened file leaves every selector empty.
                if (m_file == value) return;
                Clear();

                // Continue opening document
                m_file = value;

                if (m_file != null)
                {
                    if (m_file.IsOpen)
                        PopulateControls();
                }
            }
        }

        /// <summary>
        /// Print the current chart
        /// </summary>
        public void PrintChart()
        {
            // Printing raises BeginPrint and EndPrint, so the title and border are added for this
            // job only.
            m_chart.Printing.Print(true);
        }

        /// <summary>
        /// Whether or not to show print option (may be unsuitable for some
        /// applications)
        /// </summary>
        [DefaultValue(Defaults.ShowPrint)]
        public bool ShowPrint
        {
            get { return m_showPrint; }

            set
            {
                // Changes apply at once through UpdateInterface.
                if (m_showPrint == value) return;
                m_showPrint = value;
                UpdateInterface();
            }
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private Dundas.Charting.WinControl.Chart m_chart;
        private System.Windows.Forms.Panel m_panel;
        private System.Windows.Forms.ComboBox m_xComboBox;
        private System.Windows.Forms.CheckBox m_yDataCheckBox;
        private System.Windows.Forms.ToolTip m_toolTip;
        private System.Windows.Forms.CheckedListBox m_yDataListBox;
        private System.Windows.Forms.Label m_xLabel;
        private System.Windows.Forms.Button m_graphButton;
        private System.Windows.Forms.CheckBox m_yTagsCheckBox;
        private System.Windows.Forms.CheckedListBox m_yTagsListBox;
        private System.Windows.Forms.Label m_buttonDividerLabel;
        private System.Windows.Forms.ContextMenuStrip m_contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem m_resetZoomMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_resetZoomXMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_resetZoomYMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_resetZoomAllMenuItem;
        private System.Windows.Forms.Button m_printButton;
        private System.Windows.Forms.ToolStripMenuItem m_printMenuItem;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the context menu and the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Dundas.Charting.WinControl.ChartArea chartArea1 = new Dundas.Charting.WinControl.ChartArea();
            Dundas.Charting.WinControl.Legend legend1 = new Dundas.Charting.WinControl.Legend();
            Dundas.Charting.WinControl.Series series1 = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.Series series2 = new Dundas.Charting.WinControl.Series();
            Dundas.Charting.WinControl.Title title1 = new Dundas.Charting.WinControl.Title();
            this.m_chart = new Dundas.Charting.WinControl.Chart();
            this.m_contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_resetZoomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_resetZoomXMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_resetZoomYMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_resetZoomAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_panel = new System.Windows.Forms.Panel();
            this.m_printButton = new System.Windows.Forms.Button();
            this.m_yTagsCheckBox = new System.Windows.Forms.CheckBox();
            this.m_graphButton = new System.Windows.Forms.Button();
            this.m_xLabel = new System.Windows.Forms.Label();
            this.m_yDataCheckBox = new System.Windows.Forms.CheckBox();
            this.m_xComboBox = new System.Windows.Forms.ComboBox();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_yDataListBox = new System.Windows.Forms.CheckedListBox();
            this.m_yTagsListBox = new System.Windows.Forms.CheckedListBox();
            this.m_buttonDividerLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_chart)).BeginInit();
            this.m_contextMenuStrip.SuspendLayout();
            this.m_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_chart
            // 
            this.m_chart.BackGradientEndColor = System.Drawing.SystemColors.Window;
            this.m_chart.BackGradientType = Dundas.Charting.WinControl.GradientType.TopBottom;
            this.m_chart.BorderLineColor = System.Drawing.Color.Black;
            this.m_chart.BorderLineStyle = Dundas.Charting.WinControl.ChartDashStyle.Solid;
            this.m_chart.BorderLineWidth = 0;
            chartArea1.AxisX.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            chartArea1.AxisX.LabelsAutoFitStyle = Dundas.Charting.WinControl.LabelsAutoFitStyle.OffsetLabels | Dundas.Charting.WinControl.LabelsAutoFitStyle.LabelsAngleStep30 | Dundas.Charting.WinControl.LabelsAutoFitStyle.WordWrap;
            chartArea1.AxisX.Margin = false;
            chartArea1.AxisX.MinorGrid.Disabled = false;
            chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisX.MinorGrid.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.Dot;
            chartArea1.AxisX.ScrollBar.BackColor = System.Drawing.SystemColors.ScrollBar;
            chartArea1.AxisX.ScrollBar.ButtonColor = System.Drawing.SystemColors.ButtonFace;
            chartArea1.AxisX.ScrollBar.Size = 16;
            chartArea1.AxisX.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            chartArea1.AxisX2.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            chartArea1.AxisX2.LabelStyle.Enabled = false;
            chartArea1.AxisX2.MajorGrid.Enabled = false;
            chartArea1.AxisX2.MajorTickMark.Enabled = false;
            chartArea1.AxisY.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            chartArea1.AxisY.LabelsAutoFitStyle = Dundas.Charting.WinControl.LabelsAutoFitStyle.OffsetLabels | Dundas.Charting.WinControl.LabelsAutoFitStyle.LabelsAngleStep30 | Dundas.Charting.WinControl.LabelsAutoFitStyle.WordWrap;
            chartArea1.AxisY.MinorGrid.Disabled = false;
            chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.LightGray;
            chartArea1.AxisY.MinorGrid.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.Dot;
            chartArea1.AxisY.ScrollBar.BackColor = System.Drawing.SystemColors.ScrollBar;
            chartArea1.AxisY.ScrollBar.ButtonColor = System.Drawing.SystemColors.ButtonFace;
            chartArea1.AxisY.ScrollBar.Size = 16;
            chartArea1.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            chartArea1.AxisY2.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
            chartArea1.AxisY2.LabelsAutoFit = false;
            chartArea1.AxisY2.LabelStyle.Enabled = false;
            chartArea1.AxisY2.MajorGrid.Enabled = false;
            chartArea1.AxisY2.MajorTickMark.Enabled = false;
            chartArea1.BackColor = System.Drawing.Color.PaleGoldenrod;
            chartArea1.BackGradientEndColor = System.Drawing.Color.Beige;
            chartArea1.BackGradientType = Dundas.Charting.WinControl.GradientType.DiagonalLeft;
            chartArea1.CursorX.LineColor = System.Drawing.Color.Blue;
            chartArea1.CursorX.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.Dash;
            chartArea1.CursorX.SelectionColor = System.Drawing.Color.FromArgb(75, 0, 0, 255);
            chartArea1.CursorX.UserEnabled = true;
            chartArea1.CursorX.UserSelection = true;
            chartArea1.CursorY.LineColor = System.Drawing.Color.Blue;
            chartArea1.CursorY.LineStyle = Dundas.Charting.WinControl.ChartDashStyle.Dash;
            chartArea1.CursorY.SelectionColor = System.Drawing.Color.FromArgb(75, 0, 0, 255);
            chartArea1.CursorY.UserEnabled = true;
            chartArea1.CursorY.UserSelection = true;
            chartArea1.EquallySizedAxesFont = true;
            chartArea1.Name = "Default";
            chartArea1.ShadowOffset = 5;
            this.m_chart.ChartAreas.Add(chartArea1);
            this.m_chart.ContextMenuStrip = this.m_contextMenuStrip;
            this.m_chart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_chart.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.AutoFitText = false;
            legend1.BackColor = System.Drawing.Color.WhiteSmoke;
            legend1.BackGradientType = Dundas.Charting.WinControl.GradientType.DiagonalLeft;
            legend1.BorderColor = System.Drawing.Color.Black;
            legend1.Name = "Default";
            legend1.ShadowOffset = 5;
            this.m_chart.Legends.Add(legend1);
            this.m_chart.Location = new System.Drawing.Point(0, 42);
            this.m_chart.Name = "m_chart";
            this.m_chart.Palette = Dundas.Charting.WinControl.ChartColorPalette.Dundas;
            this.m_chart.PaletteCustomColors = new System.Drawing.Color[] {
                System.Drawing.Color.Firebrick,
                System.Drawing.Color.RoyalBlue,
                System.Drawing.Color.ForestGreen,
                System.Drawing.Color.OrangeRed,
                System.Drawing.Color.MediumVioletRed,
                System.Drawing.Color.Gray,
                System.Drawing.Color.Sienna,
                System.Drawing.Color.SteelBlue};
            series1.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            series1.BorderWidth = 2;
            series1.ChartType = "Line";
            series1.Name = "Series1";
            series1.ShadowOffset = 1;
            series2.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
            series2.BorderWidth = 2;
            series2.ChartType = "Line";
            series2.Name = "Series2";
            series2.ShadowOffset = 1;
            this.m_chart.Series.Add(series1);
            this.m_chart.Series.Add(series2);
            this.m_chart.Size = new System.Drawing.Size(600, 358);
            this.m_chart.TabIndex = 1;
            title1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            title1.Name = "Title1";
            title1.Text = "Chart Title";
            title1.Visible = false;
            this.m_chart.Titles.Add(title1);
            this.m_chart.PostPaint += this.OnChart_PostPaint;
            this.m_chart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnChart_MouseMove);
            this.m_chart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnChart_MouseDown);
            this.m_chart.MouseLeave += new System.EventHandler(this.OnChart_MouseLeave);
            this.m_chart.PrePaint += this.OnChart_PrePaint;
            // 
            // m_contextMenuStrip
            // 
            this.m_contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.m_resetZoomMenuItem,
                this.m_printMenuItem});
            this.m_contextMenuStrip.Name = "m_contextMenuStrip";
            this.m_contextMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.m_contextMenuStrip.Size = new System.Drawing.Size(143, 48);
            this.m_contextMenuStrip.Tag = "";
            this.m_contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenu_Opening);
            // 
            // m_resetZoomMenuItem
            // 
            this.m_resetZoomMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.m_resetZoomXMenuItem,
                this.m_resetZoomYMenuItem,
                this.m_resetZoomAllMenuItem});
            this.m_resetZoomMenuItem.Image = Properties.Resources.zoom;
            this.m_resetZoomMenuItem.Name = "m_resetZoomMenuItem";
            this.m_resetZoomMenuItem.Size = new System.Drawing.Size(142, 22);
            this.m_resetZoomMenuItem.Tag = "ResetZoom";
            this.m_resetZoomMenuItem.Text = "Reset Zoom";
            this.m_resetZoomMenuItem.DropDownOpening += new System.EventHandler(this.OnMenuItem_DropDownOpening);
            // 
            // m_resetZoomXMenuItem
            // 
            this.m_resetZoomXMenuItem.Name = "m_resetZoomXMenuItem";
            this.m_resetZoomXMenuItem.Size = new System.Drawing.Size(114, 22);
            this.m_resetZoomXMenuItem.Tag = "ResetZoomX";
            this.m_resetZoomXMenuItem.Text = "X-axis";
            this.m_resetZoomXMenuItem.Click += new System.EventHandler(this.OnMenuItem_Click);
            // 
            // m_resetZoomYMenuItem
            // 
            this.m_resetZoomYMenuItem.Name = "m_resetZoomYMenuItem";
            this.m_resetZoomYMenuItem.Size = new System.Drawing.Size(114, 22);
            this.m_resetZoomYMenuItem.Tag = "ResetZoomY";
            this.m_resetZoomYMenuItem.Text = "Y-axis";
            this.m_resetZoomYMenuItem.Click += new System.EventHandler(this.OnMenuItem_Click);
            // 
            // m_resetZoomAllMenuItem
            // 
            this.m_resetZoomAllMenuItem.Name = "m_resetZoomAllMenuItem";
            this.m_resetZoomAllMenuItem.Size = new System.Drawing.Size(114, 22);
            this.m_resetZoomAllMenuItem.Tag = "ResetZoomAll";
            this.m_resetZoomAllMenuItem.Text = "All";
            this.m_resetZoomAllMenuItem.Click += new System.EventHandler(this.OnMenuItem_Click);
            // 
            // m_printMenuItem
            // 
            this.m_printMenuItem.Image = Properties.Resources.print;
            this.m_printMenuItem.Name = "m_printMenuItem";
            this.m_printMenuItem.Size = new System.Drawing.Size(142, 22);
            this.m_printMenuItem.Tag = "Print";
            this.m_printMenuItem.Text = "Print";
            this.m_printMenuItem.Click += new System.EventHandler(this.OnMenuItem_Click);
            // 
            // m_panel
            // 
            this.m_panel.Controls.Add(this.m_printButton);
            this.m_panel.Controls.Add(this.m_yTagsCheckBox);
            this.m_panel.Controls.Add(this.m_graphButton);
            this.m_panel.Controls.Add(this.m_xLabel);
            this.m_panel.Controls.Add(this.m_yDataCheckBox);
            this.m_panel.Controls.Add(this.m_xComboBox);
            this.m_panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_panel.Location = new System.Drawing.Point(0, 0);
            this.m_panel.Name = "m_panel";
            this.m_panel.Size = new System.Drawing.Size(600, 40);
            this.m_panel.TabIndex = 0;
            // 
            // m_printButton
            // 
            this.m_printButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_printButton.Image = Properties.Resources.print;
            this.m_printButton.Location = new System.Drawing.Point(520, 8);
            this.m_printButton.Name = "m_printButton";
            this.m_printButton.Size = new System.Drawing.Size(75, 25);
            this.m_printButton.TabIndex = 5;
            this.m_printButton.Text = "Print";
            this.m_printButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.m_printButton.UseVisualStyleBackColor = true;
            this.m_printButton.Click += new System.EventHandler(this.OnPrintButton_Click);
            // 
            // m_yTagsCheckBox
            // 
            this.m_yTagsCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.m_yTagsCheckBox.AutoEllipsis = true;
            this.m_yTagsCheckBox.Image = Properties.Resources.select_tags;
            this.m_yTagsCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_yTagsCheckBox.Location = new System.Drawing.Point(324, 8);
            this.m_yTagsCheckBox.Name = "m_yTagsCheckBox";
            this.m_yTagsCheckBox.Size = new System.Drawing.Size(104, 25);
            this.m_yTagsCheckBox.TabIndex = 3;
            this.m_yTagsCheckBox.Text = "Y-axis Tags";
            this.m_yTagsCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_yTagsCheckBox.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.m_yTagsCheckBox.UseVisualStyleBackColor = true;
            // 
            // m_graphButton
            // 
            this.m_graphButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_graphButton.Image = Properties.Resources.graph;
            this.m_graphButton.Location = new System.Drawing.Point(440, 8);
            this.m_graphButton.Name = "m_graphButton";
            this.m_graphButton.Size = new System.Drawing.Size(75, 25);
            this.m_graphButton.TabIndex = 4;
            this.m_graphButton.Text = "Graph";
            this.m_graphButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.m_graphButton.UseVisualStyleBackColor = true;
            this.m_graphButton.Click += new System.EventHandler(this.OnGraphButton_Click);
            // 
            // m_xLabel
            // 
            this.m_xLabel.AutoSize = true;
            this.m_xLabel.Location = new System.Drawing.Point(12, 14);
            this.m_xLabel.Name = "m_xLabel";
            this.m_xLabel.Size = new System.Drawing.Size(64, 13);
            this.m_xLabel.TabIndex = 0;
            this.m_xLabel.Text = "X-axis Data:";
            // 
            // m_yDataCheckBox
            // 
            this.m_yDataCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.m_yDataCheckBox.AutoEllipsis = true;
            this.m_yDataCheckBox.Image = Properties.Resources.select_data;
            this.m_yDataCheckBox.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_yDataCheckBox.Location = new System.Drawing.Point(208, 8);
            this.m_yDataCheckBox.Name = "m_yDataCheckBox";
            this.m_yDataCheckBox.Size = new System.Drawing.Size(112, 25);
            this.m_yDataCheckBox.TabIndex = 2;
            this.m_yDataCheckBox.Text = "Y-axis Data";
            this.m_yDataCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_yDataCheckBox.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.m_yDataCheckBox.UseVisualStyleBackColor = true;
            // 
            // m_xComboBox
            // 
            this.m_xComboBox.FormattingEnabled = true;
            this.m_xComboBox.Location = new System.Drawing.Point(80, 10);
            this.m_xComboBox.Name = "m_xComboBox";
            this.m_xComboBox.Size = new System.Drawing.Size(121, 21);
            this.m_xComboBox.TabIndex = 1;
            // 
            // m_yDataListBox
            // 
            this.m_yDataListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_yDataListBox.CheckOnClick = true;
            this.m_yDataListBox.FormattingEnabled = true;
            this.m_yDataListBox.IntegralHeight = false;
            this.m_yDataListBox.Location = new System.Drawing.Point(492, 104);
            this.m_yDataListBox.Name = "m_yDataListBox";
            this.m_yDataListBox.Size = new System.Drawing.Size(92, 124);
            this.m_yDataListBox.Sorted = true;
            this.m_yDataListBox.TabIndex = 2;
            // 
            // m_yTagsListBox
            // 
            this.m_yTagsListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_yTagsListBox.CheckOnClick = true;
            this.m_yTagsListBox.FormattingEnabled = true;
            this.m_yTagsListBox.IntegralHeight = false;
            this.m_yTagsListBox.Location = new System.Drawing.Point(492, 244);
            this.m_yTagsListBox.Name = "m_yTagsListBox";
            this.m_yTagsListBox.Size = new System.Drawing.Size(92, 124);
            this.m_yTagsListBox.Sorted = true;
            this.m_yTagsListBox.TabIndex = 3;
            // 
            // m_buttonDividerLabel
            // 
            this.m_buttonDividerLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_buttonDividerLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_buttonDividerLabel.Location = new System.Drawing.Point(0, 40);
            this.m_buttonDividerLabel.Name = "m_buttonDividerLabel";
            this.m_buttonDividerLabel.Size = new System.Drawing.Size(600, 2);
            this.m_buttonDividerLabel.TabIndex = 4;
            // 
            // MelveNixDataFileChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_yTagsListBox);
            this.Controls.Add(this.m_yDataListBox);
            this.Controls.Add(this.m_chart);
            this.Controls.Add(this.m_buttonDividerLabel);
            this.Controls.Add(this.m_panel);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "MelveNixDataFileChart";
            this.Size = new System.Drawing.Size(600, 400);
            this.Load += new System.EventHandler(this.OnUserControl_Load);
            this.ParentChanged += new System.EventHandler(this.OnUserControl_ParentChanged);
            ((System.ComponentModel.ISupportInitialize)(this.m_chart)).EndInit();
            this.m_contextMenuStrip.ResumeLayout(false);
            this.m_panel.ResumeLayout(false);
            this.m_panel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Helper Classes

        /// <summary>
        /// Dropdown checklist.
        /// Manages a checkbox/listbox combination, updating and adjusting to
        /// different situations.
        /// </summary>
        private class DropDownCheckList
        {
            #region Member Variables

            /// <summary>
            /// The toggle that shows or hides the list; its Checked state is the list's open state.
            /// </summary>
            private CheckBox m_checkbox;
            private CheckedListBox m_listbox;
            /// <summary>
            /// Checked count taken when the list was shown; the count on hiding is compared with it
            /// to decide whether to raise Changed.
            /// </summary>
            private int m_oldSelectedCount;
   
            #endregion

            #region Member Events

            /// <summary>
            /// Raised only when the list is hidden with a checked count different from the one it
            /// had when shown.
            /// </summary>
            public event EventHandler Changed;

            #endregion

            #region Member Properties

            /// <summary>
            /// Upper limit on checked items, used by OnListBox_ItemCheck; the default int.MaxValue
            /// sets no practical limit.
            /// </summary>
            private int m_maxSelected = int.MaxValue;
            
            #endregion

            #region Construction

            public DropDownCheckList(CheckBox checkbox, CheckedListBox listbox)
            {
                // Both controls are required; either one null throws before any state is set.
                if (listbox == null || checkbox == null) throw new ArgumentNullException();

                m_checkbox = checkbox;
                m_listbox = listbox;

                // Set initial control states
                m_checkbox.Checked = false;
                // The list starts hidden and unchecked, so the first click on the checkbox opens
                // it.
                m_listbox.Visible = false;

                m_listbox.CheckOnClick = true;

                // Pick up events
                m_checkbox.CheckedChanged += OnCheckBox_CheckedChanged;
                m_listbox.ItemCheck += OnListBox_ItemCheck;
                m_listbox.Leave += OnListBox_Leave;
                m_listbox.MouseDown += OnListBox_MouseDown;
                m_listbox.MouseCaptureChanged += OnListBox_MouseCaptureChanged;
                m_listbox.VisibleChanged += OnListBox_VisibleChanged;
            }

            #endregion

            #region Event Methods - CheckBox

            /// <summary>
            /// The list is placed just below the checkbox in the checkbox's coordinates; this lines
            /// up because the panel holding the checkboxes is docked at the control's origin.
            /// </summary>
            private void OnCheckBox_CheckedChanged(object sender, EventArgs e)
            {
                if (m_checkbox.Checked)
                {
                    // Unroll the list and focus
                    m_listbox.Left = m_checkbox.Left;
                    m_listbox.Top = m_checkbox.Top + m_checkbox.Height;
                    m_listbox.Visible = true;
                    m_listbox.BringToFront();
                    m_listbox.Focus();
                    // Capturing the mouse lets the list see clicks outside itself, which close it.
                    m_listbox.Capture = true;
                }
                else
                {
                    m_listbox.Visible = false;
                }
            }

            #endregion

            #region Event Methods - ListBox

            /// <summary>
            /// ItemCheck fires before the state changes, so SelectedCount does not yet include this
            /// item. With a limit of 2 and 2 checked, a third check is turned into Unchecked;
            /// unchecking is always allowed.
            /// </summary>
            private void OnListBox_ItemCheck(object sender, ItemCheckEventArgs e)
            {
                // Check limits
                if (SelectedCount < m_maxSelected)
                    return;

                // Prevent checking other items if there are no spare selects
                e.NewValue = CheckState.Unchecked;
            }

            /// <summary>
            /// Keeps the capture while the list is open, so losing capture for another reason does
            /// not stop outside clicks from closing it.
            /// </summary>
            private void OnListBox_MouseCaptureChanged(object sender, EventArgs e)
            {
                m_listbox.Capture = m_checkbox.Checked;
            }

            /// <summary>
            /// Mouse coordinates are relative to the list. A click inside keeps the capture; a
            /// click outside while captured closes the list by clearing the checkbox.
            /// </summary>
            private void OnListBox_MouseDown(object sender, MouseEventArgs e)
            {
                if (m_listbox.ClientRectangle.Contains(e.Location))
                {
                    m_listbox.Capture = true;
                }
                else if (m_listbox.Capture)
                {
                    m_checkbox.Checked = false;
                    m_listbox.Capture = false;
                }
            }

            /// <summary>
            /// When focus moves away while the list is open, the list closes the same way as for an
            /// outside click.
            /// </summary>
            private void OnListBox_Leave(object sender, EventArgs e)
            {
                if (m_listbox.Capture)
                {
                    m_checkbox.Checked = false;
                    m_listbox.Capture = false;
                }
            }

            /// <summary>
            /// Showing takes a snapshot of the count; hiding compares against it, so opening and
            /// closing with no change in count raises nothing.
            /// </summary>
            private void OnListBox_VisibleChanged(object sender, EventArgs e)
            {
                if (m_listbox.Visible)
                {
                    m_oldSelectedCount = SelectedCount;
                }
                else
                {
                    // "Changed" event signals a possible change in u/i state -
                    // not necessarily a change in check list
                    if (SelectedCount != m_oldSelectedCount)
                        OnChanged(e);
                }
            }

            protected virtual void OnChanged(EventArgs e)
            {
                if (Changed != null) Changed(this, e);
            }

            #endregion

            #region Methods

            /// <summary>
            /// Removes the items only; Changed is not raised and the checkbox state is left as it
            /// is.
            /// </summary>
            public void Clear()
            {
                m_listbox.Items.Clear();
            }

            #endregion

            #region Member Properties

            public int SelectedCount
            {
                get
                {
                    return m_listbox.CheckedItems.Count;
                }
            }

            public bool Enabled
            {
                get
                {
                return m_checkbox.Enabled;
                }

                // Disabling also hides an open list, which can raise Changed if its count changed
                // while it was open.
                set
                {
                    m_checkbox.Enabled = value;
                    if (!value) m_listbox.Visible = false;
                }
            }

            /// <summary>
            /// Only OnListBox_ItemCheck reads this limit; lowering it below the current count does
            /// not uncheck any items.
            /// </summary>
            public int MaxSelected
            {
                get
                {
                    return m_maxSelected;
                }

                set
                {
                    m_maxSelected = value;
                }
            }

            #endregion
        }

        #endregion

        #region Defaults

        /// <summary>
        /// ShowPrint is a constant so it can serve both as the DefaultValue attribute argument and
        /// as the field initializer.
        /// </summary>
        private static class Defaults
        {
            public const bool ShowPrint = true;
        }

        #endregion
    }
}
