/*
 * Draws a data-flow process as an ellipse filling its bounds, with the name inside, and finds the
 * points on that ellipse where connections attach. Before anything is painted, the layout is
 * recalculated, but only when it is marked invalid or its hash has changed. Saving and loading add
 * no details of their own.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using System.Drawing.Drawing2D;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.DataFlow
{
	/// <summary>
	/// Represents a concrete DFD process.
	/// </summary>
	[Serializable]
	public class ConcreteDfdProcess : ConcreteEntity<DfdProcess>
	{
		#region Konstruktori

		protected ConcreteDfdProcess()
			: base()
		{
		}

		/// <summary>
		/// Initializes a new <see cref="ConcreteDfdProcess"/> with the specified parameters.
		/// </summary>
		public ConcreteDfdProcess(DfdProcess item)
			: base(item)
		{
		}

		/// <summary>
		/// Initializes a new <see cref="ConcreteDfdProcess"/> with the specified parameters;
		/// the boundaries are set to the specified bounds.
		/// </summary>
		public ConcreteDfdProcess(DfdProcess item, RectangleF bounds)
			: base(item, bounds)
		{
		}

		#endregion

		#region Default Style & Bounds

		public override RectangleF GetDefaultBounds()
		{
			// A new process starts at the origin, 120 wide and 90 high.
			return new RectangleF(0, 0, 120, 90);
		}

		#endregion

		public override void SaveDetails(SimXmlWriter xw)
		{
		}

		#region Drawing

		public override void Draw(DiagramDrawer drawer, DrawingParameters param)
		{
			// Recalculating before painting means the drawing calls below work from the current
			// layout.
			if (LayoutInvalidated || cachedLayoutHash != GetLayoutHash())
			{
				CalculateLayout(drawer);
			}

			if (param.IsSelected)
			{
				drawer.DrawEllipse(drawer.SelectionPen, Rectangle.Round(Bounds));
			}

			if (param.IsHover)
			{
				drawer.DrawEllipse(drawer.HoverPen, Rectangle.Round(Bounds));
			}

			// Shadow, background and border are painted in that order, so each later layer covers
			// the earlier one.
			drawer.DrawEllipseShadow(Style, bounds);
			drawer.DrawEllipseBackground(Style, bounds);
			drawer.DrawEllipseBorder(Style, bounds);

			DrawName(drawer, param);
		}

		protected override void CalculateLayout(DiagramDrawer drawer)
		{
			CalculateStandardCenterLayout(drawer);
		}

		#endregion

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
		{
		}

		public override void LoadItemDetails(SimXmlReader reader, XElement elem)
		{
		}

		/// <summary>
		/// Turns a position along the perimeter into an angle, then takes the point on the ellipse
		/// at that angle from the centre. Half the width and half the height serve as the radii,
		/// and the result is rounded to whole pixels.
		/// </summary>
		public override Point GetPointOnBorder(double perimeterPosition)
		{
			PointF center = DrawingUtils.GetCenterOfRectangle(bounds);
			float angle = GetAngleFromPerimeterPosition(perimeterPosition);
			return Point.Round(DrawingUtils.GetPointOnEllipseByAngle(center, bounds.Width / 2, bounds.Height / 2, angle));
		}
	}
}
