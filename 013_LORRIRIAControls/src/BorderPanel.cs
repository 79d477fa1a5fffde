/*
 * Paints up to four independent straight borders inside a panel and shrinks its DisplayRectangle
 * by their widths, so docked children are laid out inside the borders rather than under them. Each
 * side has its own width and colour, and a width of zero skips both the drawing and the inset.
 * OnPaint and DisplayRectangle read the same width fields, and each width setter requests a
 * size-change pass and a repaint so that both stay in step. OnResize repaints the whole client
 * area because every line is placed relative to the current edges.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace LORRIRIA.Controls
{
    public class BorderPanel : Panel
    {
        private IContainer components = null;

        public BorderPanel()
        {
            this.InitializeComponent();

            // These defaults match the DefaultValue attributes on the properties below, so the
            // designer treats untouched borders as default values.
            this.m_bottomBorderWidth = 0;
            this.m_leftBorderWidth = 0;
            this.m_rightBorderWidth = 0;
            this.m_topBorderWidth = 0;
            this.m_bottomBorderColor = SystemColors.WindowFrame;
            this.m_leftBorderColor = SystemColors.WindowFrame;
            this.m_rightBorderColor = SystemColors.WindowFrame;
            this.m_topBorderColor = SystemColors.WindowFrame;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A pen is centred on the line it draws, so each line is moved inwards by half its
            // width to keep the stroke inside the client area; integer division rounds odd halves
            // down.
            int left, top, right, bottom;
            Rectangle rect = this.ClientRectangle;

            if (this.m_bottomBorderWidth > 0)
            {
                Pen pen = new Pen(this.m_bottomBorderColor, (float)this.m_bottomBorderWidth);

                left = rect.Left;
                right = rect.Right;
                // For a 4-pixel bottom border on a client area 100 high, the line sits at 100 - 1
                // - 4 / 2 = 97, keeping the stroke along the last rows.
                top = bottom = rect.Bottom - 1 - this.m_bottomBorderWidth / 2;
                
                e.Graphics.DrawLine(pen, left, top, right, bottom);
                pen.Dispose();
            }
            if (this.m_leftBorderWidth > 0)
            {
                Pen pen = new Pen(this.m_leftBorderColor, (float)this.m_leftBorderWidth);

                // Left and top lines are offset from the edge itself with no minus one, because
                // the first column or row is at 0 while Right and Bottom lie one past the last
                // one.
                left = right = rect.Left + this.m_leftBorderWidth / 2;
                top = rect.Top;
                bottom = rect.Bottom;
                
                e.Graphics.DrawLine(pen, left, top, right, bottom);
                pen.Dispose();
            }
            if (this.m_rightBorderWidth > 0)
            {
                Pen pen = new Pen(this.m_rightBorderColor, (float)this.m_rightBorderWidth);
                
                left = right = rect.Right - 1 - this.m_rightBorderWidth / 2;
                top = rect.Top;
                bottom = rect.Bottom;
                
                e.Graphics.DrawLine(pen, left, top, right, bottom);
                pen.Dispose();
            }
            if (this.m_topBorderWidth > 0)
            {
                Pen pen = new Pen(this.m_topBorderColor, (float)this.m_topBorderWidth);
                
                left = rect.Left;
                right = rect.Right;
                top = bottom = rect.Top + this.m_topBorderWidth / 2;
                
                e.Graphics.DrawLine(pen, left, top, right, bottom);
                pen.Dispose();
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // Invalidating the whole client area, children included, clears lines drawn at the old
            // right and bottom edges, which would otherwise linger after a resize.
            this.Invalidate(this.ClientRectangle, true);
        }

        #region Members
        /// <summary>
        /// Border widths in pixels; the setters clamp them at zero, and zero means the side is
        /// neither drawn nor inset.
        /// </summary>
        private int m_bottomBorderWidth;
        private int m_leftBorderWidth;
        private int m_rightBorderWidth;
        private int m_topBorderWidth;

        private Color m_bottomBorderColor;
        private Color m_leftBorderColor;
        private Color m_rightBorderColor;
        private Color m_topBorderColor;
        #endregion

        #region Properties
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(0)]
        public int BottomBorderWidth
        {
            get { return this.m_bottomBorderWidth; }
            set
            {
                // The comparison uses the raw value, so setting a negative width re-runs the
                // update even when the stored width is already 0.
                if (this.m_bottomBorderWidth == value)
                    return;
                this.m_bottomBorderWidth = Math.Max(0, value);
                // A width change alters DisplayRectangle without changing the control's bounds, so
                // the size-change handling is run by hand to let child layout catch up before the
                // repaint.
                base.OnSizeChanged(new EventArgs());
                this.Refresh();
            }
        }
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(SystemColors), "WindowFrame")]
        public Color BottomBorderColor
        {
            get { return this.m_bottomBorderColor; }
            set
            {
                // Colour changes only need a repaint, since they do not affect DisplayRectangle.
                if (this.m_bottomBorderColor == value)
                    return;
                this.m_bottomBorderColor = value;
                this.Refresh();
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(0)]
        public int LeftBorderWidth
        {
            get { return this.m_leftBorderWidth; }
            set
            {
                if (this.m_leftBorderWidth == value)
                    return;
                this.m_leftBorderWidth = Math.Max(0, value);
                base.OnSizeChanged(new EventArgs());
                this.Refresh();
            }
        }
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(SystemColors), "WindowFrame")]
        public Color LeftBorderColor
        {
            get { return this.m_leftBorderColor; }
            set
            {
                if (this.m_leftBorderColor == value)
                    return;
                this.m_leftBorderColor = value;
                this.Refresh();
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(0)]
        public int RightBorderWidth
        {
            get { return this.m_rightBorderWidth; }
            set
            {
                if (this.m_rightBorderWidth == value)
                    return;
                this.m_rightBorderWidth = Math.Max(0, value);
                base.OnSizeChanged(new EventArgs());
                this.Refresh();
            }
        }
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(SystemColors), "WindowFrame")]
        public Color RightBorderColor
        {
            get { return this.m_rightBorderColor; }
            set
            {
                if (this.m_rightBorderColor == value)
                    return;
                this.m_rightBorderColor = value;
                this.Refresh();
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(0)]
        public int TopBorderWidth
        {
            get { return this.m_topBorderWidth; }
            set
            {
                if (this.m_topBorderWidth == value)
                    return;
                this.m_topBorderWidth = Math.Max(0, value);
                base.OnSizeChanged(new EventArgs());
                this.Refresh();
            }
        }
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(SystemColors), "WindowFrame")]
        public Color TopBorderColor
        {
            get { return this.m_topBorderColor; }
            set
            {
                if (this.m_topBorderColor == value)
                    return;
                this.m_topBorderColor = value;
                this.Refresh();
            }
        }

        #endregion
        
        /// <summary>
        /// Insets the base display area by each positive border width. For a base area of (0, 0,
        /// 200, 100) with a 3-pixel left and a 2-pixel top border and no others: left 3, top 2,
        /// right 200, bottom 100, giving (3, 2, 197, 98).
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle displayRectangle = base.DisplayRectangle;
                int left = displayRectangle.Left;
                int right = displayRectangle.Right;
                int top = displayRectangle.Top;
                int bottom = displayRectangle.Bottom;

                if (this.m_bottomBorderWidth > 0)
                    bottom -= this.m_bottomBorderWidth;
                if (this.m_leftBorderWidth > 0)
                    left += this.m_leftBorderWidth;
                if (this.m_rightBorderWidth > 0)
                    right -= this.m_rightBorderWidth;
                if (this.m_topBorderWidth > 0)
                    top += this.m_topBorderWidth;

                return new Rectangle(left, top, right - left, bottom - top);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose; the base call runs in both
            // cases so the panel itself is released too.
            if (disposing && (this.components != null))
                this.components.Dispose();

            base.Dispose(disposing);
        }
        /// <summary>
        /// Only sets Name, wrapped in SuspendLayout and ResumeLayout(false) so no layout pass runs
        /// during construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // BorderPanel
            // 
            this.Name = "BorderPanel";
            this.ResumeLayout(false);
        }
    }
}
