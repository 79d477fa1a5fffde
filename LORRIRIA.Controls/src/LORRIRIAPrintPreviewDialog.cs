/*
 * A print preview form that puts a toolbar for printing, page setup, layout, zoom and page
 * navigation around a PrintPreviewControl. The caller assigns a PrintDocument through Document.
 * SetDocument moves the BeginPrint, EndPrint and PrintPage handlers onto that document, so every
 * print run, preview or real, resets and recounts m_pageCount. When the form is shown,
 * UpdatePreview forces a fresh render, and EndPrint then calls UpdateInterface to refresh the page
 * number, page count and button states. Combo box items are enum values: the box shows each
 * value's description, and the number behind it encodes a zoom percent or a rows-and-columns
 * layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;


namespace LORRIRIA.Controls
{
public class LORRIRIAPrintPreviewDialog : Form
  {
  #region Nested Classes

  /// <summary>
  /// Nested class to maintain enum descriptions in combo boxes.
  /// </summary>
  private class EnumComboBoxItem
    {
    private Enum m_value;

    public EnumComboBoxItem(Enum value)
      {
      m_value = value;
      }

    /// <summary>
    /// Combo boxes display an item by calling ToString, so the list shows the text from
    /// EnumTool.GetDescription rather than the member name.
    /// </summary>
    public override string ToString()
      {
      return(EnumTool.GetDescription(m_value));
      }

    public Enum Value
      {
      get { return(m_value); }
      }
    }

  //--------------------------------------------------------------------------
  // Enums are used to define the items in the combo boxes.
  //--------------------------------------------------------------------------

  private enum ScaleComboBoxItem
    {
    /// <summary>
    /// Each value equals its zoom percent, and OnScaleComboBox_SelectedIndexChanged divides it by
    /// 100, so Scale125 becomes a Zoom of 1.25.
    /// </summary>
    [Description("25%")] Scale25 = 25,
    [Description("50%")] Scale50 = 50,
    [Description("75%")] Scale75 = 75,
    [Description("100%")] Scale100 = 100,
    [Description("125%")] Scale125 = 125,
    [Description("150%")] Scale150 = 150,
    [Description("175%")] Scale175 = 175,
    [Description("200%")] Scale200 = 200,
    }

  private enum ViewComboBoxItem
    {
    /// <summary>
    /// Rows are packed into the high byte and columns into the low byte: View6Pages = (2 &lt;&lt;
    /// 8) + 3 = 515, which unpacks to 2 rows by 3 columns.
    /// </summary>
    [Description("1 Page")] View1Page = ( 1 << 8) + 1,
    [Description("2 Pages")] View2Pages = ( 1 << 8) + 2,
    [Description("3 Pages")] View3Pages = ( 1 << 8) + 3,
    [Description("4 Pages")] View4Pages = ( 2 << 8) + 2,
    [Description("6 Pages")] View6Pages = ( 2 << 8) + 3,
    }

  #endregion

  #region Private Member Variables

  /// <summary>
  /// Pages counted during the last print run of m_document, and the upper bound for page
  /// navigation. It stays 0 until a first run completes.
  /// </summary>
  private int m_pageCount = 0;
  private System.Drawing.Printing.PrintDocument m_document = null;

  #endregion

  #region Constructor

  public LORRIRIAPrintPreviewDialog()
    {
    // InitializeComponent must run first because it creates the combo boxes that are filled below.
    InitializeComponent();

    // Populate enum combos.

    PopulateEnumComboBox(m_viewComboBox, typeof(ViewComboBoxItem), 
      ViewComboBoxItem.View1Page);

    // PopulateEnumComboBox sets SelectedIndex, which raises SelectedIndexChanged, so 1 page and
    // 100% zoom are applied to the preview control at once. AutoZoom is off in the designer, so
    // this fixed zoom holds.
    PopulateEnumComboBox(m_scaleComboBox, typeof(ScaleComboBoxItem), 
      ScaleComboBoxItem.Scale100);
    }

  #endregion

  #region Event Handlers

  private void OnPrintDocument_BeginPrint(object sender, 
    PrintEventArgs e)
    {
    // Clear existing page-count.

    m_pageCount = 0;
    }

  private void OnPrintDocument_EndPrint(object sender, 
    PrintEventArgs e)
    {
    // EndPrint fires after the last page, so m_pageCount is final when the toolbar is refreshed.
    UpdateInterface();
    }

  private void OnPrintDocument_PrintPage(object sender, 
    PrintPageEventArgs e)
    {
    // Keep track of page count.

    m_pageCount++;
    }


  //--------------------------------------------------------------------------

  private void OnCloseButton_Click(object sender, 
    EventArgs e)
    {
    Close();
    }

  private void OnForm_Shown(object sender, 
    EventArgs e)
    {
    // Paints the form first, so the dialog appears before the slower preview render starts.
    Refresh();

    UpdatePreview();
    UpdateInterface();
    }

  private void OnPageButton_Click(object sender, 
    EventArgs e)
    {
    int pageNumber;
    int startPage;

    // Get actual button.

    ToolStripButton button = sender as ToolStripButton;
    // One handler serves all four navigation buttons, and the sender tells which one was clicked.
    if (button == null) return;

    // Get page specified.

    pageNumber = StringConvert.ToInt(button.Tag as string, 0);

    // Get current page.

    startPage = m_printPreviewControl.StartPage + 1;

    // Calculate new page number.

    switch (pageNumber)
      {
      // Designer Tag values are -100 for first, -1 for previous, 1 for next and 100 for last. Any
      // other value, including the 0 fallback from StringConvert.ToInt, leaves startPage at the
      // current page.
      case -100: // First page

        startPage = 1;
        break;
        
      case -1: // Previous page

        startPage--;
        break;
        
      case 1: // Next page

        startPage++;
        break;
        
      case 100: // Last page

        startPage = m_pageCount;
        break;
      }

    // Keep new page number within bounds.

    if (startPage < 1) startPage = 1;
    // Keeps the page within 1..m_pageCount. For example, Previous on page 1 of 5 gives 0, which is
    // raised back to 1.
    if (startPage > m_pageCount) startPage = m_pageCount;

    // Display the new page.

    m_printPreviewControl.StartPage = startPage - 1;
    // StartPage is zero-based while startPage is one-based, hence the minus one just above.
    // UpdateInterface shows the one-based number again.
    UpdateInterface();
    }

  private void OnPageSetupButton_Click(object sender, 
    EventArgs e)
    {
    if (m_document == null) return;
    
    try
      {
      // Display page setup dialog.

      m_pageSetupDialog.Document = m_document;

      // On OK the dialog has changed the document's page settings, so the preview is rebuilt and
      // the pages are recounted.
      if (m_pageSetupDialog.ShowDialog(this) == DialogResult.OK)
        {
        // Refresh page setup.

        UpdatePreview();
        UpdateInterface();
        }
      }
    finally
      {
      }
    }

  private void OnPrintButton_Click(object sender, 
    EventArgs e)
    {
    if (m_document == null) return;
    
    try
      {
      // Display print dialog.

      m_printDialog.Document = m_document;

      if (m_printDialog.ShowDialog(this) == DialogResult.OK)
        {
        // A real print raises the same document events, so m_pageCount is recounted from this run
        // and EndPrint refreshes the toolbar.
        m_document.Print();
        }
      }
    finally
      {
      }
    }

  private void OnScaleComboBox_SelectedIndexChanged(object sender, 
    EventArgs e)
    {
    EnumComboBoxItem item;
    double zoom;

    // Set new zoom level.

    item = m_scaleComboBox.SelectedItem as EnumComboBoxItem;
    if (item == null) return;

    // Converting the enum gives its integer value. For example, Scale75 gives 75 / 100.0 = 0.75.
    zoom = Convert.ToUInt16(item.Value) / 100.0d;
    if (zoom < 0) zoom = 0;

    m_printPreviewControl.Zoom = zoom;

    UpdateInterface();
    }

  private void OnViewComboBox_SelectedIndexChanged(object sender, 
    EventArgs e)
    {
    EnumComboBoxItem item;

    // Set new page layout.

    item = m_viewComboBox.SelectedItem as EnumComboBoxItem;
    if (item == null) return;

    // For example, View4Pages is 514: 514 >> 8 gives 2 rows and 514 & 0xFF gives 2 columns.
    int combo = Convert.ToUInt16(item.Value);

    m_printPreviewControl.Rows = (combo >> 8) & 0xFF;
    m_printPreviewControl.Columns = combo & 0xFF;

    UpdateInterface();
    }

  #endregion

  #region Private Methods
      
  private void PopulateEnumComboBox(ToolStripComboBox cbx, 
    Type enumType,
    Enum selectedValue)
    {
    // Suspends redrawing of the box while its items are replaced.
    cbx.BeginUpdate();
    cbx.Items.Clear();

    int pos = 0;
    Array array = EnumTool.GetValues(enumType);
    for (int x = 0; x < array.Length; x++)
      {
      Enum value = (Enum)array.GetValue(x);
      int item = cbx.Items.Add(new EnumComboBoxItem(value));
      // Remembers the index of the item equal to selectedValue. If none matches, pos stays 0 and
      // the first item is selected.
      if (value.Equals(selectedValue)) pos = item;
      }
    cbx.EndUpdate();

    // Setting SelectedIndex after EndUpdate raises SelectedIndexChanged, which applies the choice.
    // An empty list gets no selection.
    if (cbx.Items.Count > 0) cbx.SelectedIndex = pos;
    }

  private void SetDocument(PrintDocument document)
    {
    // Assigning the same document again does nothing, which also keeps the handlers from being
    // attached twice.
    if (m_document == document) return;

    // Release existing document.

    if (m_document != null)
      {
      // Detaching here stops print runs of the old document from changing this dialog's page
      // count.
      m_document.BeginPrint -= new PrintEventHandler(OnPrintDocument_BeginPrint);
      m_document.EndPrint -= new PrintEventHandler(OnPrintDocument_EndPrint);
      m_document.PrintPage -= new PrintPageEventHandler(OnPrintDocument_PrintPage);
      }

    // Save new document

    m_document = document;

    if (m_document != null)
      {
      m_document.BeginPrint += new PrintEventHandler(OnPrintDocument_BeginPrint);
      m_document.EndPrint += new PrintEventHandler(OnPrintDocument_EndPrint);
      m_document.PrintPage += new PrintPageEventHandler(OnPrintDocument_PrintPage);
      }

    // Update preview.

    m_printPreviewControl.Document = m_document;

    // The preview control renders this document, and those runs go through the handlers attached
    // above.
    UpdateInterface();
    }
      
  private void UpdateInterface()
    {
    bool enabled;

    // With no document, every button and combo box is disabled and the page text is left as it
    // was.
    enabled = (m_document != null);

    // Enable/disable buttons.

    m_printButton.Enabled = enabled;
    m_pageSetupButton.Enabled = enabled;

    m_viewComboBox.Enabled = enabled;
    m_scaleComboBox.Enabled = enabled;

    m_firstPageButton.Enabled = enabled;
    m_previousPageButton.Enabled = enabled;
    m_nextPageButton.Enabled = enabled;
    m_lastPageButton.Enabled = enabled;

    if (enabled)
      {
      // Set current page number.

      int currentPage = m_printPreviewControl.StartPage;
      currentPage++;

      m_pageTextBox.Text = currentPage.ToString();
      m_pagesLabel.Text = m_pageCount.ToString();

      // For example, on page 3 of 3 Next and Last are disabled while First and Previous stay
      // enabled. With a single page all four are disabled.
      m_firstPageButton.Enabled = (currentPage != 1);
      m_previousPageButton.Enabled = (currentPage != 1);
      m_nextPageButton.Enabled = (currentPage != m_pageCount);
      m_lastPageButton.Enabled = (currentPage != m_pageCount);
      }
    }
      
  private void UpdatePreview()
    {
    // Tell preview control to redraw preview.

    m_printPreviewControl.InvalidatePreview();
    // InvalidatePreview discards the cached page images, and Refresh forces an immediate repaint,
    // so the document is run again and the pages are recounted.
    m_printPreviewControl.Refresh();
    }

  #endregion

  #region Public Properties

  public PrintDocument Document
    {
    get { return(m_document); }
    // Goes through SetDocument so the event handlers move with the document.
    set { SetDocument(value); }
    }

  /// <summary>
  /// Lets callers set printer options in advance. OnPrintButton_Click assigns Document to it before
  /// each showing.
  /// </summary>
  public PrintDialog PrintDialog
    {
    get { return(m_printDialog); }
    }

  public PageSetupDialog PageSetupDialog
    {
    get { return(m_pageSetupDialog); }
    }

  #endregion

  #region Windows Forms Designer

  private System.Windows.Forms.PrintPreviewControl m_printPreviewControl;
  private System.Windows.Forms.PrintDialog m_printDialog;
  private System.Windows.Forms.PageSetupDialog m_pageSetupDialog;
  private System.Windows.Forms.Label label3;
  private System.Windows.Forms.ToolStrip m_toolStrip;
  private System.Windows.Forms.ToolStripButton m_printButton;
  private System.Windows.Forms.ToolStripButton m_pageSetupButton;
  private System.Windows.Forms.ToolStripSeparator m_separator1;
  private System.Windows.Forms.ToolStripComboBox m_viewComboBox;
  private System.Windows.Forms.ToolStripComboBox m_scaleComboBox;
  private System.Windows.Forms.ToolStripLabel m_viewLabel;
  private System.Windows.Forms.ToolStripLabel m_scaleLabel;
  private System.Windows.Forms.ToolStripSeparator m_separator2;
  private System.Windows.Forms.ToolStripButton m_closeButton;
  private System.Windows.Forms.ToolStripLabel m_pageLabel;
  private System.Windows.Forms.ToolStripButton m_firstPageButton;
  private System.Windows.Forms.ToolStripButton m_previousPageButton;
  private System.Windows.Forms.ToolStripTextBox m_pageTextBox;
  private System.Windows.Forms.ToolStripButton m_nextPageButton;
  private System.Windows.Forms.ToolStripButton m_lastPageButton;
  private System.Windows.Forms.ToolStripLabel m_ofLabel;
  private System.Windows.Forms.ToolStripLabel m_pagesLabel;

  private System.ComponentModel.IContainer components = null;

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose( bool disposing )
    {
    if( disposing && components != null)
      {
      components.Dispose();
      }
    base.Dispose( disposing );
    }
    /// <summary>
    /// Designer-built layout. The navigation buttons carry the Tag strings read by
    /// OnPageButton_Click, and the Shown event starts the first preview.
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

  #endregion
  }
}
