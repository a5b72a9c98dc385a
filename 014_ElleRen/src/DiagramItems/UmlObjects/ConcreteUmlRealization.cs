/*
 * Draws a UML realization as a dashed line, 5 on and 4 off, ending in a hollow triangular
 * arrowhead at the last line point, with the relationship texts drawn last.
 */
using System.Drawing;
using System.Xml.Linq;
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using ElleRen.Utils;
using System.Drawing.Drawing2D;
using System;
using System.Linq;

namespace ElleRen.DiagramItems.UmlObjects
{
	/// <summary>
	/// Represents a concrete UML Realization.
	/// </summary>
	[Serializable]
	public class ConcreteUmlRealization: ConcreteRelation
	{
		#region Konstruktory

		protected ConcreteUmlRealization()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="ConcreteUmlRealization"/> for the specified realization.
		/// </summary>
		/// <param name="item">The underlying item which represents this concrete item in project's logic data.</param>
		public ConcreteUmlRealization(UmlRealization item)
			: base(item)
		{ }

		#endregion

		#region Drawing

		public override void Draw(DiagramDrawer drawer, ElleRen.Visualisation.DrawingParameters param)
		{
			DrawSelection(drawer, param);
			
			using (Pen pen = new Pen(Style.BorderColor, Style.BorderWidth))
			{
				pen.DashStyle = DashStyle.Custom;
				pen.DashPattern = new float[]{ 5, 4 };
				DrawRelationLine(drawer, pen);
			}

			// The arrow tip is the last line point, and its direction comes from the segment back
			// to the point before it, so the line needs at least two points.
			PointF beginningPoint = LinePoints.Last();
			Line lastLine = new Line(beginningPoint, LinePoints[LinePoints.Count - 2]);
			// The two base corners come from MoveAndRotatePoint with the same 20 and opposite 18
			// values, giving a head that mirrors about the last segment.
			PointF p1 = DrawingUtils.MoveAndRotatePoint(lastLine, 20, -18);
			PointF p2 = DrawingUtils.MoveAndRotatePoint(lastLine, 20, 18);
			PointF[] arrowPoints = new PointF[] { beginningPoint, p1, p2 };
			// Filling white before outlining covers the dashed line under the head, so the head
			// reads as hollow.
			drawer.FillPolygon(Brushes.White, arrowPoints);
			drawer.DrawPolygon(Style.BorderPen, arrowPoints);
			DrawRelationshipTexts(drawer, param, "");
		}
		
		#endregion

		protected override void SetDetailsFromXElement(XElement elem) {
		}
	}
}
