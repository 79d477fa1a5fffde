/*
 * A Windows Forms item control that shows an optional ImageList image beside a label built from
 * three text lines, with a gutter on the left, hover and press highlighting, and dotted gutter
 * connector lines. Changing the text, image list, image index, gutter width or padding ends in
 * UpdateLayout, which measures the content and fixes the control's minimum and maximum size. The
 * panel, label and picture box all feed the same mouse handlers, which set the shared hover, press
 * and click flags and repaint. The panel's Paint handler reads those flags. The item's own Click
 * is raised from MouseUp only after a MouseClick has been seen.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
namespace LORRIRIA.MelveNix.KNSX
{
    public class DeviceExplorerItem : System.Windows.Forms.UserControl
    {
        #region Defaults
        /// <summary>
        /// Constants shared by the field initializers and the DefaultValue attributes. The colors
        /// are kept as names so they can be constants, and the constructor turns them into colors
        /// with Color.FromName.
        /// </summary>
        private static class Defaults
        {
            /// <summary>
            /// A typed null constant, cast to ImageList or Image where a null of that type is
            /// needed.
            /// </summary>
            public const object NullObject = null;
            public const string EmptyString = "";
            public const int BorderWidth = 1;
            public const int BorderPadding = 2;
            public const ushort GutterLineExtension = 0;
            public const ushort GutterLineSpace = 0;
            /// <summary>
            /// None makes OnPanel_Paint return before drawing any gutter line.
            /// </summary>
            public const LineStyle GutterLineStyle = LineStyle.None;
            public const int GutterWidth = 10;
            /// <summary>
            /// -1 means no image is shown.
            /// </summary>
            public const int ImageIndex = -1;
            public const string MouseOverBorderColor = "Black";
            public const string MouseOverBackColor = "Gainsboro";
            public const string MouseDownBorderColor = "Black";
            public const string MouseDownBackColor = "LightGray";
        }
        #endregion Defaults
        #region fields
        #region local
        /// <summary>
        /// Designer container, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set only by the constructor and exposed read-only through ItemID.
        /// </summary>
        private int m_itemID = 0;
        private System.Windows.Forms.Panel m_panel;
        private System.Windows.Forms.Label m_label;
        private System.Windows.Forms.PictureBox m_pictureBox;
        /// <summary>
        /// The three lines are joined into the label text by UpdateText; their setters replace null
        /// with an empty string.
        /// </summary>
        private string m_line1 = Defaults.EmptyString;
        private string m_line2 = Defaults.EmptyString;
        private string m_line3 = Defaults.EmptyString;
        private int m_borderPadding = Defaults.BorderPadding;
        private int m_borderWidth = Defaults.BorderWidth;
        private int m_gutterWidth = Defaults.GutterWidth;
        /// <summary>
        /// Added to the gutter width to give the x position where the horizontal connectors end.
        /// </summary>
        private ushort m_gutterLineExtension = Defaults.GutterLineExtension;
        private LineStyle m_gutterLineStyle = Defaults.GutterLineStyle;
        /// <summary>
        /// Vertical gap between the two horizontal connectors around the panel's middle; it is
        /// halved with integer division on each side.
        /// </summary>
        private ushort m_gutterLineSpace = Defaults.GutterLineSpace;
        private ImageList m_imageList = (ImageList)Defaults.NullObject;
        private int m_imageIndex = Defaults.ImageIndex;
        private Color m_mouseDownBackColor;
        private Color m_mouseDownBorderColor;
        private Color m_mouseOverBackColor;
        private Color m_mouseOverBorderColor;
        /// <summary>
        /// Hover, press and click flags shared by every child's mouse handlers and read by
        /// OnPanel_Paint.
        /// </summary>
        private bool m_mouseOver = false;
        private bool m_mouseDown = false;
        private bool m_mouseClicked = false;
        #endregion local
        #endregion fields
        #region constructors
        /// <summary>
        /// InitializeComponent must run first, because UpdateLayout reads m_label and m_pictureBox.
        /// </summary>
        public DeviceExplorerItem(int itemID)
        {
            InitializeComponent();
            m_itemID = itemID;
            m_mouseDownBackColor = Color.FromName(Defaults.MouseDownBackColor);
            m_mouseDownBorderColor = Color.FromName(Defaults.MouseDownBorderColor);
            m_mouseOverBackColor = Color.FromName(Defaults.MouseOverBackColor);
            m_mouseOverBorderColor = Color.FromName(Defaults.MouseOverBorderColor);
            // Gives the new item its minimum and maximum size for the empty text and no image
            // list.
            UpdateLayout();
            return;
        }
        /// <summary>
        /// The parameterless form gives ItemID 0.
        /// </summary>
        public DeviceExplorerItem() : this(0)
        {
            return;
        }
        #endregion constructors
        #region event handlers
        /// <summary>
        /// Records that a full click happened. Windows Forms raises MouseClick before MouseUp, so
        /// the flag is set by the time OnUserControl_MouseUp checks it.
        /// </summary>
        private void OnUserControl_MouseClick(object sender, MouseEventArgs e)
        {
            m_mouseClicked = true;
            return;
        }
        /// <summary>
        /// Press state switches the painted colors to the MouseDown pair.
        /// </summary>
        private void OnUserControl_MouseDown(object sender, MouseEventArgs e)
        {
            m_mouseDown = true;
            Refresh();
            return;
        }
        /// <summary>
        /// Enter and leave from any of the three children toggle one shared flag.
        /// </summary>
        private void OnUserControl_MouseEnter(object sender, EventArgs e)
        {
            m_mouseOver = true;
            Refresh();
            return;
        }
        private void OnUserControl_MouseLeave(object sender, EventArgs e)
        {
            m_mouseOver = false;
            Refresh();
            return;
        }
        private void OnUserControl_MouseUp(object sender, MouseEventArgs e)
        {
            m_mouseDown = false;
            Refresh();
            // Raises this control's Click, so a subscriber on the item gets one Click whichever
            // child was hit. The flag is then cleared so a later press without a click raises
            // none.
            if (m_mouseClicked) this.OnClick(e);
            m_mouseClicked = false;
            return;
        }
        /// <summary>
        /// When hovered and not pressed, the whole panel gets an orange vertical gradient, then a
        /// rectangle 3 pixels smaller on each side is filled with MouseOverBackColor, leaving a
        /// 3-pixel gradient rim. When pressed, the whole rectangle is filled with
        /// MouseDownBackColor. A border is drawn in either case, and gutter lines follow when
        /// enabled.
        /// </summary>
        private void OnPanel_Paint(object sender, PaintEventArgs e)
        {
            Rectangle borderRect;
            Rectangle controlRect = new Rectangle(0, 0, m_panel.Width, m_panel.Height);
            if (m_mouseOver)
            {
                borderRect = new Rectangle(controlRect.Location, controlRect.Size);
                Color backColor = m_mouseDown ? m_mouseDownBackColor : m_mouseOverBackColor;
                if (m_mouseDown == false)
                {
                    Color lowGradientColor = ControlPaint.Light(Color.Orange);
                    using (LinearGradientBrush backBrush = new LinearGradientBrush(borderRect, ControlPaint.LightLight(lowGradientColor), lowGradientColor, LinearGradientMode.Vertical))
                    {
                        e.Graphics.FillRectangle(backBrush, borderRect);
                    }
                    borderRect.Inflate(-3, -3);
                }
                using (Brush b = new SolidBrush(backColor))
                {
                    e.Graphics.FillRectangle(b, borderRect);
                }
            }
            if (m_mouseOver)
            {
                Color borderColor = m_mouseDown ? m_mouseDownBorderColor : m_mouseOverBorderColor;
                ControlPaint.DrawBorder(e.Graphics, controlRect, borderColor, ButtonBorderStyle.Solid);
            }
            // Gutter lines need both a nonzero gutter and a style other than None.
            if (m_gutterWidth == 0) return;
            if (m_gutterLineStyle == LineStyle.None) return;
            Graphics g = e.Graphics;
            // pX is where the horizontal connectors end, and x, half of it, is where the vertical
            // line runs. For example, with Left 0, gutter 10 and extension 0, pX is 10 and x is 5.
            int pX = m_panel.Left + m_gutterWidth + m_gutterLineExtension;
            int x = pX / 2;
            int y1 = m_panel.Top;
            int y2 = m_panel.Top + m_panel.Height;
            // With Top 0, height 40 and line space 6, middle is 20, so y1h is 17 and y2h is 23. A
            // space of 5 gives 2 on each side, a gap of 4.
            int middle = y2 / 2;
            int y1h = (int)middle - m_gutterLineSpace / 2;
            int y2h = (int)middle + m_gutterLineSpace / 2;
            using (Pen gutterPen = new Pen(this.ForeColor))
            {
                gutterPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                // First and Middle draw the vertical line from the lower connector down to the
                // bottom edge. Middle and Last draw it from the top edge down to the upper
                // connector. Middle therefore links both ways, First only downward and Last only
                // upward.
                if (m_gutterLineStyle == LineStyle.First || m_gutterLineStyle == LineStyle.Middle)
                {
                    g.DrawLine(gutterPen, x, y2h, x, y2);
                    g.DrawLine(gutterPen, x, y2h, pX, y2h);
                }
                if (m_gutterLineStyle == LineStyle.Middle || m_gutterLineStyle == LineStyle.Last)
                {
                    g.DrawLine(gutterPen, x, y1, x, y1h);
                    g.DrawLine(gutterPen, x, y1h, pX, y1h);
                }
            }
            return;
        }
        #endregion event handlers
        #region methods
        /// <summary>
        /// An unchanged index returns early, and anything below -1 becomes -1. An index past the
        /// list's end is stored, but UpdateImage then shows no image.
        /// </summary>
        private void SetImageIndex(int index)
        {
            if (m_imageIndex == index) return;
            if (index < -1) index = Defaults.ImageIndex;
            m_imageIndex = index;
            UpdateImage();
            return;
        }
        /// <summary>
        /// Clearing the list resets the index to -1, and an index beyond a new list's count is
        /// reset as well. Both cases refresh the picture box and layout.
        /// </summary>
        private void SetImageList(ImageList list)
        {
            if (m_imageList == list) return;
            m_imageList = list;
            if (m_imageList == null)
            {
                m_imageIndex = Defaults.ImageIndex;
            }
            else
            {
                if (m_imageIndex >= m_imageList.Images.Count) m_imageIndex = Defaults.ImageIndex;
            }
            UpdateImage();
            return;
        }
        /// <summary>
        /// Picks an image only for an index inside the list and otherwise puts null in the picture
        /// box. Layout still reserves ImageSize whenever a list is set, even when no image is
        /// shown.
        /// </summary>
        private void UpdateImage()
        {
            Image image = (Image)Defaults.NullObject;
            if (m_imageList != null)
            {
                if (m_imageIndex >= 0 && m_imageIndex < m_imageList.Images.Count)
                {
                    image = m_imageList.Images[m_imageIndex];
                }
            }
            m_pictureBox.Image = image;
            UpdateLayout();
            return;
        }
        /// <summary>
        /// Width is the gutter plus the image width plus the label width, and height is the larger
        /// of label and image. Control padding, two borders and two paddings are then added. For
        /// example, gutter 10, no list and a measured label of 100 by 45 give 105 by 47, so the
        /// minimum size is 121 by 53.
        /// </summary>
        private void UpdateLayout()
        {
            int iWidth = 0;
            int iHeight = 0;
            if (m_imageList != null)
            {
                iWidth = m_imageList.ImageSize.Width;
                iHeight = m_imageList.ImageSize.Height;
            }
            // MeasureString uses the screen's Graphics: this runs from the constructor too, and a
            // handle created there, before the item has a parent, is never placed under Mono.
            Graphics g = Graphics.FromHwnd(IntPtr.Zero);
            SizeF labelSize = g.MeasureString(m_label.Text, m_label.Font);
            g.Dispose();
            // Adds a 5% margin to the measured text; the cast truncates, so 47.25 becomes 47.
            int lWidth = (int)(1.05f * labelSize.Width);
            int lHeight = (int)(1.05f * labelSize.Height);
            int desiredWidth = m_gutterWidth + iWidth + lWidth;
            int desiredHeight = Math.Max(lHeight, iHeight);
            int sBorders = 2 * m_borderWidth;
            int lBorders = 2 * m_borderPadding;
            desiredWidth += this.Padding.Horizontal + sBorders + lBorders;
            desiredHeight += this.Padding.Vertical + sBorders + lBorders;
            this.MinimumSize = new Size(desiredWidth, desiredHeight);
            // A maximum width of 0 leaves the width unlimited, while the height is pinned, so the
            // item can stretch only horizontally.
            this.MaximumSize = new Size(0, desiredHeight);
            m_pictureBox.Left = m_borderWidth + m_borderPadding + m_gutterWidth;
            // Centres the picture box vertically within the desired height.
            m_pictureBox.Top = (desiredHeight - iHeight) / 2;
            m_pictureBox.Width = iWidth;
            m_pictureBox.Height = iHeight;
            // The label starts right after the picture box with no gap. Without an image list the
            // picture box is 0 wide, so the label sits at the gutter's edge.
            m_label.Left = m_pictureBox.Left + m_pictureBox.Width;
            m_label.Top = (desiredHeight - lHeight) / 2;
            m_label.Height = lHeight;
            m_label.Width = lWidth;
            this.Invalidate();
            return;
        }
        /// <summary>
        /// Each line is appended with a trailing line break, so the label always holds three line
        /// breaks, even when the lines are empty.
        /// </summary>
        private void UpdateText()
        {
            StringBuilder sb = new StringBuilder(100);
            sb.AppendLine(m_line1);
            sb.AppendLine(m_line2);
            sb.AppendLine(m_line3);
            m_label.Text = sb.ToString();
            UpdateLayout();
            return;
        }
        /// <summary>
        /// Padding is part of the desired size, so a change must re-run the layout.
        /// </summary>
        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            UpdateLayout();
            return;
        }
        #region inner types
        /// <summary>
        /// Where the item sits in a chain of connected items, and so which gutter connectors
        /// OnPanel_Paint draws.
        /// </summary>
        public enum LineStyle
        {
            None, 
            First,
            Middle,
            Last
        }
        #endregion inner types
        #endregion methods
        #region properties
        /// <summary>
        /// Only painting uses this value, so a Refresh is enough and layout is left alone.
        /// </summary>
        [DefaultValue(Defaults.GutterLineExtension)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public ushort GutterLineExtension
        {
            get { return m_gutterLineExtension; }
            set 
            {
                m_gutterLineExtension = value;
                Refresh();
            }
        }
        [DefaultValue(Defaults.GutterLineSpace)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public ushort GutterLineSpace
        {
            get { return m_gutterLineSpace; }
            set 
            {
                m_gutterLineSpace = value;
                Refresh();
            }
        }
        [DefaultValue(Defaults.GutterLineStyle)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public LineStyle GutterLineStyle
        {
            get { return m_gutterLineStyle; }
            set 
            {
                m_gutterLineStyle = value;
                Refresh();
            }
        }
        /// <summary>
        /// Negative widths are clamped to 0. A layout pass is needed because the gutter shifts the
        /// picture box and label and changes the minimum width.
        /// </summary>
        [DefaultValue(Defaults.GutterWidth)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int GutterWidth
        {
            get { return m_gutterWidth; }
            set
            {
                if (value < 0) value = 0;
                m_gutterWidth = value;
                UpdateLayout();
            }
        }
        /// <summary>
        /// Routed through SetImageIndex, which clamps the value and refreshes the image.
        /// </summary>
        [DefaultValue(Defaults.ImageIndex)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public int ImageIndex
        {
            get { return m_imageIndex; }
            set
            {
                SetImageIndex(value);
            }
        }
        [DefaultValue(Defaults.NullObject)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public ImageList ImageList
        {
            get { return m_imageList; }
            set
            {
                SetImageList(value);
            }
        }
        public int ItemID
        {
            get { return m_itemID; }
        }
        /// <summary>
        /// Null is stored as an empty string. Each set rebuilds the whole label text and reruns the
        /// layout.
        /// </summary>
        [DefaultValue(Defaults.EmptyString)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string Line1
        {
            get { return m_line1; }
            set
            {
                if (value == null) value = Defaults.EmptyString;
                m_line1 = value;
                UpdateText();
            }
        }
        [DefaultValue(Defaults.EmptyString)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string Line2
        {
            get { return m_line2; }
            set
            {
                if (value == null) value = Defaults.EmptyString;
                m_line2 = value;
                UpdateText();
            }
        }
        [DefaultValue(Defaults.EmptyString)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string Line3
        {
            get { return m_line3; }
            set
            {
                if (value == null) value = Defaults.EmptyString;
                m_line3 = value;
                UpdateText();
            }
        }
        /// <summary>
        /// The DefaultValue is given as a color name, matching the Color.FromName value the
        /// constructor assigns. An equal value returns before invalidating.
        /// </summary>
        [DefaultValue(typeof(Color), Defaults.MouseDownBackColor)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color MouseDownBackColor
        {
            get { return m_mouseDownBackColor; }
            set
            {
                if (m_mouseDownBackColor == value) return;
                m_mouseDownBackColor = value;
                this.Invalidate();
            }
        }
        [DefaultValue(typeof(Color), Defaults.MouseDownBorderColor)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color MouseDownBorderColor
        {
            get { return m_mouseDownBorderColor; }
            set
            {
                if (m_mouseDownBorderColor == value) return;
                m_mouseDownBorderColor = value;
                this.Invalidate();
            }
        }
        [DefaultValue(typeof(Color), Defaults.MouseOverBackColor)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color MouseOverBackColor
        {
            get { return m_mouseOverBackColor; }
            set
            {
                if (m_mouseOverBackColor == value) return;
                m_mouseOverBackColor = value;
                this.Invalidate();
            }
        }
        [DefaultValue(typeof(Color), Defaults.MouseOverBorderColor)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color MouseOverBorderColor
        {
            get { return m_mouseOverBorderColor; }
            set
            {
                if (m_mouseOverBorderColor == value) return;
                m_mouseOverBorderColor = value;
                this.Invalidate();
            }
        }
        #endregion properties
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the child controls are in this
            // control's Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel fills the control and receives the highlight painting. All three children wire
        /// the same five mouse handlers, so they share one hover and press state. The sizes and
        /// locations set here are overwritten by UpdateLayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_panel = new System.Windows.Forms.Panel();
            this.m_label = new System.Windows.Forms.Label();
            this.m_pictureBox = new System.Windows.Forms.PictureBox();
            this.m_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_panel
            // 
            this.m_panel.Controls.Add(this.m_label);
            this.m_panel.Controls.Add(this.m_pictureBox);
            this.m_panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panel.Location = new System.Drawing.Point(0, 0);
            this.m_panel.Name = "m_panel";
            this.m_panel.Size = new System.Drawing.Size(228, 75);
            this.m_panel.TabIndex = 0;
            this.m_panel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPanel_Paint);
            this.m_panel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnUserControl_MouseClick);
            this.m_panel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnUserControl_MouseDown);
            this.m_panel.MouseEnter += new System.EventHandler(this.OnUserControl_MouseEnter);
            this.m_panel.MouseLeave += new System.EventHandler(this.OnUserControl_MouseLeave);
            this.m_panel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnUserControl_MouseUp);
            // 
            // m_label
            // 
            this.m_label.BackColor = System.Drawing.Color.Transparent;
            this.m_label.Location = new System.Drawing.Point(125, 12);
            this.m_label.Name = "m_label";
            this.m_label.Size = new System.Drawing.Size(91, 50);
            this.m_label.TabIndex = 3;
            this.m_label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnUserControl_MouseClick);
            this.m_label.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnUserControl_MouseDown);
            this.m_label.MouseEnter += new System.EventHandler(this.OnUserControl_MouseEnter);
            this.m_label.MouseLeave += new System.EventHandler(this.OnUserControl_MouseLeave);
            this.m_label.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnUserControl_MouseUp);
            // 
            // m_pictureBox
            // 
            this.m_pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.m_pictureBox.Location = new System.Drawing.Point(54, 12);
            this.m_pictureBox.Name = "m_pictureBox";
            this.m_pictureBox.Size = new System.Drawing.Size(55, 50);
            this.m_pictureBox.TabIndex = 2;
            this.m_pictureBox.TabStop = false;
            this.m_pictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnUserControl_MouseClick);
            this.m_pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnUserControl_MouseDown);
            this.m_pictureBox.MouseEnter += new System.EventHandler(this.OnUserControl_MouseEnter);
            this.m_pictureBox.MouseLeave += new System.EventHandler(this.OnUserControl_MouseLeave);
            this.m_pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnUserControl_MouseUp);
            // 
            // DeviceExplorerItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_panel);
            this.Name = "DeviceExplorerItem";
            this.Size = new System.Drawing.Size(228, 75);
            this.m_panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
