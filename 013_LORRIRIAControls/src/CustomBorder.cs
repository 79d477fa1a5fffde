/*
 * Keeps a width and a color for each of the four sides of a control's border, repaints the owning
 * control whenever a side actually changes, and draws the border into a rectangle. The public
 * properties go through the private get and set helpers, using the side constants as indexes into
 * two parallel four-element arrays. Draw paints each side whose width is nonzero and then shrinks
 * the passed rectangle so the caller can lay out content inside the border. ShrinkRectangle can
 * also be called alone to get that interior without painting.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace LORRIRIA.Controls
{
	/// <summary>
	/// Manages the custom border of a control.
	/// </summary>
	[DesignTimeVisible(false)]
	public class CustomBorder : Component
	{
		/// <summary>
		/// Side indexes into m_widths and m_colors; the constructor loop relies on LEFT through
		/// BOTTOM being consecutive from 0 to 3.
		/// </summary>
		private const byte LEFT = 0;
		private const byte TOP = 1;
		private const byte RIGHT = 2;
		private const byte BOTTOM = 3;
		/// <summary>
		/// Upper bound that SetWidth clamps every side width to, so stored widths stay within 0 to
		/// 1.
		/// </summary>
		private const int MAX_WIDTH = 1;

		Control			m_control;
		int[]				m_widths;
		Color[]			m_colors;

		/// <summary>
		/// Every side starts with width 0 and color Black, matching the DefaultValue attributes on
		/// the properties, so the designer treats a fresh border as unchanged.
		/// </summary>
		protected internal CustomBorder(Control panel)
		{
			m_control = panel;
			m_widths = new int[4];
			m_colors = new Color[4];
			for (int part = LEFT; part <= BOTTOM; part++)
			{
				m_widths[part] = 0;
				m_colors[part] = Color.Black;
			}
		}

		private Color GetColor(int side)
		{
			return m_colors[side];
		}

		private void SetColor(int side, Color color)
		{
			// Invalidating only on an actual change avoids needless repaints of the owning
			// control.
			if (color == m_colors[side])
				return;
			m_colors[side] = color;
			m_control.Invalidate();
		}

		private int GetWidth(int side)
		{
			return m_widths[side];
		}

		private void SetWidth(int side, int width)
		{
			// Out-of-range widths are clamped rather than rejected, e.g. setting 5 stores 1 and
			// setting -3 stores 0.
			if (width < 0) width = 0;
			if (width > MAX_WIDTH) width = MAX_WIDTH;
			if (width == m_widths[side])
				return;
			m_widths[side] = width;
			m_control.Invalidate();
		}

		protected internal void Draw(Graphics g, ref Rectangle rect)
		{
			// A line is centered on the pen position, so each side is offset inward by half its
			// width; left and top round down while right and bottom round up, e.g. width 1 gives 0
			// and 1.
			int leftHalfWidth = LeftWidth / 2;
			int topHalfWidth = TopWidth / 2;
			int rightHalfWidth = (RightWidth + 1) / 2;
			int bottomHalfWidth = (BottomWidth + 1) / 2;

			int left = rect.Left + leftHalfWidth;
			int top = rect.Top + topHalfWidth;
			// Rectangle.Right and Bottom are exclusive, hence the extra 1 to reach the last pixel
			// column or row.
			int right = rect.Right - 1 - rightHalfWidth;
			int bottom = rect.Bottom - 1 - bottomHalfWidth;

			Pen pen = null;

			if (LeftWidth > 0)
			{
				// The previous pen is passed back to PaintTool.CreatePen for each side; the pen
				// left after the last side is disposed below.
				pen = PaintTool.CreatePen(pen, LeftColor, LeftWidth);
				g.DrawLine(pen, left, bottom, left, top);
			}
			if (TopWidth > 0)
			{
				pen = PaintTool.CreatePen(pen, TopColor, TopWidth);
				g.DrawLine(pen, left, top, right, top);
			}
			if (RightWidth > 0)
			{
				pen = PaintTool.CreatePen(pen, RightColor, RightWidth);
				g.DrawLine(pen, right, top, right, bottom);
			}
			if (BottomWidth > 0)
			{
				pen = PaintTool.CreatePen(pen, BottomColor, BottomWidth);
				g.DrawLine(pen, right, bottom, left, bottom);
			}

			if (pen != null) pen.Dispose();

			// Shrinking after drawing hands the caller the area inside the border, e.g. a 100x50
			// rect at 0,0 with all widths 1 becomes 98x48 at 1,1.
			ShrinkRectangle(ref rect);
		}

		protected internal void ShrinkRectangle(ref Rectangle rect)
		{
			rect.X += LeftWidth;
			rect.Y += TopWidth;
			rect.Width -= LeftWidth + RightWidth;
			rect.Height -= TopWidth + BottomWidth;
		}

		#region Properties
		/// <summary>
		/// Each color and width pair below maps one side onto the shared arrays, and the attributes
		/// show them under Appearance in the designer.
		/// </summary>
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(typeof(Color), "Black")]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color LeftColor { get { return GetColor(LEFT); } set { SetColor(LEFT, value); } }

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(0)]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int LeftWidth { get { return GetWidth(LEFT); } set { SetWidth(LEFT, value); } }

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(typeof(Color), "Black")]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color TopColor { get { return GetColor(TOP); } set { SetColor(TOP, value); } }

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(0)]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int TopWidth { get { return GetWidth(TOP); } set { SetWidth(TOP, value); } }

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(typeof(Color), "Black")]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color RightColor { get { return GetColor(RIGHT); } set { SetColor(RIGHT, value); } }

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(0)]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int RightWidth { get { return GetWidth(RIGHT); } set { SetWidth(RIGHT, value); } }

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(typeof(Color), "Black")]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color BottomColor { get { return GetColor(BOTTOM); } set { SetColor(BOTTOM, value); } }

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(0)]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int BottomWidth { get { return GetWidth(BOTTOM); } set { SetWidth(BOTTOM, value); } }
		#endregion
	}
}
