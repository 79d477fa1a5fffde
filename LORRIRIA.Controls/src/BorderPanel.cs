using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace LORRIRIA.Controls
{
    /// <summary>
    /// A container for other controls with support for borders.
    /// </summary>
    /// <remarks>
    /// Setting the border widths or border colors to zero/transparent
    /// is equivalent to not showing that border thus, the
    /// display rectangle is only limited and adjusted for the borders
    /// which have a non-zero width or non-transparent color.
    /// </remarks>
    public class BorderPanel : System.Windows.Forms.Panel
    {
        public BorderPanel()
        {
            InitializeComponent();
            m_bottomBorderWidth = 0;
            m_leftBorderWidth = 0;
            m_rightBorderWidth = 0;
            m_topBorderWidth = 0;
            m_bottomBorderColor = System.Drawing.SystemColors.WindowFrame;
            m_leftBorderColor = System.Drawing.SystemColors.WindowFrame;
            m_rightBorderColor = System.Drawing.SystemColors.WindowFrame;
            m_topBorderColor = System.Drawing.SystemColors.WindowFrame;
        }

        private int m_bottomBorderWidth;
        private int m_leftBorderWidth;
        private int m_rightBorderWidth;
        private int m_topBorderWidth;
        private System.Drawing.Color m_bottomBorderColor;
        private System.Drawing.Color m_leftBorderColor;
        private System.Drawing.Color m_rightBorderColor;
        private System.Drawing.Color m_topBorderColor;

        #region Component Designer generated code

        // required designer variable
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            this.SuspendLayout();
            // 
            // BorderPanel
            // 
            this.Name = "BorderPanel";
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code

        #region Control Overrides

        /// <summary>
        /// Raised whenever the control's graphics have to be updatd.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // temp vars
            int left, right, top, bottom;
            // get rectangle
            Rectangle rc = this.ClientRectangle;
            // draw bottom border
            if (m_bottomBorderWidth > 0)
            {
                // create pen
                Pen pen = new Pen(m_bottomBorderColor, m_bottomBorderWidth);
                // establish coordinates
                left = rc.Left; right = rc.Right; 
                // A pen of width w is centred on the line, so the line is moved inward by w/2 to
                // keep the whole stroke inside. For example, with a height of 100 and w = 4, it is
                // drawn at y = 97, covering 95 to 98.
                top = bottom = rc.Bottom - 1 - m_bottomBorderWidth / 2;
                // draw
                e.Graphics.DrawLine(pen, left, top, right, bottom);
                // release resources
                pen.Dispose();
            }

            // draw left border
            if (m_leftBorderWidth > 0)
            {
                // create pen
                Pen pen = new Pen(m_leftBorderColor, m_leftBorderWidth);
                // establish coordinates
                left = right = rc.Left + m_leftBorderWidth / 2;
                top = rc.Top; bottom = rc.Bottom;
                // draw
                e.Graphics.DrawLine(pen, left, top, right, bottom);
                // release resources
                pen.Dispose();
            }

            // draw right border
            if (m_rightBorderWidth > 0)
            {
                // create pen
                Pen pen = new Pen(m_rightBorderColor, m_rightBorderWidth);
                // establish coordinates
                left = right = rc.Right - 1 - m_rightBorderWidth / 2;
                top = rc.Top; bottom = rc.Bottom;
                // draw
                e.Graphics.DrawLine(pen, left, top, right, bottom);
                // release resources
                pen.Dispose();
            }

            // draw top border
            if (m_topBorderWidth > 0)
            {
                // create pen
                Pen pen = new Pen(m_topBorderColor, m_topBorderWidth);
                // establish coordinates
                left = rc.Left; right = rc.Right;
                // Integer halving: an odd width, for example 3, puts the line at Top + 1 and
                // covers Top to Top + 2.
                top = bottom = rc.Top + m_topBorderWidth / 2;
                // draw
                e.Graphics.DrawLine(pen, left, top, right, bottom);
                // release resources
                pen.Dispose();
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // The whole area is repainted, including children, because border positions depend on
            // the size and old strokes would otherwise remain.
            this.Invalidate(this.ClientRectangle, true);
        }

        #endregion // Control Overrides

        #region Properties

        /// <summary>
        /// Gets or sets the width of the bottom border.
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(0)]
        public int BottomBorderWidth
        {
            get { return m_bottomBorderWidth; }
            set
            {
                if (m_bottomBorderWidth == value) return;
                // Negative widths are stored as 0. The earlier equality check compares the raw
                // value, so setting a negative value again still runs the update.
                m_bottomBorderWidth = Math.Max(0, value);
                // Raising SizeChanged makes the layout run again, so docked children take up the
                // new DisplayRectangle.
                base.OnSizeChanged(new EventArgs());
                this.Refresh();
            }
        }

        /// <summary>
        /// Gets or sets the color of the bottom border.
        /// </summary>
        ///<remarks>Use color <see cref="System.Drawing.Color.Transparent"/> to
        /// disable the bottom border.</remarks>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(SystemColors), "WindowFrame")]
        public Color BottomBorderColor
        {
            get { return m_bottomBorderColor; }
            set
            {
                if (m_bottomBorderColor == value) return;
                // Only a repaint is needed; colour does not change the DisplayRectangle, and a
                // Transparent border still reduces it.
                m_bottomBorderColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Gets or sets the width of the left border.
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(0)]
        public int LeftBorderWidth
        {
            get { return m_leftBorderWidth; }
            set
            {
                if (m_leftBorderWidth == value) return;
                m_leftBorderWidth = Math.Max(0, value);
                base.OnSizeChanged(new EventArgs());
                this.Refresh();
            }
        }

        /// <summary>
        /// Gets or sets the color of the left border.
        /// </summary>
        ///<remarks>Use color <see cref="System.Drawing.Color.Transparent"/> to
        /// disable the left border.</remarks>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(SystemColors), "WindowFrame")]
        public Color LeftBorderColor
        {
            get { return m_leftBorderColor; }
            set
            {
                if (m_leftBorderColor == value) return;
                m_leftBorderColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Gets or sets the width of the right border.
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(0)]
        public int RightBorderWidth
        {
            get { return m_rightBorderWidth; }
            set
            {
                if (m_rightBorderWidth == value) return;
                m_rightBorderWidth = Math.Max(0, value);
                base.OnSizeChanged(new EventArgs());
                this.Refresh();
            }
        }

        /// <summary>
        /// Gets or sets the color of the right border.
        /// </summary>
        /// <remarks>Use color <see cref="System.Drawing.Color.Transparent"/> to
        /// disable the right border.</remarks>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(SystemColors), "WindowFrame")]
        public Color RightBorderColor
        {
            get { return m_rightBorderColor; }
            set
            {
                if (m_rightBorderColor == value) return;
                m_rightBorderColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Gets or sets the width of the top border.
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(0)]
        public int TopBorderWidth
        {
            get { return m_topBorderWidth; }
            set
            {
                if (m_topBorderWidth == value) return;
                m_topBorderWidth = Math.Max(0, value);
                base.OnSizeChanged(new EventArgs());
                this.Refresh();
            }
        }

        /// <summary>
        /// Gets or sets the color of the top border.
        /// </summary>
        /// <remarks>Use color <see cref="System.Drawing.Color.Transparent"/> to
        /// disable the top border.</remarks>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(SystemColors), "WindowFrame")]
        public Color TopBorderColor
        {
            get { return m_topBorderColor; }
            set
            {
                if (m_topBorderColor == value) return;
                m_topBorderColor = value;
                this.Refresh();
            }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                // base standard display rectangle
                Rectangle rect = base.DisplayRectangle;
                // properties
                int left = rect.Left, right = rect.Right;
                int top = rect.Top, bottom = rect.Bottom;
                // reduce values for un-drawn borders
                if (m_bottomBorderWidth > 0)
                    bottom -= m_bottomBorderWidth;
                if (m_leftBorderWidth > 0)
                    left += m_leftBorderWidth;
                if (m_rightBorderWidth > 0)
                    right -= m_rightBorderWidth;
                if (m_topBorderWidth > 0)
                    top += m_topBorderWidth;
                // return
                return new Rectangle(left, top, right - left, bottom - top);
            }
        }

        #endregion // Properties
    }
}
