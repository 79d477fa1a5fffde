/*
 * Returns the given pen when its colour and width already match; otherwise disposes it and makes a
 * new one.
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
