/*
 * Draws a round LED indicator into a cached bitmap and paints that bitmap unscaled. Every setter
 * that changes the look (the three colors, glow size, on state and value) rebuilds the bitmap
 * through CreateImage and then invalidates. Resizing also rebuilds it, after raising the size to
 * at least 16x16. Value picks which of the three colors is drawn, clamped to the array's range. On
 * switches between a glowing lit look and a dimmed unlit one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace LORRIRIA.Controls
{
	[ToolboxItem(true)]

	public class Led : Control
	{
		/// <summary>
		/// These constants feed the DefaultValue attributes; the designer turns the color names
		/// into Color values.
		/// </summary>
		static class Defaults
		{
			public const float GlowSize = 15f;
			public const bool On = false;
			public const int Value = 0;
			public const string Color0 = "Lime";
			public const string Color1 = "Red";
			public const string Color2 = "Yellow";
		}

		private const int MIN_WIDTH = 16;
		private const int MIN_HEIGHT = 16;

		private Image m_image;
		/// <summary>
		/// Indexed by Value at draw time; entries 0 to 2 back Color0, Color1 and Color2.
		/// </summary>
		private Color[] m_colors = new Color[3];
		/// <summary>
		/// Percentage of the LED diameter. The setter allows 0 to 100, but DrawLed uses at most 50.
		/// </summary>
		private float m_glowSize = 15;
		private bool m_on = false;
		private int m_value = 0;

		public Led()
		{
			// Double-buffered, non-focusable painting that repaints on resize and allows a
			// transparent BackColor.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ContainerControl, false);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, false);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// Each assignment differs from the array's empty default entries, so every setter runs
			// and rebuilds the image.
			Color0 = Color.FromName("Lime");
			Color1 = Color.FromName("Red");
			Color2 = Color.FromName("Yellow");
			CreateImage();
		}

		#region Code
		void CreateImage()
		{
			// The old bitmap is released before it is replaced. With a zero width or height
			// m_image stays null, and OnPaint then draws nothing.
			if (m_image != null) m_image.Dispose();
			if (Width == 0 || Height == 0)
			{
				m_image = null;
				return;
			}
			// The bitmap matches the control's size, so OnPaint can copy it at 0,0 with no
			// scaling.
			m_image = new Bitmap(Width, Height, PixelFormat.Format32bppPArgb);
			Graphics g = Graphics.FromImage(m_image);
			DrawLed(g);
			g.Dispose();
		}

		void DrawLed(Graphics g)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.FillRectangle(Brushes.Transparent, 0, 0, m_image.Width, m_image.Height);
			RectangleF rect = GetLedRectangle();
			// Value is clamped into 0..2 here rather than in its setter: Value 5 draws Color2 and
			// Value -1 draws Color0.
			Color color = m_colors[Math.Max(0, Math.Min(m_value, m_colors.Length - 1))];
			Color colorHigh = ControlPaint.Light(color, 0.5f);
			// When off, the center color is darkened and then lightened slightly, so the LED reads
			// as dim but still tinted.
			Color colorLight = m_on ? ControlPaint.Light(color) : ControlPaint.Light(ControlPaint.Dark(color, 0.5f), 0.25f);
			Color colorDark = m_on ? ControlPaint.Dark(color) : ControlPaint.Dark(color, 0.75f);
			Color colorDarker = ControlPaint.Dark(color, 0.5f);
			// Glow band width in pixels. With GlowSize 15 and a 40-pixel diameter, offset = 0.15 *
			// 40 = 6. A GlowSize of 80 is treated as 50.
			float offset = (Math.Min(m_glowSize, 50f) / 100) * rect.Width;

			#region Create Rectangles

			// Glow effect
			if (m_on)
			{
				GraphicsPath glowPath = new GraphicsPath();
				glowPath.AddEllipse(rect);
				PathGradientBrush glowBrush = new PathGradientBrush(glowPath);
				ColorBlend colorblend = new ColorBlend();
				colorblend.Colors = new[] { Color.Transparent, Color.FromArgb(100, colorHigh), Color.Transparent };
				// Gradient positions run from the ellipse edge (0) to its center (1). The glow
				// peaks at offset / radius, so 6 / 20 = 0.3 of the way in, and fades to
				// transparent at both ends.
				colorblend.Positions = new[] { 0.0f, offset / (rect.Width / 2.0f), 1.0f };
				glowBrush.InterpolationColors = colorblend;
				g.FillPath(glowBrush, glowPath);
			}

			// The body shrinks by the glow width on every side, so a 40-pixel LED with offset 6
			// gets a 28-pixel body inside the glow.
			rect.Inflate(-offset, -offset);
			RectangleF outerRing = rect;

			// outer ring
			Brush brushOuterRing = new SolidBrush(colorDark);
			g.FillEllipse(brushOuterRing, outerRing);

			// inner ring
			RectangleF innerRing = outerRing;
			// The gradient fill sits one pixel inside the outer ring, leaving a one-pixel
			// colorDark rim.
			innerRing.Inflate(-1, -1);
			GraphicsPath pathInnerRing = new GraphicsPath();
			pathInnerRing.AddEllipse(innerRing);
			PathGradientBrush brushInnerRing = new PathGradientBrush(pathInnerRing);
			// The gradient is centered on the inner ring, so the light center color fades evenly
			// toward the translucent edge.
			brushInnerRing.CenterPoint = new PointF(innerRing.Left + innerRing.Width / 2, innerRing.Top + innerRing.Height / 2);
			brushInnerRing.CenterColor = colorLight;
			if (m_on)
				brushInnerRing.SurroundColors = new[] { Color.FromArgb(75, color) };
			else
				brushInnerRing.SurroundColors = new[] { Color.FromArgb(25, color) };
			// kinda fake diffuse lighting
			brushInnerRing.FocusScales = new PointF(0.1f, 0.1f);
			g.FillPath(brushInnerRing, pathInnerRing);

			// White Shine
			RectangleF shine = innerRing;
			// The highlight is an ellipse one pixel below the top edge. It is half the inner
			// ring's width, centered horizontally, and a third of its height.
			shine.Y += 1;
			shine.X = innerRing.X + (innerRing.Width / 4);
			shine.Height = (innerRing.Height / 3);
			shine.Width = innerRing.Width / 2;
			Color whiteShine = m_on ? Color.White : Color.Silver;
			GraphicsPath pathShine = new GraphicsPath();
			pathShine.AddEllipse(shine);
			PathGradientBrush brushShine = new PathGradientBrush(pathShine);
			brushShine.CenterColor = Color.FromArgb(225, whiteShine);
			brushShine.SurroundColors = new[] { Color.Transparent };
			g.FillPath(brushShine, pathShine);
			#endregion
		}

		RectangleF GetLedRectangle()
		{
			// Returns the largest square centered in DisplayRectangle. For a 60x40 area the
			// diameter is 40 and X moves right by 10.
			RectangleF rect = DisplayRectangle;
			float diameter = Math.Min(rect.Width, rect.Height);
			rect.X += (rect.Width - diameter) / 2;
			rect.Y += (rect.Height - diameter) / 2;
			rect.Width = diameter;
			rect.Height = diameter;
			return rect;
		}

		float GetRadius(RectangleF rect)
		{
			return Math.Min(rect.Width, rect.Height) / 2;
		}
		#endregion

		#region Event Handlers
		protected override void OnInvalidated(InvalidateEventArgs e)
		{
			base.OnInvalidated(e);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// The 16x16 floor is applied before CreateImage, so the bitmap is built for the
			// corrected size.
			if (Width < MIN_WIDTH) Width = MIN_WIDTH;
			if (Height < MIN_HEIGHT) Height = MIN_HEIGHT;
			CreateImage();
		}

		public override Size MinimumSize
		{
			// The getter always reports 16x16, whatever was assigned.
			get { return new System.Drawing.Size(MIN_WIDTH, MIN_HEIGHT); }
			set
			{
				// Smaller values are raised to the 16-pixel floor before reaching the base
				// control.
				if (value.Width < MIN_WIDTH) value.Width = MIN_WIDTH;
				if (value.Height < MIN_HEIGHT) value.Height = MIN_HEIGHT;
				base.MinimumSize = value;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_image != null) e.Graphics.DrawImageUnscaled(m_image, 0, 0);
		}

		protected override void Dispose(bool disposing)
		{
			// Only the cached bitmap is owned here; everything else is left to the base class.
			if (disposing && m_image != null) m_image.Dispose();
			base.Dispose(disposing);
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Insets the area by one pixel on every side, which keeps the LED and its glow off the
		/// control's border.
		/// </summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle bounds = base.DisplayRectangle;
				bounds.Inflate(-1, -1);
				return bounds;
			}
		}

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(typeof(Color), Defaults.Color0)]
		public Color Color0
		{
			get { return m_colors[0]; }
			set
			{
				// An unchanged color returns early, so the bitmap is not rebuilt needlessly.
				if (m_colors[0] == value) return;
				m_colors[0] = value;
				CreateImage();
				Invalidate();
			}
		}

		[DefaultValue(typeof(Color), Defaults.Color1)]
		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		public Color Color1
		{
			get { return m_colors[1]; }
			set
			{
				if (m_colors[1] == value) return;
				m_colors[1] = value;
				CreateImage();
				Invalidate();
			}
		}

		[DefaultValue(typeof(Color), Defaults.Color2)]
		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		public Color Color2
		{
			get { return m_colors[2]; }
			set
			{
				if (m_colors[2] == value) return;
				m_colors[2] = value;
				CreateImage();
				Invalidate();
			}
		}

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(15f)]
		public float GlowSize
		{
			get { return m_glowSize; }
			set
			{
				if (m_glowSize == value) return;
				// Stored values stay within 0..100.
				if (value < 0) value = 0;
				if (value > 100) value = 100;
				m_glowSize = value;
				CreateImage();
				Invalidate();
			}
		}

		[DefaultValue(false)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
		public bool On
		{
			get { return m_on; }
			set
			{
				if (m_on == value) return;
				m_on = value;
				CreateImage();
				Invalidate();
			}
		}

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(0)]
		public int Value
		{
			get { return m_value; }
			set
			{
				if (m_value == value) return;
				// The stored value is not range-checked, and Value reads back exactly what was
				// set; only drawing clamps it.
				m_value = value;
				CreateImage();
				Invalidate();
			}
		}

		/// <summary>
		/// Maps false to Color0 (index 0) and true to Color1 (index 1).
		/// </summary>
		public void SetValue(bool value) { Value = value ? 1 : 0; }
		#endregion
	}
}
