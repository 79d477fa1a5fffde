/*
 * A print preview form that puts a PrintPreviewControl under a toolstrip with print, page setup,
 * layout, zoom and paging controls. Assigning Document hooks the document's print events, so each
 * render of the document recounts its pages into m_pageCount. That count is shown as the total and
 * sets which navigation buttons are enabled. The view and scale combo boxes are filled from
 * private enums: their Description attributes give the display text, and their numeric values
 * encode the grid layout or the zoom percent. The preview is rebuilt when the form is shown and
 * after an accepted page setup, and each rebuild is followed by an interface update.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
 
namespace LORRIRIA.Controls
{
  public class LORRIRIAPrintPreviewDialog : Form
  {
    #region Private Classes: EnumComboBoxItem

    /// <summary>
    /// Wraps an enum value so the combo box shows its description text from
    /// EnumTool.GetDescription, while the handlers read back the raw value.
    /// </summary>
    private class EnumComboBoxItem
    {
      private Enum m_value;

      public EnumComboBoxItem(Enum value)
      {
        m_value = value;
      }

      public override string ToString()
      {
        return EnumTool.GetDescription(m_value);
      }

      public Enum Value
      {
        get { return m_value; }
      }
    }

    #endregion

    #region Private Enums: ScaleComboBoxItem

    /// <summary>
    /// Each value is a zoom percentage that the scale handler divides by 100, so Scale125 gives a
    /// Zoom of 1.25.
    /// </summary>
    private enum ScaleComboBoxItem
    {
      [Description("25%")]
      Scale25 = 25,
      [Description("50%")]
      Scale50 = 50,
      [Description("75%")]
      Scale75 = 75,
      [Description("100%")]
      Scale100 = 100,
      [Description("125%")]
      Scale125 = 125,
      [Description("150%")]
      Scale150 = 150,
      [Description("175%")]
      Scale175 = 175,
      [Description("200%")]
      Scale200 = 200
    }

    #endregion

    #region Private Enums: ViewComboBoxItem

    /// <summary>
    /// Each value packs the row count into bits 8 to 15 and the column count into bits 0 to 7. For
    /// example, View6Pages = 2&lt;&lt;8|3 = 515, which the view handler splits into 2 rows and 3
    /// columns.
    /// </summary>
    private enum ViewComboBoxItem
    {
      [Description("1 Page")]
      View1Page = 1 << 8 | 1,
      [Description("2 Pages")]
      View2Pages = 1 << 8 | 2,
      [Description("3 Pages")]
      View3Pages = 1 << 8 | 3,
      [Description("4 Pages")]
      View4Pages = 2 << 8 | 2,
      [Description("6 Pages")]
      View6Pages = 2 << 8 | 3,
    }

    #endregion

    /// <summary>
    /// Number of pages counted in the last render of the document. It is reset at BeginPrint and
    /// incremented on each PrintPage, and it bounds page navigation.
    /// </summary>
    private int                m_pageCount;

    private PrintDocument      m_document;
    private IContainer         components;
    private PrintPreviewControl m_printPreviewControl;
    private PrintDialog        m_printDialog;
    private PageSetupDialog    m_pageSetupDialog;
    private Label              label3;
    private ToolStrip          m_toolStrip;
    private ToolStripButton    m_printButton;
    private ToolStripButton    m_pageSetupButton;
    private ToolStripSeparator m_separator1;
    private ToolStripComboBox  m_viewComboBox;
    private ToolStripComboBox  m_scaleComboBox;
    private ToolStripLabel     m_viewLabel;
    private ToolStripLabel     m_scaleLabel;
    private ToolStripSeparator m_separator2;
    private ToolStripButton    m_closeButton;
    private ToolStripLabel     m_pageLabel;
    private ToolStripButton    m_firstPageButton;
    private ToolStripButton    m_previousPageButton;
    private ToolStripTextBox   m_pageTextBox;
    private ToolStripButton    m_nextPageButton;
    private ToolStripButton    m_lastPageButton;
    private ToolStripLabel     m_ofLabel;
    private ToolStripLabel     m_pagesLabel;

    /// <summary>
    /// Selecting the defaults raises SelectedIndexChanged, so the handlers set the preview's
    /// initial rows, columns and zoom.
    /// </summary>
    public LORRIRIAPrintPreviewDialog()
    {
      InitializeComponent();

      PopulateEnumComboBox(m_viewComboBox,  typeof(ViewComboBoxItem),  ViewComboBoxItem.View1Page);
      PopulateEnumComboBox(m_scaleComboBox, typeof(ScaleComboBoxItem), ScaleComboBoxItem.Scale100);
    }

    #region Event Methods: PrintDocument

    private void OnPrintDocument_BeginPrint(Object sender, PrintEventArgs e)
    {
      m_pageCount = 0;
    }

    private void OnPrintDocument_EndPrint(Object sender, PrintEventArgs e)
    {
      UpdateInterface();
    }

    /// <summary>
    /// Runs once per rendered page, so after EndPrint m_pageCount holds the page total.
    /// </summary>
    private void OnPrintDocument_PrintPage(Object sender, PrintPageEventArgs e)
    {
      m_pageCount++;
    }

    #endregion

    private void OnCloseButton_Click(Object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// UpdatePreview re-renders the document, so the page count is current before UpdateInterface
    /// reads it.
    /// </summary>
    private void OnForm_Shown(Object sender, EventArgs e)
    {
      Refresh();

      UpdatePreview();
      UpdateInterface();
    }

    /// <summary>
    /// The Tag codes are "1" for next, "-1" for previous, "-100" for first and "100" for last, and
    /// any other value keeps the current page. StartPage is 0-based, so StartPage+2 is the next
    /// 1-based page and StartPage itself is the previous one. For example, StartPage 3 (page 4)
    /// gives 5 for next and 3 for previous.
    /// </summary>
    private void OnPageButton_Click(Object sender, EventArgs e)
    {
      ToolStripButton button = sender as ToolStripButton;
      if (button == null) return;

      Int32 nNextPage = StringConvert.ToInt(button.Tag as String, 0);

      switch (nNextPage)
      {
        case  1: nNextPage = m_printPreviewControl.StartPage + 2; break;
        case -1: nNextPage = m_printPreviewControl.StartPage;     break;
        case -100: nNextPage =  1; break;
        case  100: nNextPage = m_pageCount; break;
        default: nNextPage = m_printPreviewControl.StartPage + 1; break;
      }

      // Keeps the target within 1 to m_pageCount before converting it back to the control's
      // 0-based StartPage.
      if (nNextPage < 1)           nNextPage = 1;
      if (nNextPage > m_pageCount) nNextPage = m_pageCount;

      m_printPreviewControl.StartPage = (nNextPage - 1);
      UpdateInterface();
    }
  
    private void OnPageSetupButton_Click(Object sender, EventArgs e)
    {
      if (m_document == null) return;

      // On OK the preview is rebuilt, so changed page settings are redrawn and the pages
      // recounted.
      m_pageSetupDialog.Document = m_document;
      if (m_pageSetupDialog.ShowDialog(this) == DialogResult.OK)
      {
        UpdatePreview();
        UpdateInterface();
      }
    }

    private void OnPrintButton_Click(Object sender, EventArgs e)
    {
      if (m_document == null) return;

      m_printDialog.Document = m_document;
      if (m_printDialog.ShowDialog(this) == DialogResult.OK)
      {
        // Printing raises the same BeginPrint, PrintPage and EndPrint events, so m_pageCount is
        // recounted from the real print run as well.
        m_document.Print();
      }
    }

    private void OnScaleComboBox_SelectedIndexChanged(Object sender, EventArgs e)
    {
      EnumComboBoxItem item = m_scaleComboBox.SelectedItem as EnumComboBoxItem;
      if (item == null) return;

      // For example, Scale75 gives 75 / 100.0 = 0.75.
      Double factor = Convert.ToUInt16(item.Value) / 100.0;
      if (factor < 0) factor = 0;
      m_printPreviewControl.Zoom = factor;
      UpdateInterface();
    }

    private void OnViewComboBox_SelectedIndexChanged(Object sender, EventArgs e)
    {
      EnumComboBoxItem item = m_viewComboBox.SelectedItem as EnumComboBoxItem;
      if (item == null) return;

      // For example, View4Pages = 514 gives 514 >> 8 = 2 rows and 514 & 0xFF = 2 columns.
      Int32 n = Convert.ToUInt16(item.Value);
      
      m_printPreviewControl.Rows    = (n >> 8) & 0xFF;
      m_printPreviewControl.Columns = (n >> 0) & 0xFF;
      UpdateInterface();
    }

    /// <summary>
    /// Adds one item per enum value in the order EnumTool.GetValues returns them. It then selects
    /// the item equal to selectedValue, or the first item if none matches. The selection is made
    /// after EndUpdate and raises the box's SelectedIndexChanged.
    /// </summary>
    private void PopulateEnumComboBox(ToolStripComboBox cbx, Type enumType, Enum selectedValue)
    {
      cbx.BeginUpdate();
      cbx.Items.Clear();

      Int32 selIndex = 0;

      Array values = EnumTool.GetValues(enumType);
      for (Int32 i = 0; i < values.Length ; i++)
      {
        Enum val = (Enum)values.GetValue(i);
        Int32 n  = cbx.Items.Add(new EnumComboBoxItem(val));
       
        if (val.Equals(selectedValue)) 
        {
          selIndex = n;
        }
      }

      cbx.EndUpdate();
      if (cbx.Items.Count > 0)
      {
        cbx.SelectedIndex = selIndex;
      }
    }

    private void SetDocument(PrintDocument document) 
    {
      // Assigning the same document returns early so its handlers are not subscribed twice. A
      // replaced document is unhooked so it no longer changes this form's count; removing with new
      // delegate instances works because delegates compare by target and method.
      if (m_document == document) return;

      if (m_document != null)
      {
        m_document.BeginPrint -= new PrintEventHandler(OnPrintDocument_BeginPrint);
        m_document.EndPrint   -= new PrintEventHandler(OnPrintDocument_EndPrint);
        m_document.PrintPage  -= new PrintPageEventHandler(OnPrintDocument_PrintPage);
      }

      m_document = document;

      if (m_document != null)
      {
        m_document.BeginPrint += new PrintEventHandler(OnPrintDocument_BeginPrint);
        m_document.EndPrint   += new PrintEventHandler(OnPrintDocument_EndPrint);
        m_document.PrintPage  += new PrintPageEventHandler(OnPrintDocument_PrintPage);
      }

      m_printPreviewControl.Document = m_document;
      UpdateInterface();
    }

    /// <summary>
    /// Buttons are first enabled by whether a document is set. With a document, first and previous
    /// are then disabled on page 1, and next and last on the last counted page. The page text is
    /// the control's 0-based StartPage plus one.
    /// </summary>
    private void UpdateInterface()
    {
      Boolean bValid = (m_document != null);

      m_printButton.Enabled    = bValid;
      m_pageSetupButton.Enabled = bValid;
      m_viewComboBox.Enabled   = bValid;
      m_scaleComboBox.Enabled  = bValid;

      m_firstPageButton.Enabled    = bValid;
      m_previousPageButton.Enabled = bValid;
      m_nextPageButton.Enabled     = bValid;
      m_lastPageButton.Enabled     = bValid;

      if (bValid)
      {
        Int32 nPage = m_printPreviewControl.StartPage;
        nPage++;

        m_pageTextBox.Text  = nPage.ToString();
        m_pagesLabel.Text   = m_pageCount.ToString();

        m_firstPageButton.Enabled    = (nPage != 1);
        m_previousPageButton.Enabled = (nPage != 1);
        m_nextPageButton.Enabled     = (nPage != m_pageCount);
        m_lastPageButton.Enabled     = (nPage != m_pageCount);
      }
    }
    
    /// <summary>
    /// InvalidatePreview drops the cached page images, and Refresh forces a repaint that renders
    /// the document again and fires its print events.
    /// </summary>
    private void UpdatePreview()
    {
      m_printPreviewControl.InvalidatePreview();
      m_printPreviewControl.Refresh();
    }

    /// <summary>
    /// Setting goes through SetDocument, which rewires the print event handlers and passes the
    /// document to the preview control.
    /// </summary>
    public PrintDocument Document
    {
      get    { return m_document; }
      set    { SetDocument(value); }
    }

    public PrintDialog PrintDialog
    {
      get { return m_printDialog; }
    }

    public PageSetupDialog PageSetupDialog
    {
      get { return m_pageSetupDialog; }
    }
    
    protected override void Dispose(Boolean disposing)
    {
      if (disposing && components != null) 
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// The Tags set here on the four page buttons are the codes OnPageButton_Click switches on, and
    /// all four buttons share that handler.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LORRIRIAPrintPreviewDialog));
      this.m_printPreviewControl = new System.Windows.Forms.PrintPreviewControl();
      this.m_printDialog = new System.Windows.Forms.PrintDialog();
      this.m_pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
      this.label3 = new System.Windows.Forms.Label();
      this.m_toolStrip = new System.Windows.Forms.ToolStrip();
      this.m_printButton = new System.Windows.Forms.ToolStripButton();
      this.m_pageSetupButton = new System.Windows.Forms.ToolStripButton();
      this.m_separator1 = new System.Windows.Forms.ToolStripSeparator();
      this.m_viewLabel = new System.Windows.Forms.ToolStripLabel();
      this.m_viewComboBox = new System.Windows.Forms.ToolStripComboBox();
      this.m_scaleLabel = new System.Windows.Forms.ToolStripLabel();
      this.m_scaleComboBox = new System.Windows.Forms.ToolStripComboBox();
      this.m_separator2 = new System.Windows.Forms.ToolStripSeparator();
      this.m_closeButton = new System.Windows.Forms.ToolStripButton();
      this.m_pageLabel = new System.Windows.Forms.ToolStripLabel();
      this.m_firstPageButton = new System.Windows.Forms.ToolStripButton();
      this.m_previousPageButton = new System.Windows.Forms.ToolStripButton();
      this.m_pageTextBox = new System.Windows.Forms.ToolStripTextBox();
      this.m_ofLabel = new System.Windows.Forms.ToolStripLabel();
      this.m_pagesLabel = new System.Windows.Forms.ToolStripLabel();
      this.m_nextPageButton = new System.Windows.Forms.ToolStripButton();
      this.m_lastPageButton = new System.Windows.Forms.ToolStripButton();
      this.m_toolStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_printPreviewControl
      // 
      this.m_printPreviewControl.AutoZoom = false;
      this.m_printPreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_printPreviewControl.Location = new System.Drawing.Point(0, 30);
      this.m_printPreviewControl.Name = "m_printPreviewControl";
      this.m_printPreviewControl.Size = new System.Drawing.Size(742, 436);
      this.m_printPreviewControl.TabIndex = 0;
      // 
      // m_printDialog
      // 
      this.m_printDialog.UseEXDialog = true;
      // 
      // label3
      // 
      this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.label3.Dock = System.Windows.Forms.DockStyle.Top;
      this.label3.Location = new System.Drawing.Point(0, 0);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(742, 3);
      this.label3.TabIndex = 2;
      // 
      // m_toolStrip
      // 
      this.m_toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.m_toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_printButton,
            this.m_pageSetupButton,
            this.m_separator1,
            this.m_viewLabel,
            this.m_viewComboBox,
            this.m_scaleLabel,
            this.m_scaleComboBox,
            this.m_separator2,
            this.m_closeButton,
            this.m_pageLabel,
            this.m_firstPageButton,
            this.m_previousPageButton,
            this.m_pageTextBox,
            this.m_ofLabel,
            this.m_pagesLabel,
            this.m_nextPageButton,
            this.m_lastPageButton});
      this.m_toolStrip.Location = new System.Drawing.Point(0, 3);
      this.m_toolStrip.Name = "m_toolStrip";
      this.m_toolStrip.Padding = new System.Windows.Forms.Padding(2);
      this.m_toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.m_toolStrip.Size = new System.Drawing.Size(742, 27);
      this.m_toolStrip.TabIndex = 3;
      this.m_toolStrip.Text = "toolStrip1";
      // 
      // m_printButton
      // 
      this.m_printButton.Image = ((System.Drawing.Image)(resources.GetObject("m_printButton.Image")));
      this.m_printButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_printButton.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.m_printButton.Name = "m_printButton";
      this.m_printButton.Size = new System.Drawing.Size(61, 23);
      this.m_printButton.Text = "Print...";
      this.m_printButton.ToolTipText = "Print";
      this.m_printButton.Click += new System.EventHandler(this.OnPrintButton_Click);
      // 
      // m_pageSetupButton
      // 
      this.m_pageSetupButton.Image = ((System.Drawing.Image)(resources.GetObject("m_pageSetupButton.Image")));
      this.m_pageSetupButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_pageSetupButton.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.m_pageSetupButton.Name = "m_pageSetupButton";
      this.m_pageSetupButton.Size = new System.Drawing.Size(94, 23);
      this.m_pageSetupButton.Text = "Page Setup...";
      this.m_pageSetupButton.ToolTipText = "Page Setup";
      this.m_pageSetupButton.Click += new System.EventHandler(this.OnPageSetupButton_Click);
      // 
      // m_separator1
      // 
      this.m_separator1.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.m_separator1.Name = "m_separator1";
      this.m_separator1.Size = new System.Drawing.Size(6, 23);
      // 
      // m_viewLabel
      // 
      this.m_viewLabel.BackColor = System.Drawing.SystemColors.Control;
      this.m_viewLabel.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.m_viewLabel.Name = "m_viewLabel";
      this.m_viewLabel.Size = new System.Drawing.Size(33, 23);
      this.m_viewLabel.Text = "View:";
      this.m_viewLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_viewComboBox
      // 
      this.m_viewComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_viewComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
      this.m_viewComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
      this.m_viewComboBox.Name = "m_viewComboBox";
      this.m_viewComboBox.Size = new System.Drawing.Size(75, 23);
      this.m_viewComboBox.SelectedIndexChanged += new System.EventHandler(this.OnViewComboBox_SelectedIndexChanged);
      // 
      // m_scaleLabel
      // 
      this.m_scaleLabel.BackColor = System.Drawing.SystemColors.Control;
      this.m_scaleLabel.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.m_scaleLabel.Name = "m_scaleLabel";
      this.m_scaleLabel.Size = new System.Drawing.Size(36, 23);
      this.m_scaleLabel.Text = "Scale:";
      this.m_scaleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_scaleComboBox
      // 
      this.m_scaleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_scaleComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.m_scaleComboBox.Margin = new System.Windows.Forms.Padding(0);
      this.m_scaleComboBox.Name = "m_scaleComboBox";
      this.m_scaleComboBox.Size = new System.Drawing.Size(75, 23);
      this.m_scaleComboBox.SelectedIndexChanged += new System.EventHandler(this.OnScaleComboBox_SelectedIndexChanged);
      // 
      // m_separator2
      // 
      this.m_separator2.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.m_separator2.Name = "m_separator2";
      this.m_separator2.Size = new System.Drawing.Size(6, 23);
      // 
      // m_closeButton
      // 
      this.m_closeButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.m_closeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.m_closeButton.Image = ((System.Drawing.Image)(resources.GetObject("m_closeButton.Image")));
      this.m_closeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_closeButton.Margin = new System.Windows.Forms.Padding(0);
      this.m_closeButton.Name = "m_closeButton";
      this.m_closeButton.Size = new System.Drawing.Size(37, 23);
      this.m_closeButton.Text = "Close";
      this.m_closeButton.Click += new System.EventHandler(this.OnCloseButton_Click);
      // 
      // m_pageLabel
      // 
      this.m_pageLabel.BackColor = System.Drawing.SystemColors.Control;
      this.m_pageLabel.Margin = new System.Windows.Forms.Padding(4, 0, 0, 1);
      this.m_pageLabel.Name = "m_pageLabel";
      this.m_pageLabel.Size = new System.Drawing.Size(35, 22);
      this.m_pageLabel.Text = "Page:";
      this.m_pageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_firstPageButton
      // 
      this.m_firstPageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_firstPageButton.Image = ((System.Drawing.Image)(resources.GetObject("m_firstPageButton.Image")));
      this.m_firstPageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_firstPageButton.Margin = new System.Windows.Forms.Padding(0);
      this.m_firstPageButton.Name = "m_firstPageButton";
      this.m_firstPageButton.Size = new System.Drawing.Size(23, 23);
      this.m_firstPageButton.Tag = "-100";
      this.m_firstPageButton.Text = "First Page";
      this.m_firstPageButton.Click += new System.EventHandler(this.OnPageButton_Click);
      // 
      // m_previousPageButton
      // 
      this.m_previousPageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_previousPageButton.Image = ((System.Drawing.Image)(resources.GetObject("m_previousPageButton.Image")));
      this.m_previousPageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_previousPageButton.Margin = new System.Windows.Forms.Padding(0);
      this.m_previousPageButton.Name = "m_previousPageButton";
      this.m_previousPageButton.Size = new System.Drawing.Size(23, 23);
      this.m_previousPageButton.Tag = "-1";
      this.m_previousPageButton.Text = "Previous Page";
      this.m_previousPageButton.Click += new System.EventHandler(this.OnPageButton_Click);
      // 
      // m_pageTextBox
      // 
      this.m_pageTextBox.BackColor = System.Drawing.SystemColors.Control;
      this.m_pageTextBox.Margin = new System.Windows.Forms.Padding(0);
      this.m_pageTextBox.Name = "m_pageTextBox";
      this.m_pageTextBox.ReadOnly = true;
      this.m_pageTextBox.Size = new System.Drawing.Size(35, 23);
      this.m_pageTextBox.Text = "1";
      this.m_pageTextBox.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // m_ofLabel
      // 
      this.m_ofLabel.BackColor = System.Drawing.SystemColors.Control;
      this.m_ofLabel.Margin = new System.Windows.Forms.Padding(4, 0, 0, 1);
      this.m_ofLabel.Name = "m_ofLabel";
      this.m_ofLabel.Size = new System.Drawing.Size(17, 22);
      this.m_ofLabel.Text = "of";
      this.m_ofLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_pagesLabel
      // 
      this.m_pagesLabel.BackColor = System.Drawing.SystemColors.Control;
      this.m_pagesLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
      this.m_pagesLabel.Name = "m_pagesLabel";
      this.m_pagesLabel.Size = new System.Drawing.Size(16, 22);
      this.m_pagesLabel.Text = " 0";
      this.m_pagesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_nextPageButton
      // 
      this.m_nextPageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_nextPageButton.Image = ((System.Drawing.Image)(resources.GetObject("m_nextPageButton.Image")));
      this.m_nextPageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_nextPageButton.Margin = new System.Windows.Forms.Padding(0);
      this.m_nextPageButton.Name = "m_nextPageButton";
      this.m_nextPageButton.Size = new System.Drawing.Size(23, 23);
      this.m_nextPageButton.Tag = "1";
      this.m_nextPageButton.Text = "Next Page";
      this.m_nextPageButton.Click += new System.EventHandler(this.OnPageButton_Click);
      // 
      // m_lastPageButton
      // 
      this.m_lastPageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.m_lastPageButton.Image = ((System.Drawing.Image)(resources.GetObject("m_lastPageButton.Image")));
      this.m_lastPageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.m_lastPageButton.Margin = new System.Windows.Forms.Padding(0);
      this.m_lastPageButton.Name = "m_lastPageButton";
      this.m_lastPageButton.Size = new System.Drawing.Size(23, 23);
      this.m_lastPageButton.Tag = "100";
      this.m_lastPageButton.Text = "Last Page";
      this.m_lastPageButton.Click += new System.EventHandler(this.OnPageButton_Click);
      // 
      // LORRIRIAPrintPreviewDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.AppWorkspace;
      this.ClientSize = new System.Drawing.Size(742, 466);
      this.Controls.Add(this.m_printPreviewControl);
      this.Controls.Add(this.m_toolStrip);
      this.Controls.Add(this.label3);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(750, 500);
      this.Name = "LORRIRIAPrintPreviewDialog";
      this.Text = "Print Preview";
      this.Shown += new System.EventHandler(this.OnForm_Shown);
      this.m_toolStrip.ResumeLayout(false);
      this.m_toolStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
