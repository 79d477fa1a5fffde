/*
 * Renders a glossy round LED in one of three colors, lit or unlit, with an optional glow. The
 * picture is drawn once into a cached bitmap by CreateImage and DrawLed, and OnPaint only copies
 * that bitmap. Each appearance setter and each resize rebuild the cache before repainting. Value
 * picks Color0, Color1 or Color2, On switches between bright and dim shading and turns the glow
 * on, and GlowSize sets the glow's share of the diameter. The control is kept at least 16 pixels
 * each way.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace LORRIRIA.Controls
{
    [ToolboxItem(true)]
    public class Led : Control
    {
        //===========================================================================
        private static class Defaults
        {
            /// <summary>
            /// These feed both the initial state and the DefaultValue attributes; colors are stored
            /// as names and turned into Color values with Color.FromName.
            /// </summary>
            public const float	GlowSize	= 15;
            public const bool	On			= false;
            public const int	Value		= 0;
            public const string Color0		= "Lime";
            public const string Color1		= "Red";
            public const string Color2		= "Yellow";
        }


        //===========================================================================
        private const int MIN_WIDTH  = 16;
        private const int MIN_HEIGHT = 16;

        private bool m_on;
        private int m_value;
        /// <summary>
        /// Cached rendering, sized to the whole control and replaced on each rebuild; null while
        /// the control has no area.
        /// </summary>
        private Image  m_image;
        private float m_glowSize = Defaults.GlowSize;
        /// <summary>
        /// Index i holds Color i, and Value selects which one is drawn.
        /// </summary>
        private Color [] m_colors = new Color[3];

        //===========================================================================
        public Led()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ContainerControl, false);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            
			Color0		= Color.FromName(Defaults.Color0);
			Color1		= Color.FromName(Defaults.Color1);
			Color2		= Color.FromName(Defaults.Color2);
            
			CreateImage();
        }

        //===========================================================================
        private void CreateImage()
        {
            // The previous bitmap is disposed before it is replaced, releasing its GDI+ resources.
            // A zero width or height leaves no image, and OnPaint then draws nothing.
            if (m_image != null)
                m_image.Dispose();
            if (Width == 0 || Height == 0)
            {
                m_image = null;
            }
            else
            {
                // Premultiplied 32-bit ARGB keeps an alpha channel, so the area around the round
                // LED and its glow can stay transparent.
                m_image = new Bitmap(
                    Width, 
                    Height, 
                    PixelFormat.Format32bppPArgb);
                Graphics g = Graphics.FromImage(m_image);
                DrawLed(g);
                g.Dispose();
            }
        }


        //===========================================================================
        private void DrawLed(Graphics g)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.FillRectangle(Brushes.Transparent, 0, 0, m_image.Width, m_image.Height);
            
            RectangleF rect = GetLedRectangle();

            // A value outside 0 to 2 takes the nearest color.
            Color baseColor = m_colors[Math.Max(0, Math.Min(m_value, m_colors.Length - 1))];
            // dark1Color, a half-lightened base, tints only the glow. When lit, the body runs from
            // a lightened center to a darkened rim; when unlit, from a dimmed center to a rim
            // darkened by 0.75.
            Color dark1Color = ControlPaint.Light(baseColor, 0.5f);
            Color lightColor = m_on 
                ? ControlPaint.Light(baseColor)
                : ControlPaint.Light(ControlPaint.Dark(baseColor, 0.5f),0.25f);
            Color darkColor  = m_on 
                ? ControlPaint.Dark(baseColor)
                : ControlPaint.Dark(baseColor, 0.75f);
            
            float glowWidth;
            // The glow takes GlowSize percent of the diameter, capped at 50; a 30-pixel LED at the
            // default 15 gets 4.5 pixels.
            glowWidth = Math.Min(m_glowSize, 50f) / 100 * rect.Width;

            #region Glow

            if (m_on)
            {
                // The glow fills the whole square's ellipse before the body is drawn over its
                // middle, so only the outer band of it stays visible.
                GraphicsPath path = new GraphicsPath();
                path.AddEllipse(rect);
            
                PathGradientBrush brush = new PathGradientBrush(path);
                
                ColorBlend blend = new ColorBlend();
                blend.Colors = new Color[] { Color.Transparent, Color.FromArgb(100, dark1Color), Color.Transparent };
                // The peak of the glow sits at the glow width over the radius, measured from the
                // edge of the ellipse. With 4.5 of 15 that is 0.3; a GlowSize above 50 is drawn as
                // 50, which keeps this at most 1.
                blend.Positions = new float[] { 0, glowWidth / (rect.Width /2), 1 };
                brush.InterpolationColors = blend;
                
                g.FillPath(brush, path);
            }

            #endregion

            #region Border ring

            // The body sits inside the glow band on every side, so a 30-pixel square becomes 21.
            // The inset applies even when the LED is off, so the body keeps its size when On
            // toggles. At a GlowSize of 50 or more the body shrinks to zero width.
            rect.Inflate(-glowWidth, -glowWidth);
            
            // Dark base ring
            RectangleF rect2 = rect;

			Brush	brush1;
			brush1 = new SolidBrush(darkColor);
            g.FillEllipse(brush1, rect2);

            // Dark gradient
            RectangleF rect3 = rect2;
            // The one-pixel inset leaves a thin solid ring of darkColor around the gradient body.
            rect3.Inflate(-1, -1);

            GraphicsPath path2 = new GraphicsPath();
            path2.AddEllipse(rect3);
            PathGradientBrush brush2 = new PathGradientBrush(path2);
            brush2.CenterPoint = new PointF(rect3.Left + rect3.Width/2, rect3.Top + rect3.Height/2);
            brush2.CenterColor = lightColor;

            if (m_on)
            {
                brush2.SurroundColors = new Color[] { Color.FromArgb(75,baseColor) };
            }
            else
            {
                brush2.SurroundColors = new Color[] { Color.FromArgb(25,baseColor) };
            }
            // A FocusScales of 0.1 holds the center color over the innermost tenth before it
            // starts blending toward the rim.
            brush2.FocusScales = new PointF(0.1f,0.1f);

            g.FillPath(brush2, path2);

            #endregion

            #region Highlight

            // The highlight is an ellipse half as wide and a third as tall as the body, centered
            // horizontally and one pixel below its top. It fades from near-opaque white (silver
            // when off) to transparent.
            RectangleF rectHigh = rect3;
            rectHigh.Y += 1;
            rectHigh.X = rect3.X + rect3.Width / 4;
            rectHigh.Height = rect3.Height / 3;
            rectHigh.Width  = rect3.Width / 2;
            Color highlightColor = m_on ? Color.White : Color.Silver;
            
            GraphicsPath highPath = new GraphicsPath();
            highPath.AddEllipse( rectHigh );

            PathGradientBrush highBrush = new PathGradientBrush(highPath);
            highBrush.CenterColor = Color.FromArgb(225,highlightColor);
            highBrush.SurroundColors = new Color[] { Color.Transparent };
            g.FillPath(highBrush,highPath);

            #endregion
        }


        //===========================================================================
        private RectangleF GetLedRectangle()
        {
            Rectangle displayRect = this.DisplayRectangle;
            RectangleF newRect = new RectangleF(
                displayRect.Left, 
                displayRect.Top, 
                displayRect.Width, 
                displayRect.Height);
            // This finds the largest square centered in the inset display area: a 40x20 control
            // has a display area of (1,1,38,18) and gets a square of side 18 at (11,1).
            float radius = Math.Min(newRect.Width, newRect.Height);
            newRect.X += (newRect.Width - radius)/2;
            newRect.Y += (newRect.Height - radius)/2;
            newRect.Width = radius;
            newRect.Height = radius;
            return newRect;
        }


        //===========================================================================
        private float GetRadius(RectangleF rect)
        {
            return Math.Min(rect.Width, rect.Height) / 2;
        }


        //===========================================================================
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated (e);
        }


        //===========================================================================
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Setting Width or Height here raises another resize, which rebuilds the cache again
            // at the corrected size.
            if (this.Width < MIN_WIDTH)
            {
                this.Width = MIN_WIDTH;
            }
            if (this.Height < MIN_HEIGHT)
            {
                this.Height = MIN_HEIGHT;
            }
            // Every resize rebuilds the bitmap at the new size, since OnPaint draws it unscaled.
            CreateImage();
        }


        //===========================================================================
        public override Size MinimumSize
        {
            get
            {
                // The getter always reports 16x16, whatever the setter stored in the base.
                return new Size(MIN_WIDTH, MIN_HEIGHT);
            }
            set
            {
                // Values below the limits are raised to 16 before they reach the base.
                if (value.Width < MIN_WIDTH)
                {
                    value.Width = MIN_WIDTH;
                }
                if (value.Height < MIN_HEIGHT)
                {
                    value.Height = MIN_HEIGHT;
                }
                base.MinimumSize = value;
            }
        }


        //===========================================================================
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint (e);

            if (m_image != null)
            {
                // The cached image is drawn at its own pixel size at the control's origin.
                e.Graphics.DrawImageUnscaled(m_image, 0, 0);
            }
        }


        //===========================================================================
        protected override void Dispose(bool disposing)
        {
            if (disposing && m_image != null)
                m_image.Dispose();
            base.Dispose(disposing);
        }

        //===========================================================================
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                // One pixel of margin on each side keeps the antialiased rim from being cut off at
                // the control's edges.
                r.Inflate(-1,-1);
                return r;
            }
        }

        //===========================================================================
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(typeof(Color), Defaults.Color0)]
        public Color Color0
        {
            get { return m_colors[0]; }
            set 
            { 
                // Each color setter rebuilds only when the color changes, so assigning the same
                // value costs no redraw.
                if(m_colors[0] == value)
                    return;
                m_colors[0] = value;
                CreateImage();
                Invalidate();
            }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(typeof(Color),Defaults.Color1)]
        public Color Color1
        {
            get { return m_colors[1]; }
            set 
            { 
                if(m_colors[1] == value)
                    return;
                m_colors[1] = value;
                CreateImage();
                Invalidate();
            }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(typeof(Color),Defaults.Color2)]
        public Color Color2
        {
            get { return m_colors[2]; }
            set 
            { 
                if(m_colors[2] == value)
                    return;
                m_colors[2] = value;
                CreateImage();
                Invalidate();
            }
        }
        
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(Defaults.GlowSize)]
        public float GlowSize
        {
            get { return m_glowSize; }
            set
            {
                // The comparison happens before clamping, so an out-of-range value triggers a
                // rebuild even if it clamps to the current size. Stored values stay within 0 to
                // 100, though values above 50 draw the same as 50.
                if(m_glowSize == value)
                    return;
                if(value < 0)
                    value = 0;
                if(value > 100)
                    value = 100;
                m_glowSize = value;
                CreateImage();
                Invalidate();
            }
        }
        
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(Defaults.On)]
        public bool On
        {
            get { return m_on; }
            set 
            { 
                // Toggling On rebuilds the bitmap, since lit and unlit differ in shading,
                // highlight and glow.
                if (m_on == value)
                    return;
                m_on = value;
                CreateImage();
                Invalidate();
            }
        }
        
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(Defaults.Value)]
        public int Value
        { 
            get { return m_value; }
            set 
            { 
                // Any integer is stored as given; only the color lookup in DrawLed limits it.
                if (m_value == value)
                    return;
                m_value = value;
                CreateImage();
                Invalidate();
            }
        }

        //===========================================================================
        public void SetValue(bool value)
        {
            // false selects Color0 and true selects Color1, which by default are lime and red.
            Value = value ? 1 : 0;
        }
    }
}
