/*
 * Draws a rounded-corner frame with a drop shadow, an optionally gradient-filled body and a
 * caption box, and acts as a scrollable container for child controls. OnPaint lays out the frame
 * outline at the shadow position, fills it through PaintPathShadow, then shifts the same path up
 * and left by the shadow offset to fill and stroke the body. DisplayRectangle keeps child layout
 * inside the border, shadow, caption height and corner radius, so it and OnPaint share the border
 * width, shadow offset and radius fields. Each property setter stores a changed value and calls
 * Invalidate; an unchanged value causes no repaint.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LORRIRIA.Controls
{
    /// <summary>
    /// A different type of group box
    /// </summary>
    [ToolboxItem(true)]
    public class GroupBox : ScrollableControl
    {
        private Color m_borderColor;
        private int m_borderWidth;
        /// <summary>
        /// The requested radius: OnPaint caps the radius it draws with at 45% of the smaller side
        /// of the inset client area, while DisplayRectangle uses this value uncapped.
        /// </summary>
        private float m_cornerRadius;
        private Color m_backGradientStartColor;
        private Color m_backGradientEndColor;
        private GradientType m_backGradientType;
        private Color m_shadowColor;
        /// <summary>
        /// Pixels between shadow and body; it also shrinks the child layout area on the right and
        /// bottom.
        /// </summary>
        private int m_shadowOffset;
        private SmoothingMode m_smoothingMode;
        /// <summary>
        /// When this equals Color.Transparent, OnPaint clips the caption box out of the shadow,
        /// fill and border.
        /// </summary>
        private Color m_textBackColor;

        public GroupBox()
            : base()
        {
            // AllPaintingInWmPaint with OptimizedDoubleBuffer paints the whole control in one
            // buffered pass, and ResizeRedraw repaints on every size change because the outline is
            // computed from the current size.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ContainerControl, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // A transparent back color is allowed by SupportsTransparentBackColor, so the area
            // outside the rounded path shows the parent.
            BackColor = Color.Transparent;
            m_backGradientStartColor = SystemColors.Control;
            m_backGradientEndColor = SystemColors.ControlLightLight;
            m_backGradientType = GradientType.None;
            m_borderColor = SystemColors.ControlDarkDark;
            m_borderWidth = 1;
            m_cornerRadius = 20;
            m_shadowColor = SystemColors.ControlDark;
            m_shadowOffset = 5;
            m_smoothingMode = SmoothingMode.AntiAlias;
            m_textBackColor = SystemColors.Control;
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle rect = base.DisplayRectangle;
                int textHeight = (int)Math.Ceiling(Font.GetHeight());
                // Worked example: base rectangle (0,0,200,100), a font height of 13.2 rounding up
                // to 14, border 1, shadow 5 gives (1, 17, 193, 77).
                Rectangle displayRect = new Rectangle(
                    rect.X + m_borderWidth,
                    rect.Top + textHeight + 2 + m_borderWidth,
                    rect.Width - 2 * m_borderWidth - m_shadowOffset,
                    rect.Height - 2 * m_borderWidth - m_shadowOffset - textHeight - 2);
                int cornerDiameter = (int)Math.Ceiling(m_cornerRadius);
                // Inflating by the negative rounded-up radius trims that much from every side:
                // with radius 20 the example becomes (21, 37, 153, 37); a control smaller than
                // these insets yields a zero or negative width or height.
                displayRect.Inflate(-cornerDiameter, -cornerDiameter);
                return displayRect;
            }
        }

        private void PaintPathShadow(Graphics graphics, GraphicsPath path)
        {
            // A PathGradientBrush blends between the path boundary (position 0) and its centre
            // (position 1).
            using (PathGradientBrush brush = new PathGradientBrush(path))
            {
                // Wrap shape around path
                brush.WrapMode = WrapMode.Clamp;

                // Set color blend
                ColorBlend cb = new ColorBlend(3);
                // Transparent at the boundary ramping to full shadow color within the first 2.5%
                // inward gives the shadow a thin soft rim around a solid interior.
                cb.Colors = new Color[] { Color.Transparent, m_shadowColor, m_shadowColor };
                cb.Positions = new float[] { 0f, 0.025f, 1f };
                brush.InterpolationColors = cb;

                graphics.FillPath(brush, path);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            string text = Text;
            Rectangle rect = ClientRectangle;
            // Inset by one pixel, with right and bottom pulled in one more below, so strokes along
            // those edges stay inside the client area.
            rect.Inflate(-1, -1);
            SizeF textSize = e.Graphics.MeasureString(text, Font);
            // The outline is first placed at the shadow position: moved right and down by the
            // shadow offset, with its top edge lowered to half the caption height plus twice the
            // border width.
            float left = (float)rect.Left + m_shadowOffset;
            float right = rect.Right - 1F;
            float top = (float)rect.Top + 2 * m_borderWidth + textSize.Height / 2 + m_shadowOffset;
            float bottom = rect.Bottom - 1F;
            // Example: a 200x100 client gives a 198x98 rect and a cap of 44.1, so the default 20
            // stays; at a client height of 60 the cap is 26.1, so a radius of 30 is drawn as 26.1.
            float maxRadius = 0.45f * Math.Min(rect.Width, rect.Height);
            float radius = m_cornerRadius;

            if (radius > maxRadius)
                radius = maxRadius;
            // Arcs are added with a bounding square of side rightRadius, twice the radius, so each
            // corner curve has the capped radius; leftRadius only sets how far right the caption
            // starts.
            float leftRadius = 1.5f * radius;
            float rightRadius = 2 * radius;

            Rectangle textRect = new Rectangle((int)(rect.X + leftRadius), rect.Y,
                (int)Math.Ceiling(textSize.Width), (int)Math.Ceiling(textSize.Height));
            // The caption box grows by the border width on all sides and then moves down and right
            // by it; the text rectangle only moves, so the text sits inside the box border.
            textRect.Inflate(m_borderWidth, m_borderWidth);
            textRect.Offset(m_borderWidth, m_borderWidth);
            RectangleF textRectF = new RectangleF(rect.X + leftRadius, rect.Y, textSize.Width,
                textSize.Height);
            textRectF.Offset(m_borderWidth, m_borderWidth);

            GraphicsPath path = new GraphicsPath();
            GraphicsPath shadowPath = new GraphicsPath();
            Pen pen = new Pen(m_borderColor, m_borderWidth);
            try
            {
                e.Graphics.SmoothingMode = m_smoothingMode;

                // Four straight edges and four 90-degree arcs run clockwise from the top; with a
                // radius of 0 the arcs are skipped and the lines meet at square corners.
                path.AddLine(left + radius, top, right - radius, top);
                if (radius > 0)
                    path.AddArc(right - rightRadius, top, rightRadius, rightRadius, 270, 90);
                path.AddLine(right, top + radius, right, bottom - radius);
                if (radius > 0)
                    path.AddArc(right - rightRadius, bottom - rightRadius, rightRadius, rightRadius, 0, 90);
                path.AddLine(right - radius, bottom, left + radius, bottom);
                if (radius > 0)
                    path.AddArc(left, bottom - rightRadius, rightRadius, rightRadius, 90, 90);
                path.AddLine(left, bottom - radius, left, top + radius);
                if (radius > 0)
                    path.AddArc(left, top, rightRadius, rightRadius, 180, 90);

                // Excluding the caption box keeps the shadow, fill and border from painting under
                // it.
                if (m_textBackColor == Color.Transparent)
                {
                    e.Graphics.SetClip(textRect, CombineMode.Exclude);
                }

                // The shadow is painted at the offset position first; the path is then shifted
                // back so the body covers it except along the right and bottom.
                PaintPathShadow(e.Graphics, path);
                Matrix transform = new Matrix();
                transform.Translate(-m_shadowOffset, -m_shadowOffset);
                path.Transform(transform);
                // The gradient brush is built over the inset client rectangle, not over the
                // shifted path.
                using (LinearGradientBrush brush =
                    GradientTool.CreateBrush(rect, m_backGradientStartColor, m_backGradientEndColor, m_backGradientType))
                {
                    e.Graphics.FillPath(brush, path);
                }
                e.Graphics.DrawPath(pen, path);

                if (m_textBackColor == Color.Transparent)
                {
                    // Union adds the caption box back into the clip so the caption background and
                    // text can be drawn there.
                    e.Graphics.SetClip(textRect, CombineMode.Union);
                }

                // With a transparent text back color this fill leaves the pixels unchanged, so the
                // frame stays open behind the caption.
                using (SolidBrush backBrush = new SolidBrush(m_textBackColor))
                {
                    e.Graphics.FillRectangle(backBrush, textRect);
                }

                // The caption border and text are drawn only for non-empty text; an empty Text
                // still gets the filled box.
                if (text.Length > 0)
                {
                    e.Graphics.DrawRectangle(pen, textRect);
                    using (Brush brush = new SolidBrush(ForeColor))
                    {
                        e.Graphics.DrawString(text, Font, brush, textRectF);
                    }
                }
            }
            finally
            {
                path.Dispose();
                pen.Dispose();
            }
        }

        /// <summary>
        /// The caption color is applied in OnPaint, so a change needs a repaint.
        /// </summary>
        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(typeof(SystemColors), "ControlLightLight")]
        public Color BackGradientEndColor
        {
            get { return m_backGradientEndColor; }
            set
            {
                if (m_backGradientEndColor == value)
                    return;
                m_backGradientEndColor = value;
                Invalidate();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always), DefaultValue(typeof(SystemColors), "Control"), Browsable(true)]
        public Color BackGradientStartColor
        {
            get { return m_backGradientStartColor; }
            set
            {
                if (m_backGradientStartColor == value)
                    return;
                m_backGradientStartColor = value;
                Invalidate();
            }
        }

        [DefaultValue(typeof(GradientType), "None"), EditorBrowsable(EditorBrowsableState.Always), Browsable(true)]
        public GradientType BackGradientType
        {
            get { return m_backGradientType; }
            set
            {
                if (m_backGradientType == value)
                    return;
                m_backGradientType = value;
                Invalidate();
            }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public Color BorderColor
        {
            get { return m_borderColor; }
            set
            {
                if (m_borderColor == value)
                    return;
                m_borderColor = value;
                Invalidate();
            }
        }

        [DefaultValue(20f), Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public float CornerRadius
        {
            get { return m_cornerRadius; }
            set
            {
                // Negative radii clamp to 0, which draws square corners.
                value = Math.Max(0, value);
                if (value == m_cornerRadius)
                    return;
                m_cornerRadius = value;
                Invalidate();
            }
        }

        [DefaultValue(5), EditorBrowsable(EditorBrowsableState.Always), Browsable(true)]
        public int ShadowOffeset
        {
            get { return m_shadowOffset; }
            set
            {
                // Negative offsets clamp to 0, which puts the shadow directly under the body.
                if (value < 0) value = 0;
                if (m_shadowOffset == value)
                    return;
                m_shadowOffset = value;
                Invalidate();
            }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public Color ShadowColor
        {
            get { return m_shadowColor; }
            set
            {
                if (m_shadowColor == value)
                    return;
                m_shadowColor = value;
                Invalidate();
            }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public Color TextBackColor
        {
            get { return m_textBackColor; }
            set
            {
                if (m_textBackColor == value)
                    return;
                m_textBackColor = value;
                Invalidate();
            }
        }
    }
}
