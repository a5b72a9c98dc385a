/*
 * Draws a flowchart user-input shape: a rectangle whose top edge slopes from the middle of the
 * left side up to the top-right corner. One point list from GetShapePoints feeds drawing, name
 * placement and the outline path. The static GetPointOnShape overloads map a perimeter position
 * onto the same outline, and the border overrides call them with the margin bounds. Perimeter
 * positions run clockwise in four quarters: slanted top, right, bottom, left. No extra details are
 * saved or loaded.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using GarreTix.Common.Drawing;
using ElleRen.Core.DiagramItems.Common;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.ProjectXml;
using ElleRen.ProjectXml;
using System.Xml.Linq;
using Math = System.Math;

namespace ElleRen.Core.DiagramItems.Flowchart
{
	[Serializable]
	public class ConcreteUserInput : ConcreteEntity<UserInput>
	{
		protected ConcreteUserInput()
			: base()
		{
		}

		public ConcreteUserInput(UserInput item)
			: base(item)
		{
		}

		public ConcreteUserInput(UserInput item, RectangleF bounds)
			: base(item, bounds)
		{
		}

		public override RectangleF GetDefaultBounds()
		{
			// Default size is 150 by 95 at the origin.
			return new RectangleF(0, 0, 150, 95);
		}

		public override void SaveDetails(SimXmlWriter sxw)
		{
		}

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			// The style is resolved through the drawing parameters, and that resolved style is
			// used for the branch and every drawing call below.
			var style = param.GetStyle(Style);
			RectangleF rect = Bounds;

			var pt = GetShapePoints();
			// Zero or negative rounding draws the plain polygon, while a positive value turns the
			// same points into a rounded path.
			if (style.RoundingModifier <= 0)
			{
				drawer.DrawPolygonShadow(style, pt, rect);
				drawer.DrawPolygonBackground(style, pt, rect);
				drawer.DrawPolygonBorder(style, pt, rect);
			}
			else
			{
				GraphicsPath path = ShapeLibrary.GetRoundedPolygon(GetShapePoints(), style.RoundingModifier, null, true);
				drawer.DrawPathShadow(style, path, rect);
				drawer.DrawPathBackground(style, path, rect);
				drawer.DrawPathBorder(style, path, rect);
			}

			// Text placement is given the sharp polygon points even when a rounded path was drawn.
			DrawNameInShape(drawer, param, pt);
		}

		private PointF[] GetShapePoints()
		{
			var rect = Bounds;
			// The first point is repeated at the end, which closes the outline at the bottom-left
			// corner. The fourth point sits halfway down the left side, and that is what creates
			// the slope.
			return new PointF[]
				{
					new PointF(rect.X, rect.Bottom)
					, new PointF(rect.Right, rect.Bottom)
					, new PointF(rect.Right, rect.Y)
					, new PointF(rect.X, rect.Y + rect.Height/2)
					, new PointF(rect.X, rect.Bottom)
				};
		}

		protected override LayoutCalculationInfo CalculateLayoutInternal(DiagramDrawer drawer)
		{
			return CalculateStandardCenterLayout(drawer);
		}

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}

		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{
		}

		protected override Point GetUnrotatedPointOnBorder(double perimeterPosition)
		{
			// Border points are computed against the margin bounds, not the plain Bounds.
			return GetPointOnShape(GetMarginBounds(), perimeterPosition);
		}

		protected override Point GetUnrotatedPointOnBorder(double perimeterPosition, double absolutePosition)
		{
			return GetPointOnShape(GetMarginBounds(), perimeterPosition, absolutePosition);
		}

		protected override GraphicsPath GetElementOutlinePath()
		{
			// Only the sharp polygon is used for the outline, whatever the rounding setting.
			GraphicsPath path = new GraphicsPath();
			path.AddPolygon(GetShapePoints());
			return path;
		}

		public static Point GetPointOnShape(RectangleF bounds, double perimeterPosition)
		{
			// Negative positions wrap into [0,1), so -0.25 becomes 0.75. Values of 1 or more are
			// not wrapped but reset to 0, which is the middle of the left side.
			if (perimeterPosition < 0)
				perimeterPosition = perimeterPosition % 1d + 1d;
			if (perimeterPosition >= 1)
				perimeterPosition = 0;

			Point pt = Point.Empty;
			// Each quarter is scaled to 0..1 along its edge. For bounds 0,0,150,95 at 0.125 the
			// point is halfway along the slope: x is 75 and y is 47.5 - 23.75 = 23.75, rounded to
			// 24. On the left quarter the climb stops at half height: at 0.8 y is 95 - 19 = 76,
			// and from 0.875 onward it stays at the middle.
			if (perimeterPosition < 0.25) // slanted top edge, clockwise from the middle of the left side
				pt = new Point((int)Math.Round(bounds.Left + perimeterPosition / 0.25d * bounds.Width),
					(int)Math.Round(bounds.Top + bounds.Height / 2 - bounds.Height / 2 * (perimeterPosition / 0.25d)));
			else if (perimeterPosition < 0.5) // right
				pt = new Point((int)Math.Round((double)bounds.Right), (int)Math.Round(bounds.Top + bounds.Height * (perimeterPosition - 0.25d) / 0.25d));
			else if (perimeterPosition < 0.75) // bottom
				pt = new Point((int)Math.Round(bounds.Right - (perimeterPosition - 0.5) / 0.25 * bounds.Width), (int)Math.Round((double)bounds.Bottom));
			else if (perimeterPosition < 1) // left
				pt = new Point((int)Math.Round((double)bounds.Left), 
					(int)Math.Round(bounds.Bottom - Math.Min((double)bounds.Height / 2, bounds.Height * (perimeterPosition - 0.75) / 0.25)));
			else // fallback to the location of the bounds
				pt = Point.Round(bounds.Location);

			return pt;
		}

		public static Point GetPointOnShape(RectangleF bounds, double perimeterPosition, double absolutePosition)
		{
			// Here perimeterPosition only selects the edge; absolutePosition is a distance along
			// that edge, clamped to the edge's length.
			if (perimeterPosition < 0)
				perimeterPosition = perimeterPosition % 1d + 1d;
			if (perimeterPosition >= 1)
				perimeterPosition = 0;

			// Unlike the proportional overload, the bottom edge is measured from the left corner.
			// The left-edge distance is clamped between half and full height, so the point stays
			// on the vertical part below the slope.
			Point pt = Point.Empty;
			if (perimeterPosition < 0.25) // slanted top edge, clockwise from the middle of the left side
			{
				// On the slope the distance is measured horizontally from the left and then turned
				// back into a fraction to find the height. With width 150 and distance 75 the
				// fraction is 0.125, and y lands a quarter of the height below the top.
				var length = Math.Min(bounds.Width, Math.Max(0, absolutePosition));
				perimeterPosition = length / bounds.Width * 0.25;
				pt = new Point((int)Math.Round(bounds.Left + length), (int)Math.Round(bounds.Top + bounds.Height / 2 - bounds.Height / 2 * (perimeterPosition / 0.25d)));
			}
			else if (perimeterPosition < 0.5) // right
				pt = new Point((int)Math.Round((double)bounds.Right), (int)Math.Round(bounds.Top + Math.Min(bounds.Height, Math.Max((double)0, absolutePosition))));
			else if (perimeterPosition < 0.75) // bottom
				pt = new Point((int)Math.Round(bounds.Left + Math.Min(bounds.Width, Math.Max((double)0, absolutePosition))), (int)Math.Round((double)bounds.Bottom));
			else if (perimeterPosition < 1) // left
				pt = new Point((int)Math.Round((double)bounds.Left), 
					(int)Math.Round(bounds.Top + (Math.Min(bounds.Height, Math.Max((double)bounds.Height / 2, absolutePosition)))));
			else // fallback to the location of the bounds
				pt = Point.Round(bounds.Location);

			return pt;
		}
	}
}
