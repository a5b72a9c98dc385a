/*
 * Draws a flowchart user-operation shape as a trapezium built from the bounds, passing a 0.25
 * factor and a true flag to ShapeLibrary, or as a rounded trapezium when the resolved style asks
 * for rounding. The name is centred with the standard layout, and the item has no details of its
 * own to save or load.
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

namespace ElleRen.Core.DiagramItems.Flowchart
{
	[Serializable]
	public class ConcreteUserOperation : ConcreteEntity<UserOperation>
	{
		protected ConcreteUserOperation()
			: base()
		{
		}

		public ConcreteUserOperation(UserOperation item)
			: base(item)
		{
		}

		public ConcreteUserOperation(UserOperation item, RectangleF bounds)
			: base(item, bounds)
		{
		}

		public override RectangleF GetDefaultBounds()
		{
			// Default size matches the transfer arrow: 110 by 100 at the origin.
			return new RectangleF(0, 0, 110, 100);
		}

		public override void SaveDetails(SimXmlWriter sxw)
		{
		}

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			// The style is resolved through the drawing parameters, and that resolved value
			// decides both the branch and the look.
			var style = param.GetStyle(Style);
			RectangleF rect = Bounds;

			// Rounding of zero or less keeps sharp polygon corners, and positive values draw a
			// path instead; in both cases the shadow comes first and the border last.
			if (style.RoundingModifier <= 0)
			{
				var path = ShapeLibrary.GetTrapeziumShapePoints(rect, 0.25f, true);
				drawer.DrawPolygonShadow(style, path, rect);
				drawer.DrawPolygonBackground(style, path, rect);
				drawer.DrawPolygonBorder(style, path, rect);
			}
			else
			{
				GraphicsPath path = ShapeLibrary.GetRoundedTrapezium(rect, style.RoundingModifier);
				drawer.DrawPathShadow(style, path, rect);
				drawer.DrawPathBackground(style, path, rect);
				drawer.DrawPathBorder(style, path, rect);
			}

			DrawName(drawer, param);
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

		protected override GraphicsPath GetElementOutlinePath()
		{
			// Hit-testing uses the same sharp trapezium parameters as drawing, even when the shape
			// is drawn rounded.
			return DrawingUtils.PolygonToPath(ShapeLibrary.GetTrapeziumShapePoints(Bounds, 0.25f, true));
		}
	}
}
