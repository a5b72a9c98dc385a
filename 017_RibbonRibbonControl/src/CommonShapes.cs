/*
 * Fills small triangles as arrow glyphs, each inside the square that DrawingUtils.GetSquareBounds
 * derives from the given bounds, rounded to whole pixels. The down and up arrows mirror each other
 * across the square's middle third. The drop-down arrow adds a one-pixel bar along the top.
 */
using System.Drawing;

namespace Ribbon.RibbonControl
{
	public static class CommonShapes
	{
		public static void DrawDownArrow(Graphics g, Color color, Rectangle bounds)
		{
			Rectangle arrowBounds = Rectangle.Round(Utils.DrawingUtils.GetSquareBounds(bounds));
			using (Brush b = new SolidBrush(color))
			{
				// Integer division applies, and Height/3*2 means (Height/3)*2. In a 9-pixel square
				// at (0,0), the base runs from (1,3) to (8,3) and the tip sits at (4,6).
				g.FillPolygon(b, new Point[]{new Point(arrowBounds.X + 1,
					arrowBounds.Y + arrowBounds.Height/3),
													new Point(arrowBounds.Right - 1,
													arrowBounds.Y + arrowBounds.Height/3),
													new Point(arrowBounds.X + arrowBounds.Width/2,
													arrowBounds.Y + arrowBounds.Height/3*2)});
			}
		}

		public static void DrawDropDownArrow(Graphics g, Color color, Rectangle bounds)
		{
			Rectangle arrowBounds = Rectangle.Round(Utils.DrawingUtils.GetSquareBounds(bounds));
			using (Brush b = new SolidBrush(color))
			{
				g.FillRectangle(b, new RectangleF(arrowBounds.X + 1, arrowBounds.Y, arrowBounds.Width - 2, 1));
				g.FillPolygon(b, new Point[]{new Point(arrowBounds.X + 1,
					arrowBounds.Y + arrowBounds.Height/3),
													new Point(arrowBounds.Right - 1,
													arrowBounds.Y + arrowBounds.Height/3),
													new Point(arrowBounds.X + arrowBounds.Width/2,
													arrowBounds.Y + arrowBounds.Height/3*2)});
			}
		}

		public static void DrawUpArrow(Graphics g, Color color, Rectangle bounds)
		{
			Rectangle arrowBounds = Rectangle.Round(Utils.DrawingUtils.GetSquareBounds(bounds));
			using (Brush b = new SolidBrush(color))
			{
				g.FillPolygon(b, new Point[]{new Point(arrowBounds.X + 1,
					arrowBounds.Y + arrowBounds.Height/3*2),
													new Point(arrowBounds.Right - 1,
													arrowBounds.Y + arrowBounds.Height/3*2),
													new Point(arrowBounds.X + arrowBounds.Width/2,
													arrowBounds.Y + arrowBounds.Height/3)});
			}
		}
	}
}
