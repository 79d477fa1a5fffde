/*
 * Paints a panel's background as a linear gradient from BackColor to a chosen end color, and draws
 * a border around it. DisplayRectangle is reduced by the border, so child layout and the gradient
 * fill stay inside it, while the border is drawn on the full base rectangle. Setting the end color
 * or gradient type repaints only when the value actually changes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LORRIRIA.Controls
{
	[ToolboxItem(true)]
	public class GradientPanel : ScrollableControl
	{
		public GradientPanel()
		{
			// Double buffering with all painting in WM_PAINT limits flicker, and ResizeRedraw
			// repaints on every resize because the gradient is stretched over the current size.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.ContainerControl, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			m_backGradientEndColor = Color.WhiteSmoke;
			m_backGradientType = GradientType.DiagonalLeft;
			m_outerBorder = new CustomBorder(this);
		}

		public override Rectangle DisplayRectangle
		{
			get
			{
				// The base rectangle is handed by ref to the border object, and the adjusted
				// result is what children and the fill use.
				Rectangle r = base.DisplayRectangle;
				m_outerBorder.ShrinkRectangle(ref r);
				return r;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// Skipped for None and for an empty area, such as a panel no bigger than its border,
			// because LinearGradientBrush rejects a zero-width or zero-height rectangle.
			if (m_backGradientType != GradientType.None && DisplayRectangle.Width > 0 && DisplayRectangle.Height > 0)
			{
				// The brush from CreateBrush is disposed as soon as the fill is done.
				using (LinearGradientBrush brush = GradientTool.CreateBrush(DisplayRectangle, BackColor, m_backGradientEndColor, m_backGradientType))
					e.Graphics.FillRectangle(brush, DisplayRectangle);
			}

			// Uses the base rectangle rather than the reduced override, so the border surrounds
			// the filled area instead of sitting inside it.
			Rectangle r = base.DisplayRectangle;
			m_outerBorder.Draw(e.Graphics, ref r);
		}

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(typeof(Color), "WhiteSmoke")]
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

		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(typeof(GradientType), "DiagonalLeft")]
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

		/// <summary>
		/// Read-only, and Content serialization makes the designer save the border's own properties
		/// instead of assigning a new object.
		/// </summary>
		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CustomBorder OuterBorder { get { return m_outerBorder; } }

		private Color m_backGradientEndColor;
		private GradientType m_backGradientType;
		private CustomBorder m_outerBorder;

	}
}
