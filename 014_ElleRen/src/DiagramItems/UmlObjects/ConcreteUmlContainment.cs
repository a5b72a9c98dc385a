/*
 * Draws a UML containment relationship: a circle with a cross bar at the last point of the path,
 * then the relation line over it, then the relationship texts.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
	[Serializable]
	public class ConcreteUmlContainment : ConcreteRelation<UmlContainment>
	{
		protected ConcreteUmlContainment()
		{
		}
		public ConcreteUmlContainment(UmlContainment item)
			: base(item)
		{
		}
		public override void Draw(DiagramDrawer drawer, DrawingParameters param)
		{
			DrawSelection(drawer, param);

			// get the feet of the perpendicular
			Line l = new Line(this.AllPoints.Last(), this.AllPoints[this.AllPoints.Count - 2]);
			// Needs at least two points in AllPoints; the segment runs from the last point back to
			// the one before it, and the circle of radius 10 is centred on the point taken at
			// distance 10 along it.
			PointF p = l.GetPointOfLineAbs(10);
			// p1 and p2 lie 10 units either side of that centre at right angles to the segment, so
			// the line between them crosses the circle as a diameter.
			PointF p1 = DrawingUtils.MoveWithRotationFromPoint(l, p, 90, 10);
			PointF p2 = DrawingUtils.MoveWithRotationFromPoint(l, p, -90, 10);
			// get circle bounds and draw circle
			RectangleF bounds = DrawingUtils.GetEllipseBoundsFromCircle(p, 10);
			drawer.DrawEllipseShadow(this.Style, bounds);
			drawer.DrawEllipseBackground(this.Style, bounds);
			drawer.DrawEllipseBorder(this.Style, bounds);
			drawer.DrawLine(Style.BorderPen, p1, p2);

			// Drawn after the circle, so the relation line passes over it.
			DrawRelationLine(drawer, param);

			UmlContainment item = ModelElement;

			DrawRelationshipTexts(drawer, param, String.Empty);
		}


		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}
	}
}
