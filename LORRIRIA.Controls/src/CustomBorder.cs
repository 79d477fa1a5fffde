/*
 * Holds a separate width and colour for each of the four sides of an owner control's border, draws
 * those lines onto a Graphics, and reports the space left inside them. Widths and colours sit in
 * two four-slot arrays indexed by the side constants, and every property setter goes through
 * SetWidth or SetColor, which store the value and invalidate the owner so the change is repainted.
 * The owner calls Draw from its own painting and then lays its content out in the rectangle Draw
 * hands back.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LORRIRIA.Controls
{
	[DesignTimeVisible(false)]
	public class CustomBorder : Component
	{
		#region Constants

		private const byte LEFT = 0;
		private const byte TOP = 1;
		private const byte RIGHT = 2;
		private const byte BOTTOM = 3;
		/// <summary>
		/// Upper bound applied by SetWidth, so every side is either 0 (no line) or 1 pixel wide.
		/// </summary>
		private const int MAX_WIDTH = 1;

		#endregion

		#region Fields

		// the owner control
		private Control m_control;
		// border attributes
		private int[] m_widths;
		private Color[] m_colors;

		#endregion

		#region Constructors

		#region CustomBorder

		/// <summary>
		/// Every side starts at width 0 and colour black, matching the DefaultValue attributes
		/// below, so nothing is drawn until a width is set.
		/// </summary>
		protected internal CustomBorder(Control panel)
		{
			m_control = panel;

			m_widths = new int[4];
			m_colors = new Color[4];
			for (int n = 0; n <= 3; n++)
			{
				m_widths[n] = 0;
				m_colors[n] = Color.Black;
			}
		}

		#endregion

		#endregion

		#region Private Methods

		#region GetColor

		private Color GetColor(int side)
		{
			return m_colors[side];
		}

		#endregion

		#region SetColor

		private void SetColor(int side, Color color)
		{
			// An unchanged colour returns early, so assigning the same value does not force the
			// owner to repaint.
			if (color == m_colors[side])
				return;
			m_colors[side] = color;
			m_control.Invalidate();
		}

		#endregion

		#region GetWidth

		private int GetWidth(int side)
		{
			return m_widths[side];
		}

		#endregion

		#region SetWidth

		/// <summary>
		/// Out-of-range widths are clamped rather than rejected: -3 is stored as 0 and 5 as 1.
		/// </summary>
		private void SetWidth(int side, int width)
		{
			// make sure the width is valid
			if (width < 0)
				width = 0;
			if (width > MAX_WIDTH)
				width = MAX_WIDTH;
			// Checked after clamping, so setting 5 on a side that is already 1 also returns
			// without invalidating.
			if (width == m_widths[side])
				return;

			m_widths[side] = width;
			m_control.Invalidate();
		}

		#endregion

		#endregion

		#region Protected Methods

		#region Draw

		protected internal void Draw(Graphics g, ref Rectangle rect)
		{
			// Offsets each line by half its pen width so it stays inside rect; left and top halves
			// round down, right and bottom halves round up. With width 1 the left offset is 1/2 =
			// 0 and the right offset is (1+1)/2 = 1.
			int hLftWid = this.LeftWidth / 2;
			int hTopWid = this.TopWidth / 2;
			int hRgtWid = (this.RightWidth + 1) / 2;
			int hBtmWid = (this.BottomWidth + 1) / 2;

			int left = rect.Left + hLftWid;
			int top = rect.Top + hTopWid;
			// Right and Bottom are one past the last pixel of rect, hence the extra 1.
			int right = rect.Right - 1 - hRgtWid;
			int bottom = rect.Bottom - 1 - hBtmWid;

			// The same variable is handed back to PaintTool.CreatePen for each drawn side, and the
			// pen it holds after the last one is disposed below; it stays null when every width is
			// 0.
			Pen pen = null;

			if (this.LeftWidth > 0)
			{
				pen = PaintTool.CreatePen(pen, this.LeftColor, this.LeftWidth);

				g.DrawLine(pen, left, bottom, left, top);
			}
			if (this.TopWidth > 0)
			{
				pen = PaintTool.CreatePen(pen, this.TopColor, this.TopWidth);

				g.DrawLine(pen, left, top, right, top);
			}
			if (this.RightWidth > 0)
			{
				pen = PaintTool.CreatePen(pen, this.RightColor, this.RightWidth);

				g.DrawLine(pen, right, top, right, bottom);
			}
			if (this.BottomWidth > 0)
			{
				pen = PaintTool.CreatePen(pen, this.BottomColor, this.BottomWidth);

				g.DrawLine(pen, right, bottom, left, bottom);
			}

			if (pen != null)
				pen.Dispose();

			// Leaves rect as the area inside the border, so the caller can paint content there
			// without drawing over the lines.
			ShrinkRectangle(ref rect);
		}

		#endregion

		#region ShrinkRectangle

		/// <summary>
		/// Moves rect inward by each side's full width: with all widths 1, (0, 0, 100, 50) becomes
		/// (1, 1, 98, 48).
		/// </summary>
		protected internal void ShrinkRectangle(ref Rectangle rect)
		{
			rect.X += this.LeftWidth;
			rect.Y += this.TopWidth;
			rect.Width -= this.LeftWidth + this.RightWidth;
			rect.Height -= this.TopWidth + this.BottomWidth;
		}

		#endregion

		#endregion

		#region Properties

		#region LeftColor

		/// <summary>
		/// Each colour and width property appears in the designer under Appearance, is serialized,
		/// and forwards to its own side's array slot.
		/// </summary>
		[Category("Appearance"),
		DefaultValue(typeof(Color), "Black"),
		EditorBrowsable(EditorBrowsableState.Always),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color LeftColor
		{
			get { return GetColor(LEFT); }
			set { SetColor(LEFT, value); }
		}

		#endregion

		#region LeftWidth

		[Category("Appearance"),
		DefaultValue(0),
		EditorBrowsable(EditorBrowsableState.Always),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int LeftWidth
		{
			get { return GetWidth(LEFT); }
			set { SetWidth(LEFT, value); }
		}

		#endregion

		#region TopColor

		[Category("Appearance"),
		DefaultValue(typeof(Color), "Black"),
		EditorBrowsable(EditorBrowsableState.Always),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color TopColor
		{
			get { return GetColor(TOP); }
			set { SetColor(TOP, value); }
		}

		#endregion

		#region TopWidth

		[Category("Appearance"),
		DefaultValue(0),
		EditorBrowsable(EditorBrowsableState.Always),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int TopWidth
		{
			get { return GetWidth(TOP); }
			set { SetWidth(TOP, value); }
		}

		#endregion

		#region RightColor

		[Category("Appearance"),
		DefaultValue(typeof(Color), "Black"),
		EditorBrowsable(EditorBrowsableState.Always),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color RightColor
		{
			get { return GetColor(RIGHT); }
			set { SetColor(RIGHT, value); }
		}

		#endregion

		#region RightWidth

		[Category("Appearance"),
		DefaultValue(0),
		EditorBrowsable(EditorBrowsableState.Always),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int RightWidth
		{
			get { return GetWidth(RIGHT); }
			set { SetWidth(RIGHT, value); }
		}

		#endregion

		#region BottomColor

		[Category("Appearance"),
		DefaultValue(typeof(Color), "Black"),
		EditorBrowsable(EditorBrowsableState.Always),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color BottomColor
		{
			get { return GetColor(BOTTOM); }
			set { SetColor(BOTTOM, value); }
		}

		#endregion

		#region BottomWidth

		[Category("Appearance"),
		DefaultValue(0),
		EditorBrowsable(EditorBrowsableState.Always),
		Browsable(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int BottomWidth
		{
			get { return GetWidth(BOTTOM); }
			set { SetWidth(BOTTOM, value); }
		}

		#endregion

		#endregion
	}
}
