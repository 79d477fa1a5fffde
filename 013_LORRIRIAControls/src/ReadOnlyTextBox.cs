/*
 * Shows text in a bordered box that cannot take focus, built from a Panel with a Label docked
 * inside it. The panel's padding is the border: the panel's background shows through the padding
 * ring around the label. BorderColor and BorderWidth therefore simply read and write the panel's
 * BackColor and Padding. Text, BackColor and ForeColor set on the outer control are copied to the
 * label in the change overrides. TextAlign converts between the label's ContentAlignment and
 * HorizontalAlignment in both directions.
 */
using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

namespace LORRIRIA.Controls
{
  public class ReadOnlyTextBox : Control
  {
    private Panel m_panel;
    private Label m_label;

    public ReadOnlyTextBox()
      : base()
    {
      // Clearing Selectable stops the control from being given focus, so the box only displays
      // text.
      this.SetStyle(ControlStyles.Selectable, false);

      this.m_panel = new Panel();
      this.m_panel.Dock = DockStyle.Fill;
      // A one-pixel padding leaves a one-pixel ring of the panel's GrayText background around the
      // label, which is the default border.
      this.m_panel.Padding = new Padding(1);
      this.m_panel.BackColor = SystemColors.GrayText;

      this.m_label = new Label();
      this.m_label.Dock = DockStyle.Fill;
      this.m_label.TextAlign = ContentAlignment.MiddleLeft;
      this.m_label.BackColor = SystemColors.Window;

      this.m_panel.Controls.Add(this.m_label);

      this.Controls.Add(this.m_panel);
    }

    private ContentAlignment GetContentAlign(HorizontalAlignment value)
    {
      switch (value)
      {
        case HorizontalAlignment.Left: return ContentAlignment.MiddleLeft;
        case HorizontalAlignment.Center: return ContentAlignment.MiddleCenter;
        case HorizontalAlignment.Right: return ContentAlignment.MiddleRight;
        default: return ContentAlignment.MiddleLeft;
      }
    }

    /// <summary>
    /// Only the three Middle alignments map back; any other ContentAlignment, such as TopRight,
    /// reads as Left.
    /// </summary>
    private HorizontalAlignment GetHorizontalAlign(ContentAlignment value)
    {
      switch (value)
      {
        case ContentAlignment.MiddleLeft: return HorizontalAlignment.Left;
        case ContentAlignment.MiddleCenter: return HorizontalAlignment.Center;
        case ContentAlignment.MiddleRight: return HorizontalAlignment.Right;
        default: return HorizontalAlignment.Left;
      }
    }

    protected override void OnBackColorChanged(EventArgs e)
    {
      base.OnBackColorChanged(e);

      this.m_label.BackColor = this.BackColor;
    }

    protected override void OnForeColorChanged(EventArgs e)
    {
      base.OnForeColorChanged(e);

      this.m_label.ForeColor = this.ForeColor;
    }

    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);

      this.m_label.Text = this.Text;
    }

    public Color BorderColor
    {
      get { return this.m_panel.BackColor; }
      set { this.m_panel.BackColor = value; }
    }

    public int BorderWidth
    {
      // The setter always applies the same padding to all four sides, so the Left edge stands for
      // the whole width. A negative width is raised to 0, and the label then covers the panel with
      // no visible border.
      get { return this.m_panel.Padding.Left; }
      set
      {
        if (value < 0)
        {
          value = 0;
        }
        this.m_panel.Padding = new Padding(value);
      }
    }

    public HorizontalAlignment TextAlign
    {
      get { return this.GetHorizontalAlign(this.m_label.TextAlign); }
      set { this.m_label.TextAlign = this.GetContentAlign(value); }
    }
  }
}
