/*
 * Draws a star-shaped diagram item whose outline alternates between points on the bounding ellipse
 * and points on a smaller ellipse scaled by a tip-size ratio. RecalculatePoints builds that
 * polygon lazily and caches it against the bounds it was built from. The property setters drop
 * that cache, and drawing, hit-testing and path building all rebuild it first when it is stale.
 * The inner vertices act as grips: dragging one turns its distance from the center into a new tip
 * size. The arm count and tip size are saved as attributes of a drawing-star element and read back
 * from it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Drawing;
using GarreTix.Common.Geometry;
using GarreTix.Common.Utils;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.DiagramRendering.Grips;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Settings;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Drawing
{
	[Serializable]
	public class StarItem : DrawingItem
	{
		#region private fields

		/// <summary>
		/// Number of star arms; the polygon has twice this many distinct vertices.
		/// </summary>
		private int starPoints = 5;
		/// <summary>
		/// Ratio of the inner ellipse radii to the outer ones; a grip drag clamps it to 0..1, but
		/// the setter itself does not.
		/// </summary>
		private float tipSize = .5f;

		/// <summary>
		/// Bounds the cached points were built for; any mismatch with bounds forces a rebuild, and
		/// the setters reset it to RectangleF.Empty so the next comparison normally fails.
		/// </summary>
		private RectangleF pointsCalculatedFrom;
		/// <summary>
		/// Cached polygon, null until the first RecalculatePoints call, which is why grip lookup
		/// and the layout memento check for null.
		/// </summary>
		private PointF[] points;

		#endregion
		#region TypeName

		public override string TypeName
		{
			get { return "drawing-star"; }
		}

		#endregion
		#region StarPoints

		public int StarPoints
		{
			get { return this.starPoints; }
			set
			{
				this.starPoints = value;
				this.pointsCalculatedFrom = RectangleF.Empty;
			}
		}

		#endregion
		#region TipSize

		public float TipSize
		{
			get { return this.tipSize; }
			set
			{
				this.tipSize = value;
				this.pointsCalculatedFrom = RectangleF.Empty;
			}
		}

		#endregion

		#region constructors

		protected StarItem() { }
		public StarItem(Project project, string uid, string name, int starPoints) : base(project, uid, name)
		{
			this.starPoints = starPoints;
		}

		#endregion

		protected override void DrawElement(DiagramDrawer drawer, DrawingParameters param)
		{
			this.DrawStar(drawer, param);

			if(!string.IsNullOrEmpty(this.Text))
				drawer.DrawString(this.Text, this.Style.TextStyle, this.bounds);
		}

		#region DrawStar()

		private void DrawStar(DiagramDrawer drawer, DrawingParameters param)
		{
			this.RecalculatePoints();

			drawer.DrawPolygonShadow(this.Style, this.points, this.bounds);
			drawer.DrawPolygonBackground(this.Style, this.points, this.bounds);
			drawer.DrawPolygonBorder(this.Style, this.points, this.bounds);

			// The hover marker appears only for a point grip on this item; the index check guards
			// against a grip index taken from a longer polygon, such as one built before the arm
			// count was lowered.
			if (param.HoverItem == this && param.HoverGrip != null && param.HoverGrip.Type == GripType.Point)
			{
				var pointIndex = param.HoverGrip.PointIndex;
                if (pointIndex < this.points.Length)
                {
                    var point = this.points[pointIndex];
                    // An 8×8 rectangle centered on the vertex, so the marker circle has radius 4.
                    var rect = new RectangleF(point.X - 4, point.Y - 4, 8, 8);
                    drawer.FillEllipse(Brushes.Black, rect);
                    drawer.DrawEllipse(drawer.PointSelectionPen, rect); 
                }
			}
		}

		#endregion

		#region RecalculatePoints()

		private void RecalculatePoints()
		{
			// Rebuilds only when bounds changed since the last build or a setter cleared the key.
			if (this.pointsCalculatedFrom != this.bounds)
			{
				PointF center = bounds.GetCenterOfRectangle();
				List<PointF> pointList = new List<PointF>(this.starPoints * 2);

				// we calculate twice the star points - every second circle point is the tip of the star,
				// all the other points have the tipsize applied
				for (int i = 0; i <= (this.starPoints * 2); i++)
				{
					// The step is 360/(2n); for 5 arms i runs 0..10 in 36° steps, giving 11 points
					// where the last one at 360° repeats the first and closes the outline.
					float angle = (float)360 / (this.starPoints * 2) * i;

					// Odd indices lie on the full bounding ellipse and form the tips; even indices
					// use radii scaled by tipSize, so 100×60 bounds with tip size .5 give inner
					// radii of 25 and 15.
					if (i % 2 == 1)
					{
						pointList.Add(center.GetPointOnEllipseByAngle(this.bounds.Width / 2, this.bounds.Height / 2, angle));
					}
					else
					{
						pointList.Add(center.GetPointOnEllipseByAngle(this.bounds.Width / 2 * this.tipSize, this.bounds.Height / 2 * this.tipSize, angle));
					}
				}

				this.points = pointList.ToArray();
				this.pointsCalculatedFrom = this.bounds;
			}
		}

		#endregion

		#region SaveDetails()

		public override void SaveDetails(SimXmlWriter sxw)
		{
			XmlTextWriter xw = sxw.Writer;
			xw.WriteStartElement("drawing-star");

			// Invariant formatting keeps the decimal separator of tip-size independent of the
			// user's culture, matching the invariant parsers used when loading.
			xw.WriteAttributeString("points", this.starPoints.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
			xw.WriteAttributeString("tip-size", this.tipSize.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));

			this.SaveDrawingItemCommon(sxw);

			xw.WriteEndElement();

			// The style is written after the drawing-star element closes, so it is a sibling
			// rather than a child of that element.
			SimXmlWriter.SaveStyle(xw, this.ModelElement);
		}

		#endregion

		#region (static) LoadConcreteOnlyItem(XElement elem, Project project, string id)

		/// <summary>
		/// Only builds a 5-arm star with an empty name; the stored arm count and tip size are not
		/// read here.
		/// </summary>
		public static StarItem LoadConcreteOnlyItem(XElement elem, Project project, string id)
		{
			StarItem sp = new StarItem(project, id, "", 5);

			return sp;
		}

		#endregion

		#region LoadItemDetails(SimXmlReader reader, XElement xElem)

		public override void LoadItemDetails(SimXmlReader reader, XElement xElem)
		{
			var sxElem = xElem.Element("drawing-star");
			if (sxElem != null)
			{
				// Assigned through the properties so that the cached polygon is discarded; 5 and
				// .5 are passed to the parsers as fallbacks.
				this.StarPoints = XmlUtils.GetValue(sxElem.Attribute("points")).ParseIntInvariant(5);
				this.TipSize = XmlUtils.GetValue(sxElem.Attribute("tip-size")).ParseFloatInvariant(.5f);
			}

			base.LoadDrawingCommonDetails(sxElem);
		}

		#endregion

		public override void SetDetailsFromXElement(SimXmlReader reader, XElement xElem)
		{ }

		#region GetGripTypeAt(Point location)

		public override ItemGrip GetGripTypeAt(Point location)
		{
			if (this.points == null)
				return base.GetGripTypeAt(location);

			// Only even indices, the inner vertices, become grips, and only within 15 pixels;
			// index 0 and the last index share a position, so index 0 is the one returned there.
			for (int i = 0; i < this.points.Length; i++)
			{
				if(i % 2 == 0 && Math.Abs(this.points[i].GetPointDistance(location)) < 15)
					return new ItemGrip(GripType.Point, i);
			}

			return base.GetGripTypeAt(location);
		}

		#endregion
		#region DoGripAction(ItemGrip grip, Point startLocation, Point endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings, ChangeBoundsSettings settings)

		public override ItemGrip DoGripAction(ItemGrip grip, Point startLocation, Point endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings, ChangeBoundsSettings settings)
		{
			base.DoGripAction(grip, startLocation, endLocation, savedLSState, gridSettings, settings);
			ItemGrip returnGrip = grip;

			// Point grips reshape the star through its tip size instead of moving or resizing the
			// bounds.
			if (grip.Type == GripType.Point)
			{
				this.MovePoint(grip.PointIndex, startLocation, endLocation, savedLSState, gridSettings);
				return returnGrip;
			}

			return base.DoGripAction(grip, startLocation, endLocation, savedLSState, gridSettings, settings);
		}

		#endregion

		#region GetLayoutMemento(ItemGrip grip)

		/// <summary>
		/// Snapshot of the bounds and a copy of the current polygon; MovePoint reads the dragged
		/// vertex's starting position from this copy by grip index, so it has to be taken before
		/// the drag starts.
		/// </summary>
		public override LocationSizeMemento GetLayoutMemento(ItemGrip grip)
		{
			if(this.points == null)
				return new LocationSizeMemento(this.bounds, new List<PointF>());
			else
				return new LocationSizeMemento(this.bounds, new List<PointF>(this.points));
		}

		#endregion

		#region MovePoint(int index, Point startLocation, Point endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings)

		private void MovePoint(int index, Point startLocation, Point endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings)
		{
			// odd points are the tips, even points are the ones that get affected by the size

			PointF newLocation = gridSettings.Apply(new PointF(savedLSState.Points[index].X + (endLocation.X - startLocation.X),
			                                                   savedLSState.Points[index].Y + (endLocation.Y - startLocation.Y)));

			// The dragged vertex's new position is its saved position plus the mouse delta,
			// snapped to the grid; only its distance from the center along its own direction is
			// used afterwards.
			PointF center = this.bounds.GetCenterOfRectangle();

			Line line = new Line(center, newLocation);
			float angle = (float)line.GetAngle();
			// The point on the bounding ellipse at the same angle gives the 100% reference, so the
			// ratio also holds for non-circular bounds.
			PointF outerPoint = center.GetPointOnEllipseByAngle(this.bounds.Width / 2, this.bounds.Height / 2, angle);

			Line maxLine = new Line(center, outerPoint);

			double distanceNew = line.GetLength();
			double maxDistance = maxLine.GetLength();

			// The ratio is clamped to 0..1; for example, a vertex dragged to 30 px from the center
			// where the ellipse lies 50 px away gives a tip size of .6, and the setter clears the
			// cache so the next draw rebuilds.
			this.TipSize = (float)Math.Min(1, Math.Max(0, distanceNew / maxDistance));
		}

		#endregion

		#region GetGraphicsPath()

		public override GraphicsPath GetGraphicsPath()
		{
			GraphicsPath gp = new GraphicsPath();
			// Rebuilds first so the path matches the current bounds even if the item has not been
			// drawn yet.
			this.RecalculatePoints();
			gp.AddPolygon(this.points);
			return gp;
		}

		#endregion
	}
}
