/*
 * Turns a GradientType into a LinearGradientBrush over a given rectangle. The four plain types
 * each map to one LinearGradientMode. The two center types add a three-stop blend that puts color1
 * in the middle and color2 at both edges. The caller owns the returned brush and must dispose it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LORRIRIA.Controls
{
	public static class GradientTool
	{
		public static LinearGradientBrush CreateBrush(Rectangle rect, Color color1, Color color2, GradientType type)
		{
			switch (type)
			{
				case GradientType.TopBottom:
					return new LinearGradientBrush(rect, color1, color2, LinearGradientMode.Vertical);
				case GradientType.LeftRight:
					return new LinearGradientBrush(rect, color1, color2, LinearGradientMode.Horizontal);
				case GradientType.DiagonalLeft:
					return new LinearGradientBrush(rect, color1, color2, LinearGradientMode.BackwardDiagonal);
				case GradientType.DiagonalRight:
					return new LinearGradientBrush(rect, color1, color2, LinearGradientMode.ForwardDiagonal);
				// For a rectangle 200 wide, the color is color2 at x=0, color1 at x=100, and
				// color2 again at x=200.
				case GradientType.HorizontalCenter:
					LinearGradientBrush brush = new LinearGradientBrush(rect, color1, color2, LinearGradientMode.Horizontal);
					ColorBlend horizontalBlend = new ColorBlend();
					horizontalBlend.Positions = new float[] { 0f, 0.5f, 1f };
					horizontalBlend.Colors = new Color[] { color2, color1, color2 };
					brush.InterpolationColors = horizontalBlend;
					return brush;
				case GradientType.VerticalCenter:
					brush = new LinearGradientBrush(rect, color1, color2, LinearGradientMode.Vertical);
					ColorBlend verticalBlend = new ColorBlend();
					verticalBlend.Positions = new float[] { 0f, 0.5f, 1f };
					verticalBlend.Colors = new Color[] { color2, color1, color2 };
					brush.InterpolationColors = verticalBlend;
					return brush;
			}
			// Fallback for None or any unmatched value: both ends are color1, so the brush paints
			// a solid color1.
			return new LinearGradientBrush(rect, color1, color1, 0f);
		}
	}
}
