/*
 * Builds a LinearGradientBrush over a rectangle for a GradientType, choosing the gradient
 * direction and, for the two center types, a three-stop blend.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LORRIRIA.Controls
{
	/// <summary>
	/// Static class for gradient tools.
	/// </summary>
	public static class GradientTool
	{
		#region Public
		/// <summary>
		/// Create a brush that fills a rectangle with a gradient.
		/// </summary>
		public static LinearGradientBrush CreateBrush(Rectangle rect, Color color1, Color color2, GradientType type)
		{
			switch (type)
			{
				case GradientType.None:
					// Using color1 at both ends yields a solid fill in color1.
					return new LinearGradientBrush(rect, color1, color1, 0f);

				case GradientType.TopBottom:
					return new LinearGradientBrush(rect, color1, color2, LinearGradientMode.Vertical);

				case GradientType.LeftRight:
					return new LinearGradientBrush(rect, color1, color2, LinearGradientMode.Horizontal);

				// BackwardDiagonal runs from top-right to bottom-left, while ForwardDiagonal below
				// runs from top-left to bottom-right.
				case GradientType.DiagonalLeft:
					return new LinearGradientBrush(rect, color1, color2, LinearGradientMode.BackwardDiagonal);

				case GradientType.DiagonalRight:
					return new LinearGradientBrush(rect, color1, color2, LinearGradientMode.ForwardDiagonal);

				case GradientType.HorizontalCenter:
					{
						LinearGradientBrush brush = new LinearGradientBrush(rect, color1, color2, LinearGradientMode.Horizontal);
						// InterpolationColors replaces the two-color ramp, putting color2 at both
						// edges and color1 at the midpoint, e.g. white, blue, white for color1
						// blue and color2 white.
						ColorBlend colors = new ColorBlend();
						colors.Positions = new float[] { 0, 0.5F, 1 };
						colors.Colors = new Color[] { color2, color1, color2 };
						brush.InterpolationColors = colors;
						return brush;
					}
				case GradientType.VerticalCenter:
					{
						// Same three-stop blend as the horizontal case, applied from top to
						// bottom.
						LinearGradientBrush brush = new LinearGradientBrush(rect, color1, color2, LinearGradientMode.Vertical);
						ColorBlend colors = new ColorBlend();
						colors.Positions = new float[] { 0, 0.5F, 1 };
						colors.Colors = new Color[] { color2, color1, color2 };
						brush.InterpolationColors = colors;
						return brush;
					}
			}
			// Any GradientType value not matched above falls back to a solid color1 brush.
			return new LinearGradientBrush(rect, color1, color1, 0f);
		}
		#endregion
	}
}
