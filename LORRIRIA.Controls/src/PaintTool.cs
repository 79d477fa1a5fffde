/*
 * Returns the same pen if color and width match; otherwise disposes it and makes a new one.
 */
using System.Drawing;

namespace LORRIRIA.Controls
{
	public static class PaintTool
	{
		public static Pen CreatePen(Pen pen, Color color, float width)
		{
			if (pen != null)
			{
				if (pen.Color == color && pen.Width == width)
					return pen;
				pen.Dispose();
			}
			return new Pen(color, width);
		}
	}
}
