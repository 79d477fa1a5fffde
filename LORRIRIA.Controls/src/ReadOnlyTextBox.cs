/*
 * Shows text in a Label inside a Panel, both docked to fill, so the panel's padding appears as a
 * border in the panel's back color around the label. The control itself cannot be selected, and
 * its Text, ForeColor and BackColor are copied to the label whenever they change. BorderColor and
 * BorderWidth read and write the panel directly, and TextAlign converts between
 * HorizontalAlignment and the label's middle-row ContentAlignment values.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LORRIRIA.Controls
{
    /// <summary>
    /// TextBox which has a read only mode that looks like a TextBox.
    /// </summary>
    public class ReadOnlyTextBox : Control
    {
        Panel m_panel;
        Label m_label;

        public ReadOnlyTextBox()
        {
            this.SetStyle(ControlStyles.Selectable, false);
            this.m_panel = new Panel();
            this.m_panel.Dock = DockStyle.Fill;
            // One pixel of padding on every side leaves a one-pixel GrayText frame around the
            // label.
            this.m_panel.Padding = new Padding(1);
            this.m_panel.BackColor = SystemColors.GrayText;

            this.m_label = new Label();
            this.m_label.Dock = DockStyle.Fill;
            this.m_label.TextAlign = ContentAlignment.MiddleLeft;
            this.m_label.BackColor = SystemColors.Window;

            this.m_panel.Controls.Add(m_label);
            this.Controls.Add(m_panel);
        }

        private ContentAlignment GetContentAlign(HorizontalAlignment value)
        {
            switch (value)
            {
                case HorizontalAlignment.Left:
                    return ContentAlignment.MiddleLeft;
                case HorizontalAlignment.Center:
                    return ContentAlignment.MiddleCenter;
                case HorizontalAlignment.Right:
                    return ContentAlignment.MiddleRight;
                default:
                    return ContentAlignment.MiddleLeft;
            }
        }
        /// <summary>
        /// Alignments outside the middle row, such as TopLeft, read back as Left.
        /// </summary>
        private HorizontalAlignment GetHorizontalAlign(ContentAlignment value)
        {
            switch (value)
            {
                case ContentAlignment.MiddleLeft:
                    return HorizontalAlignment.Left;
                case ContentAlignment.MiddleCenter:
                    return HorizontalAlignment.Center;
                case ContentAlignment.MiddleRight:
                    return HorizontalAlignment.Right;
            }
            return HorizontalAlignment.Left;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            this.m_label.BackColor = this.BackColor;
        }

        protected override void OnForeColorChanged(System.EventArgs e)
        {
            base.OnForeColorChanged(e);
            this.m_label.ForeColor = this.ForeColor;
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            this.m_label.Text = this.Text;
        }

        public Color BorderColor
        {
            get { return m_panel.BackColor; }
            set { m_panel.BackColor = value; }
        }

        public int BorderWidth
        {
            // Padding is always set equally on all sides, so the left side stands for all four;
            // negative widths clamp to 0.
            get { return m_panel.Padding.Left; }
            set
            {
                if (value < 0) value = 0;
                m_panel.Padding = new Padding(value);
            }
        }

        public HorizontalAlignment TextAlign
        {
            get { return GetHorizontalAlign(m_label.TextAlign); }
            set { m_label.TextAlign = GetContentAlign(value); }
        }
    }
}
