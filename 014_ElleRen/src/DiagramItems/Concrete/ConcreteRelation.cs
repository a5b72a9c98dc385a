/*
 * Models a connector drawn between two diagram items. It keeps two end points, a polyline of line
 * points shaped by a RelationStyle, and perimeter positions that pin each end to a spot on its
 * linked item's border. Setting FromItem or ToItem registers the relation in that item's
 * Relationships list and recomputes the matching end. UpdatePoints then re-snaps both ends and
 * rebuilds the polyline, and the StartPoint and EndPoint setters also refresh Bounds. Drag edits
 * start from a saved LocationSizeMemento and can be restored through SetMemento, and the layout
 * round-trips through XML. Derived classes draw through the shared line, selection and text
 * helpers.
 */
using System;
using ElleRen.Core.DiagramRendering.Grips;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Commands;
using ElleRen.Commands.CommandCategories;
using ElleRen.Commands.Mementos;
using ElleRen.DiagramItems.Abstract;
using ElleRen.DiagramTools;
using ElleRen.Projecting;
using ElleRen.ProjectXml;
using ElleRen.Projecting.Settings;
using ElleRen.Utils;
using ElleRen.Visualisation;

namespace ElleRen.DiagramItems.Concrete
{
/// <summary>
	/// Represents a relationship between two entities.
	/// </summary>
	[Serializable]
	public abstract class ConcreteRelation : ConcreteDiagramItem
	{
		#region Fields

		/// <summary>
		/// Chooses how the polyline is built. Setting the property rebuilds the points from scratch
		/// and then applies the style's routing.
		/// </summary>
		private RelationStyle relationStyle = RelationStyle.Straight;

		/// <summary>
		/// When true, UpdatePoints keeps the stored StartPerimeterPosition. When false, it picks
		/// the border spot facing the other end.
		/// </summary>
		private bool lockedStartPoint;

		private bool lockedEndPoint;

		/// <summary>
		/// The drawn polyline. After routing, its first entry equals startPoint and its last equals
		/// endPoint. Code that reads index 1 or Count - 2 needs at least two entries.
		/// </summary>
		private List<PointF> linePoints = new List<PointF>();

		private PointF startPoint;

		private PointF endPoint;


		/// <summary>
		/// Value passed to the linked item's GetPointOnBorder to place this end. A relation whose
		/// two ends are on the same item uses 0.05 for the start and 0.8 for the end.
		/// </summary>
		private double startPerimeterPosition;

		private double endPerimeterPosition;

		/// <summary>
		/// Uid of the linked item. It is written by the FromItem setter and by LoadItemDetails, and
		/// BindToEntities uses it to look the item up again.
		/// </summary>
		private string fromItemId;

		private string toItemId;

		private ConcreteDiagramItem fromItem;
		private ConcreteDiagramItem toItem;

		/// <summary>
		/// Offset of the label from the polyline's midpoint, GetPointOnBorder(0.5). The default
		/// places it 10 right of and 10 above the midpoint.
		/// </summary>
		private PointF nameRelativePosition = new PointF(10, -10);

		/// <summary>
		/// True after a self-loop or perpendicular route generated the points. The next
		/// UpdatePointOfRelationLine then clears and regenerates them. When false, the existing
		/// points survive and only the ends are replaced.
		/// </summary>
		private bool wasAutomaticLines = true;
        
		/// <summary>
		/// Re-entrancy flag. A call to UpdatePoints made while one is already running does nothing.
		/// </summary>
		private bool updatingPoints;

		#endregion Fields

		#region Properties
		public RelationStyle RelationStyle
		{
			get
			{
				return this.relationStyle;
			}
			set
			{
				this.relationStyle = value;

				// Initializing first gives BrokenLine and Perpendicular their interior points.
				// UpdatePointOfRelationLine then only reroutes or replaces the ends.
				InitializePointsOfRelationLine();
				UpdatePointOfRelationLine();
			}
		}

		public bool LockedStartPoint
		{
			get
			{
				return this.lockedStartPoint;
			}
			set
			{
				this.lockedStartPoint = value;
			}
		}

		public bool LockedEndPoint
		{
			get
			{
				return this.lockedEndPoint;
			}
			set
			{
				this.lockedEndPoint = value;
			}
		}

		public List<PointF> LinePoints
		{
			get
			{
				return this.linePoints;
			}
			// Replaces the list reference without rerouting or updating bounds.
			set
			{
				this.linePoints = value;
			}
		}

		public PointF StartPoint
		{
			get
			{
				return this.startPoint;
			}
			set
			{
				// The route is rebuilt before UpdateBounds, because bounds are computed from
				// linePoints and from NamePosition, which depends on the route.
				this.startPoint = value;
				UpdatePointOfRelationLine();
				UpdateBounds();
			}
		}

		public PointF EndPoint
		{
			get
			{
				return this.endPoint;
			}
			set
			{
				this.endPoint = value;
				UpdatePointOfRelationLine();
				UpdateBounds();
			}
		}

		public double StartPerimeterPosition
		{
			get
			{
				return this.startPerimeterPosition;
			}
			set
			{
				this.startPerimeterPosition = value;
			}
		}

		public double EndPerimeterPosition
		{
			get
			{
				return this.endPerimeterPosition;
			}
			set
			{
				this.endPerimeterPosition = value;
			}
		}

		public string FromItemId
		{
			get
			{
				return this.fromItemId;
			}
			set
			{
				this.fromItemId = value;
			}
		}

		public string ToItemId
		{
			get
			{
				return this.toItemId;
			}
			set
			{
				this.toItemId = value;
			}
		}

		public ConcreteDiagramItem FromItem
		{
			get
			{
				return this.fromItem;
			}
			set
			{
				// Unregister from the previous item first, so that item no longer lists this
				// relation. Assigning null leaves fromItemId unchanged.
				if (this.fromItem != null)
				{
					this.fromItem.Relationships.Remove(this);
				}
				this.fromItem = value;

				if (this.fromItem != null)
				{
					this.fromItem.Relationships.Add(this);
					this.fromItemId = this.fromItem.Uid;
				}
				// Runs even when the value is null, but that call does nothing without a FromItem.
				CalculatePerimeterStartPosition();
			}
		}

		public ConcreteDiagramItem ToItem
		{
			get
			{
				return this.toItem;
			}
			set
			{
				if (this.toItem != null)
				{
					this.toItem.Relationships.Remove(this);
				}
				this.toItem = value;

				if (this.toItem != null)
				{
					this.toItem.Relationships.Add(this);
					this.toItemId = this.toItem.Uid;
				}
				CalculatePerimeterEndPosition();
			}
		}

		public PointF NameRelativePosition
		{
			get
			{
				return this.nameRelativePosition;
			}
			set
			{
				this.nameRelativePosition = value;
			}
		}

		public PointF NamePosition
		{
			get
			{
				// Absolute label position is the offset plus the polyline midpoint. For example,
				// midpoint (100,50) plus offset (10,-10) gives (110,40). The setter stores the
				// inverse, so the label keeps its offset when the line moves.
				return this.nameRelativePosition.Add(this.GetPointOnBorder(0.5));
			}
			set
			{
				this.nameRelativePosition = value.Subtract(this.GetPointOnBorder(0.5));
			}
		}

		#endregion Properties

		#region Constructors
		protected ConcreteRelation()
		{
		}

		public ConcreteRelation(AbstractDiagramItem item)
			: base(item)
		{
			// Guarantees linePoints holds at least the start and end before anything indexes it.
			InitializePointsOfRelationLine();
		}

		#endregion Constructors

		/// <summary>
		/// Check if point is portion of Relation.
		/// </summary>
		/// <param name="point">Point to check.</param>
		public override bool ContainsPoint(Point point)
		{
			// Cheap rejection first; the path tests below are only reached inside the bounds.
			if (this.bounds.Contains(point) == false)
			{
				return false;
			}

			GraphicsPath nameRegion = new GraphicsPath();

			// The name box is hit-testable when there is a name, or when there are no stereotypes.
			// An unnamed relation with stereotypes is therefore hit only through its stereotype
			// boxes.
			if (this.Name != "" || this.stereotypesBounds.Count == 0)
			{
				nameRegion.AddRectangle(this.nameBounds);
			}

			foreach (RectangleF bounds in this.stereotypesBounds)
			{
				nameRegion.AddRectangle(bounds);
			}

			if (nameRegion.IsVisible(point))
			{
				return true;
			}

			GraphicsPath linePath = new GraphicsPath();
			// Create a single line path
			if (this.relationStyle == RelationStyle.Curve)
			{
				linePath.AddCurve(this.linePoints.ToArray());
			}
			else
			{
				linePath.AddLines(this.linePoints.ToArray());
			}
			// A point counts as on the line if it falls within the outline stroked by an 8-pixel
			// pen, which gives about 4 pixels of tolerance on each side.
			return linePath.IsOutlineVisible(point, new Pen(Color.Black, 8.0f));
		}
        
		/// <summary>
		/// Update points (relative positions) of relations.
		/// </summary>
		public void UpdatePoints()
		{
			if (this.updatingPoints == false)
			{
				this.updatingPoints = true;

				if (this.FromItem != null)
				{
					// A locked end is re-derived from its stored perimeter position, so it stays
					// on the same border spot when the item moves. An unlocked end is re-aimed at
					// the other end.
					if (this.lockedStartPoint)
					{
						this.StartPoint = this.FromItem.GetPointOnBorder(this.StartPerimeterPosition);
					}
					else
					{
						CalculatePerimeterStartPosition();
					}
				}

				if (this.ToItem != null)
				{
					if (this.lockedEndPoint)
					{
						this.EndPoint = this.ToItem.GetPointOnBorder(this.EndPerimeterPosition);
					}
					else
					{
						CalculatePerimeterEndPosition();
					}
				}
				// Final reroute after both ends have been settled.
				UpdatePointOfRelationLine();
				this.updatingPoints = false;
			}
		}

		protected virtual void UpdateBounds()
		{
			List<PointF> points = new List<PointF>();
			points.AddRange(this.linePoints);
			// The label position is included so the bounds, and with them the ContainsPoint
			// pre-check, cover the name as well as the line.
			points.Add(this.NamePosition);

			float left = points.Min(pt => pt.X);
			float top = points.Min(pt => pt.Y);
			float right = points.Max(pt => pt.X);
			float bottom = points.Max(pt => pt.Y);

			// The +1 keeps a degenerate box non-empty. For example, x values from 10 to 40 give a
			// width of 31.
			this.Bounds = new RectangleF(left, top, right - left + 1, bottom - top + 1);
		}

		/// <summary>
		/// Get current size of item.
		/// </summary>
		public override LocationSizeMemento GetLSState()
		{
			// The point list is copied so later edits do not alter the saved state. The name
			// offset is stored under SpecialPosition.Name, which MoveName reads back.
			return
				new LocationSizeMemento(this.Bounds, this.StartPoint, this.EndPoint)
				{
					Points = new List<PointF>(this.linePoints),
					SpecialPositions =
						new Dictionary<SpecialPosition, PointF>()
						{
							{SpecialPosition.Name, this.nameRelativePosition}
						}
				};
		}

		/// <summary>
		/// Dispose current instance of relation.
		/// </summary>
		public void Dispose()
		{
			// Unregisters from both items but keeps the item references themselves.
			if (this.FromItem != null)
			{
				this.FromItem.Relationships.Remove(this);
			}
			if (this.ToItem != null)
			{
				this.ToItem.Relationships.Remove(this);
			}
		}

		/// <summary>
		/// Calculate perimeter start position.
		/// </summary>
		public void CalculatePerimeterStartPosition()
		{
			if (this.FromItem != null)
			{
				if (this.lockedStartPoint)
				{
					// Locked: recompute the position from the current start and the first interior
					// point, then snap StartPoint back onto the border.
					this.StartPerimeterPosition = this.FromItem.GetPerimeterPosition(this.StartPoint, this.linePoints[1], false);
					this.StartPoint = this.FromItem.GetPointOnBorder(this.StartPerimeterPosition);
				}
				else
				{
					// Self-relation: fixed positions keep the two ends apart on the same border.
					if (this.FromItem == this.ToItem)
					{
						this.StartPerimeterPosition = 0.05;
						this.StartPoint = this.FromItem.GetPointOnBorder(this.StartPerimeterPosition);
						return;
					}

					Point fromItemCenter = this.FromItem.Bounds.GetCenterOfRectangle().Round();
					// The target to face is the other item's center for a two-point line, or the
					// free end point when there is no ToItem. Otherwise it is the first interior
					// point, so the end faces the line's first bend.
					Point linePoint = (this.linePoints.Count == 2) ? ((this.ToItem != null) ? this.ToItem.Bounds.GetCenterOfRectangle().Round() : this.endPoint.Round()) : this.linePoints[1].Round();

					this.StartPerimeterPosition = this.FromItem.GetPerimeterPosition(fromItemCenter, linePoint, true);
					// Setting StartPoint through the property also reroutes the line and updates
					// bounds.
					this.StartPoint = this.FromItem.GetPointOnBorder(this.StartPerimeterPosition);
				}
			}
		}

		/// <summary>
		/// Calculate perimeter end position.
		/// </summary>
		public void CalculatePerimeterEndPosition()
		{
			if (this.ToItem != null)
			{
				if (this.lockedEndPoint)
				{
					// Mirrors the start case, using the point before the end and the current end.
					this.EndPerimeterPosition = this.ToItem.GetPerimeterPosition(this.linePoints[this.linePoints.Count - 2], this.EndPoint, false);
					this.EndPoint = this.ToItem.GetPointOnBorder(this.EndPerimeterPosition);
				}
				else
				{
					if (this.FromItem == this.ToItem)
					{
						this.EndPerimeterPosition = 0.8;
						this.EndPoint = this.ToItem.GetPointOnBorder(this.EndPerimeterPosition);
						return;
					}

					// For a two-point line, the end faces the FromItem's center, or the free start
					// point when there is no FromItem. Otherwise it faces the last interior point.
					Point lastPoint = (this.linePoints.Count == 2) ? ((this.FromItem != null) ? this.FromItem.Bounds.GetCenterOfRectangle().Round() : this.startPoint.Round()) : this.linePoints[this.linePoints.Count - 2].Round();
					Point center = this.ToItem.Bounds.GetCenterOfRectangle().Round();

					this.EndPerimeterPosition = this.ToItem.GetPerimeterPosition(lastPoint, center, true);
					this.EndPoint = this.ToItem.GetPointOnBorder(this.EndPerimeterPosition);
				}
			}
		}

		private void UpdatePointOfRelationLine()
		{
			// Generated routes are discarded so they can be regenerated from the current ends.
			if (this.wasAutomaticLines)
			{
				this.linePoints.Clear();
			}
			// At least one end is unlinked: keep any interior points, set the ends, and stop
			// auto-routing.
			if (this.fromItem == null || this.toItem == null)
			{
				if (this.linePoints.Count >= 2)
				{
					this.linePoints[0] = this.startPoint;
					this.linePoints[this.linePoints.Count - 1] = this.endPoint;
				}
				else
				{
					this.linePoints.Add(this.startPoint);
					this.linePoints.Add(this.endPoint);
				}
				this.wasAutomaticLines = false;
				return;
			}

			// Five-point loop that goes up 50 from the start, left to 50 past the end's X, down to
			// the end's Y, then into the end. For example, start (100,200) and end (80,260) give
			// (100,200), (100,150), (30,150), (30,260), (80,260).
			if (this.FromItem == this.ToItem)
			{
				this.linePoints.Clear();
				this.linePoints.Add(this.startPoint);
				this.linePoints.Add(new PointF(this.StartPoint.X, this.StartPoint.Y - 50));
				this.linePoints.Add(new PointF(this.EndPoint.X - 50, this.StartPoint.Y - 50));
				this.linePoints.Add(new PointF(this.EndPoint.X - 50, this.EndPoint.Y));
				this.linePoints.Add(this.endPoint);
				this.wasAutomaticLines = true;

				return;
			}

			// Straight and curve lines keep any user-added points and only move the first and last
			// entries.
			if (this.relationStyle == RelationStyle.Straight || this.relationStyle == RelationStyle.Curve)
			{
				if (this.linePoints.Count >= 2)
				{
					this.linePoints[0] = this.startPoint;
					this.linePoints[this.linePoints.Count - 1] = this.endPoint;
				}
				else
				{
					this.linePoints.Add(this.startPoint);
					this.linePoints.Add(this.endPoint);
				}
				this.wasAutomaticLines = false;
				return;
			}

			// Broken lines keep their interior bends and only replace the first and last entries.
			if (this.relationStyle == RelationStyle.BrokenLine)
			{
				this.linePoints[0] = this.startPoint;
				this.linePoints[this.linePoints.Count - 1] = this.endPoint;
				return;
			}

			if (this.relationStyle == RelationStyle.Perpendicular)
			{
				// The end sits on the target's top edge, so the horizontal run goes above the
				// target. The gap is half the vertical distance, capped at 50. For example,
				// start.Y 0 and end.Y 60 give a gap of 30 and a run at y 30.
				if (this.endPoint.Y == this.toItem.Bounds.Y)
				{
					this.linePoints.Clear();
					this.linePoints.Add(this.startPoint);
					float y = this.endPoint.Y - Math.Min(50, Math.Abs(this.startPoint.Y - this.endPoint.Y) / 2);
					this.linePoints.Add(new PointF(this.startPoint.X, y));
					this.linePoints.Add(new PointF(this.endPoint.X, y));
					this.linePoints.Add(this.endPoint);
					this.wasAutomaticLines = true;
					return;
				}
				// Same routing for an end on the bottom edge, with the run below the target.
				if (this.endPoint.Y == this.toItem.Bounds.Bottom)
				{
					this.linePoints.Clear();
					this.linePoints.Add(this.startPoint);
					float y = this.endPoint.Y + Math.Min(50, Math.Abs(this.startPoint.Y - this.endPoint.Y) / 2);
					this.linePoints.Add(new PointF(this.startPoint.X, y));
					this.linePoints.Add(new PointF(this.endPoint.X, y));
					this.linePoints.Add(this.endPoint);
					this.wasAutomaticLines = true;
					return;
				}
				// The end is on a side edge: go vertically to the end's Y, then horizontally into
				// the end.
				this.linePoints.Clear();
				this.linePoints.Add(this.startPoint);
				this.linePoints.Add(new PointF(this.startPoint.X, this.endPoint.Y));

				// The end point is appended only when the start's X lies outside the target's
				// horizontal span. Otherwise the polyline stops at the corner point.
				if(!(this.toItem.Bounds.X <= this.startPoint.X && this.toItem.Bounds.Right >= this.startPoint.X))
				{
					this.linePoints.Add(this.endPoint);
				}
				this.wasAutomaticLines = true;
				return;
			}
		}

		private void InitializePointsOfRelationLine()
		{
			// Always starts from an empty list, whatever wasAutomaticLines says.
			this.linePoints.Clear();
            
			if (this.fromItem == null || this.toItem == null)
			{
				this.linePoints.Add(this.startPoint);
				this.linePoints.Add(this.endPoint);
				return;
			}

			if (this.FromItem == this.ToItem)
			{
				this.linePoints.Add(this.StartPoint);
				this.linePoints.Add(new PointF(this.StartPoint.X, this.StartPoint.Y - 50));
				this.linePoints.Add(new PointF(this.EndPoint.X - 50, this.StartPoint.Y - 50));
				this.linePoints.Add(new PointF(this.EndPoint.X - 50, this.EndPoint.Y));
				this.linePoints.Add(this.EndPoint);
				return;
			}

			if (this.relationStyle == RelationStyle.Straight || this.relationStyle == RelationStyle.Curve)
			{
				this.linePoints.Add(this.startPoint);
				this.linePoints.Add(this.endPoint);
				return;
			}

			if (this.relationStyle == RelationStyle.BrokenLine)
			{
				// Two bends placed at 0.33 and 0.66 along the straight start-to-end Line, rounded
				// to whole pixels.
				Line line = new Line(this.startPoint, this.endPoint);
				this.linePoints.Add(this.startPoint);
				this.linePoints.Add(line.GetPointOfLine(0.33f).Round());
				this.linePoints.Add(line.GetPointOfLine(0.66f).Round());
				this.linePoints.Add(this.endPoint);
				return;
			}

			if (this.relationStyle == RelationStyle.Perpendicular)
			{
				Line line = new Line(this.startPoint, this.endPoint);
				this.linePoints.Add(this.startPoint);
				// A single middle point. UpdatePointOfRelationLine replaces it with the
				// perpendicular route when both ends are linked.
				this.linePoints.Add(line.GetPointOfLine(0.5f).Round());
				this.linePoints.Add(this.endPoint);
				return;
			}
		}

		/// <summary>
		/// Get drag-able grip at location.
		/// </summary>
		/// <param name="location">Location to return grip from.</param>
		public override ItemGrip GetGripTypeAt(Point location)
		{
			// Checks run in priority order: name box, then the two ends within 6 pixels, then any
			// line point. Because entry 0 and the last entry match the ends, those entries resolve
			// to end grips rather than Point grips.
			if (this.nameBounds.Contains(location))
			{
				return new ItemGrip(GripType.Name);
			}
			if (((PointF)location).GetPointDistance(this.startPoint) < 6)
			{
				return new ItemGrip(GripType.StartPointMove);
			}
			if (((PointF)location).GetPointDistance(this.endPoint) < 6)
			{
				return new ItemGrip(GripType.EndPointMove);
			}
			for (int i = 0; i < this.LinePoints.Count; i++)
			{
				if (((PointF)location).GetPointDistance(this.linePoints[i]) < 6)
				{
					return new ItemGrip(GripType.Point, i);
				}
			}
			// Nothing matched; the caller receives the grip for inserting a new point.
			return ItemGrip.NewPointGrip;
		}

		/// <summary>
		/// Change size of items.
		/// </summary>
		/// <param name="grip">Drag-able grip that specify what positions will be changed.</param>
		/// <param name="startLocation">Start of line.</param>
		/// <param name="endLocation">End of line.</param>
		/// <param name="savedLSState">Saved size and location.</param>
		/// <param name="gridSettings">Grid settings to use.</param>
		public override void ChangeBounds(ItemGrip grip, Point startLocation, Point endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings)
		{
			switch (grip.Type)
			{
				case GripType.StartPointMove:
					MoveStartPoint(startLocation, endLocation, savedLSState, gridSettings);
					break;
				case GripType.EndPointMove:
					MoveEndPoint(startLocation, endLocation, savedLSState, gridSettings);
					break;
				// Moving a single point or the whole line re-runs UpdatePoints, so the ends
				// re-snap to the linked items. End-point moves rely on the property setters
				// instead.
				case GripType.Point:
					MovePoint(grip.PointIndex, startLocation, endLocation, savedLSState, gridSettings);
					UpdatePoints();
					break;
				case GripType.Move:
					MoveAll(startLocation, endLocation, savedLSState, gridSettings);
					UpdatePoints();
					break;
				case GripType.Name:
					MoveName(startLocation, endLocation, savedLSState, gridSettings);
					break;
			}
		}

		private void MoveName(Point startLocation, Point endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings)
		{
			// New offset is the saved offset plus the drag delta, snapped by the grid settings.
			// For example, saved (10,-10) dragged from (100,100) to (130,90) gives (40,-20) before
			// snapping.
			this.nameRelativePosition = gridSettings
				.Apply(new PointF(
						savedLSState.SpecialPositions[SpecialPosition.Name].X + (endLocation.X - startLocation.X),
						savedLSState.SpecialPositions[SpecialPosition.Name].Y + (endLocation.Y - startLocation.Y)));
			UpdateBounds();
		}

		/// <summary>
		/// Check if is possible to create new line point.
		/// </summary>
		/// <param name="startLocation">Start of relation.</param>
		/// <param name="endLocation">End of relation.</param>
		public bool CanBeCreatedNewPoint(PointF startLocation, PointF endLocation)
		{
			double length = new Line(startLocation, endLocation).GetLength();
			// A new point is allowed only when the drag is longer than 16 pixels.
			return length > 16;
		}

		/// <summary>
		/// Create command for adding new line point.
		/// </summary>
		/// <param name="nearToPoint">Point to create new point near.</param>
		public NewLinePointCommand CreateNewLinePointCommand(PointF nearToPoint)
		{
			// Fallback is the start-to-end midpoint, used if no sample is closer.
			PointF pointOnBorder = new Line(this.startPoint, this.endPoint).GetMiddle();
			double min = Double.MaxValue;
			// Samples the polyline at steps of 0.001 and keeps the sample nearest to nearToPoint.
			for (float i = 0; i < 1; i += 0.001f)
			{
				PointF point = this.GetPointOnBorder(i);
				double distance = point.GetPointDistance(nearToPoint);
				if (distance < min)
				{
					min = distance;
					pointOnBorder = point;
				}
			}

			PointF lastPoint = this.linePoints[0];
			int newLinePointIndex = -1;

			min = Double.MaxValue;
			// Finds the first segment passing within 2 pixels of that sample. Its index i means
			// the new point goes between entries i-1 and i.
			for (int i = 1; i < this.linePoints.Count; i++)
			{
				Line line = new Line(lastPoint, this.linePoints[i]);
				double newMin = line.GetDistanceBetweenPointAndLine(pointOnBorder);
				if (newMin < 2)
				{
					newLinePointIndex = i;
					min = newMin;
					break;
				}
				lastPoint = this.linePoints[i];
			}

			if (min < 2)
			{
				return new NewLinePointCommand(this, pointOnBorder, newLinePointIndex);
			}
			// No segment was close enough, so no command is created.
			return null;
		}

		private void MovePoint(int index, Point startLocation, Point endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings)
		{
			// The index must be valid for both the live list and the saved list. Otherwise the
			// call does nothing.
			if (index >= 0 && index < this.linePoints.Count && index < savedLSState.Points.Count)
			{
				this.linePoints[index] =
					gridSettings.Apply(
						new PointF(
							savedLSState.Points[index].X + (endLocation.X - startLocation.X),
							savedLSState.Points[index].Y + (endLocation.Y - startLocation.Y)));
				// Reapplies the style. Generated routes are regenerated, and for other styles the
				// first and last entries are reset to startPoint and endPoint.
				UpdatePointOfRelationLine();
			}
		}

		private void MoveAll(Point startLocation, Point endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings)
		{
			for (int i = 0; i < this.linePoints.Count; i++)
			{
				// Each point is shifted by the drag delta from its saved position. The saved list
				// must have at least as many entries as linePoints.
				this.linePoints[i] =
					gridSettings.Apply(
						new PointF(
							savedLSState.Points[i].X + (endLocation.X - startLocation.X),
							savedLSState.Points[i].Y + (endLocation.Y - startLocation.Y)));
				UpdatePointOfRelationLine();
			}
		}

		public override double GetPerimeterPosition(PointF point1, PointF point2)
		{
			PointF? point = DrawingUtils.GetLinesIntersection(point1, point2, this.startPoint, this.endPoint);
			if (point != null)
			{
				return 0.5;
			}

			return 0.5;
		}

		public override Point GetPointOnBorder(double perimeterPosition)
		{
			// A relation's border is its own polyline. The position is passed with the line points
			// to DrawingUtils.GetPointOfPolyline, and the result is rounded to whole pixels.
			return DrawingUtils.GetPointOfPolyline(this.linePoints, perimeterPosition).Round();
		}

		/// <summary>
		/// Resize start point.
		/// </summary>
		/// <param name="startLocation">Original drag-able point position.</param>
		/// <param name="endLocation">New drag-able point position.</param>
		/// <param name="savedLSState">Original size and position memento.</param>
		/// <param name="gridSettings">Grid settings.</param>
		private void MoveStartPoint(Point startLocation, Point endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings)
		{
			// Going through the setter reroutes the line and recomputes bounds.
			this.StartPoint =
				gridSettings.Apply(
					new PointF(
						savedLSState.StartPoint.X + (endLocation.X - startLocation.X),
						savedLSState.StartPoint.Y + (endLocation.Y - startLocation.Y)));
		}

		/// <summary>
		/// Resize end point.
		/// </summary>
		/// <param name="startLocation">Original drag-able point position.</param>
		/// <param name="endLocation">New drag-able point position.</param>
		/// <param name="savedLSState">Original size and position memento.</param>
		/// <param name="gridSettings">Grid settings.</param>
		private void MoveEndPoint(Point startLocation, Point endLocation, LocationSizeMemento savedLSState, GridSettings gridSettings)
		{
			this.EndPoint =
				gridSettings.Apply(
					new PointF(
						savedLSState.EndPoint.X + (endLocation.X - startLocation.X),
						savedLSState.EndPoint.Y + (endLocation.Y - startLocation.Y)));
		}

		public void BindToEntities(Diagram diagram)
		{
			// Binding happens only while neither end is linked, so repeated calls are harmless.
			if (this.FromItem == null && this.ToItem == null)
			{
				this.FromItem = diagram.GetItem(this.fromItemId);
				this.ToItem = diagram.GetItem(this.toItemId);

				// When FromItem was set, ToItem was still null and the start faced the free end
				// point. Recomputing both ends now lets each face the other item.
				CalculatePerimeterStartPosition();
				CalculatePerimeterEndPosition();
			}
		}

		public override void SetMemento(Memento memento)
		{
			base.SetMemento(memento);
			if (memento is LocationSizeMemento)
			{
				LocationSizeMemento locationSizeMemento = (LocationSizeMemento)memento;
				// Fields are written directly, bypassing the setters, so no rerouting or bounds
				// update happens here. The list is copied, so the memento is not shared.
				this.startPoint = locationSizeMemento.StartPoint;
				this.endPoint = locationSizeMemento.EndPoint;
				this.linePoints = new List<PointF>(locationSizeMemento.Points);
			}
		}

		public override Memento GetMementoFor(Command command)
		{
			if (command is IBoundsCommand)
			{
				// Bounds commands get a memento without SpecialPositions, unlike GetLSState.
				return new LocationSizeMemento(this.Bounds, this.startPoint, this.endPoint) { Points = new List<PointF>(this.linePoints) };
			}
			return base.GetMementoFor(command);
		}

		protected override int GetLayoutHash()
		{
			// Summed hashes of what affects the label layout. DrawRelationshipTexts compares the
			// result with cachedLayoutHash, and NamePosition makes a moved line trigger relayout.
			int hash = 0;

			hash += this.Name.GetHashCode();
			hash += this.Stereotypes.Count.GetHashCode();
			hash += this.ShowStereotypes.GetHashCode();
			hash += this.ShowCustomId.GetHashCode();
			hash += this.NamePosition.GetHashCode();

			return hash;
		}

		protected override void SaveDetails(XmlTextWriter xw)
		{
			xw.WriteStartElement("relation");

			// The from and to attributes are written only for linked ends.
			if (this.FromItem != null)
			{
				xw.WriteAttributeString("from", this.FromItem.Uid);
			}

			if (this.ToItem != null)
			{
				xw.WriteAttributeString("to", this.ToItem.Uid);
			}

			xw.WriteEndElement();
		}

		protected override void LoadItemDetails(XElement elem)
		{
			XElement relationElem = elem.Element("relation");

			this.FromItemId = relationElem.Attribute("from").GetValue();
			this.ToItemId = relationElem.Attribute("to").GetValue();

			if (this.DiagramItem != null)
			{
				// The ids are copied into the DiagramItem only where its own ids are still null,
				// so existing values are kept. The cast requires DiagramItem to be an
				// AbstractRelation.
				if (((AbstractRelation)this.DiagramItem).FromItemId == null)
				{
					((AbstractRelation)this.DiagramItem).FromItemId = this.FromItemId;
				}

				if (((AbstractRelation)this.DiagramItem).ToItemId == null)
				{
					((AbstractRelation)this.DiagramItem).ToItemId = this.ToItemId;
				}
			}

			this.SetDetailsFromXElement(elem);
		}

		protected override void LoadLayout(XElement elem)
		{
			float x1 = float.Parse(elem.Attribute("x1").GetValue(), SimXmlReader.invariantNumberFormat);
			float y1 = float.Parse(elem.Attribute("y1").GetValue(), SimXmlReader.invariantNumberFormat);
			float x2 = float.Parse(elem.Attribute("x2").GetValue(), SimXmlReader.invariantNumberFormat);
			float y2 = float.Parse(elem.Attribute("y2").GetValue(), SimXmlReader.invariantNumberFormat);

			// The (int) casts truncate, so 12.7 becomes 12. These setters and the style setter
			// rebuild generated points, which the saved points below then replace.
			this.StartPoint = new Point((int)x1, (int)y1);
			this.EndPoint = new Point((int)x2, (int)y2);
			this.RelationStyle = GetRelationStyle(elem.Attribute("line-style").GetValue());
			this.LockedStartPoint = SimXmlReader.GetBoolean(elem.Attribute("lock-start-point"));
			this.LockedEndPoint = SimXmlReader.GetBoolean(elem.Attribute("lock-end-point"));
			// Set directly, so the saved offset is not altered by any setter.
			this.nameRelativePosition = SimXmlReader.PointFromString((string)elem.Attribute("name-position").GetValue());

			IEnumerable<XElement> pointsElements = elem.Element("points").Elements("point");
			// Drops the points generated by the setters above, so the saved points alone define
			// the route.
			this.LinePoints.Clear();

			foreach (XElement pointElem in pointsElements)
			{
				float x = float.Parse(pointElem.Attribute("x").GetValue(), SimXmlReader.invariantNumberFormat);
				float y = float.Parse(pointElem.Attribute("y").GetValue(), SimXmlReader.invariantNumberFormat);

				this.LinePoints.Add(new PointF(x, y));
			}
		}

		public static RelationStyle GetRelationStyle(string style)
		{
			// Unknown or missing names fall back to Straight. Each name matches one written by
			// RelationStyleToString.
			switch (style)
			{
				case "broke-line":
					return RelationStyle.BrokenLine;
				case "straight":
					return RelationStyle.Straight;
				case "perpendicular":
					return RelationStyle.Perpendicular;
				case "curve":
					return RelationStyle.Curve;
				default:
					return RelationStyle.Straight;
			}
		}

		public static string RelationStyleToString(RelationStyle style)
		{
			switch (style)
			{
				case RelationStyle.BrokenLine:
					return "broke-line";
				case RelationStyle.Straight:
					return "straight";
				case RelationStyle.Perpendicular:
					return "perpendicular";
				case RelationStyle.Curve:
					return "curve";
				default:
					return "straight";
			}
		}

		protected override void SaveLayout(XmlTextWriter xw)
		{
			xw.WriteStartElement("layout");

			xw.WriteAttributeString("line-style", RelationStyleToString(this.RelationStyle));
			xw.WriteAttributeString("lock-start-point", this.LockedStartPoint.BooleanToString());
			xw.WriteAttributeString("lock-end-point", this.LockedEndPoint.BooleanToString());
			xw.WriteAttributeString("name-position", this.nameRelativePosition.PointToString());
			// Invariant formatting keeps the decimal separator independent of culture, matching
			// the invariant parsing in LoadLayout.
			xw.WriteAttributeString("x1", this.StartPoint.X.ToString(SimXmlWriter.invariantNumberFormat));
			xw.WriteAttributeString("y1", this.StartPoint.Y.ToString(SimXmlWriter.invariantNumberFormat));
			xw.WriteAttributeString("x2", this.EndPoint.X.ToString(SimXmlWriter.invariantNumberFormat));
			xw.WriteAttributeString("y2", this.EndPoint.Y.ToString(SimXmlWriter.invariantNumberFormat));

			xw.WriteStartElement("points");
			foreach (PointF point in this.LinePoints)
			{
				xw.WriteStartElement("point");

				xw.WriteAttributeString("x", point.X.ToString(SimXmlWriter.invariantNumberFormat));
				xw.WriteAttributeString("y", point.Y.ToString(SimXmlWriter.invariantNumberFormat));
				xw.WriteEndElement();
			}
			xw.WriteEndElement();
			xw.WriteEndElement();
		}

		/// <summary>
		/// Common method for drawing relations.
		/// </summary>
		protected void DrawRelationLine(DiagramDrawer drawer, Pen pen)
		{
			// Curve-styled relations are drawn as a curve through the points; every other style is
			// drawn as straight segments.
			if (this.RelationStyle == RelationStyle.Curve)
			{
				drawer.DrawCurve(pen, this.LinePoints);
			}
			else
			{
				drawer.DrawLines(pen, this.LinePoints);
			}
		}

		/// <summary>
		/// Common method for drawing relations.
		/// </summary>
		protected void DrawRelationLine(DiagramDrawer drawer)
		{
			if (this.RelationStyle == RelationStyle.Curve)
			{
				drawer.DrawCurve(this.Style.BorderPen, this.LinePoints);
			}
			else
			{
				drawer.DrawLines(this.Style.BorderPen, this.LinePoints);
			}
		}

		protected virtual void DrawSelection(DiagramDrawer drawer, DrawingParameters param)
		{
			if (param.IsSelected)
			{
				// Display selection hightlight.
				if (this.RelationStyle == RelationStyle.Curve)
				{
					drawer.DrawCurve(drawer.SelectionPen, this.LinePoints);
				}
				else
				{
					drawer.DrawLines(drawer.SelectionPen, this.LinePoints);
				}
				// When selected, the name box is also filled with the selection brush.
				drawer.FillRoundRectangle(drawer.SelectionBrush, this.nameBounds, 4);
			}

			if (param.IsHover)
			{
				// Display hover.
				if (this.RelationStyle == RelationStyle.Curve)
				{
					drawer.DrawCurve(drawer.HoverPen, this.LinePoints);
				}
				else
				{
					drawer.DrawLines(drawer.HoverPen, this.LinePoints);
				}
			}
		}

		protected virtual void DrawRelationshipTexts(DiagramDrawer drawer, DrawingParameters param, string relationText)
		{
			// Relayout happens when explicitly invalidated or when the layout hash no longer
			// matches the cached one.
			if (this.LayoutInvalidated || this.cachedLayoutHash != this.GetLayoutHash())
			{
				CalculateLayout(drawer, relationText);
			}

			if (this.Name != "" || relationText != "")
			{
				drawer.DrawString(this.Name + relationText, this.Style.TextFont, this.Style.TextBrush, this.nameBounds, new StringFormat { Alignment = StringAlignment.Center });
			}

			// The loop below indexes stereotypesBounds by stereotype, so the counts must match
			// before drawing.
			if(this.stereotypesBounds.Count != this.Stereotypes.Count)
			{
				CalculateLayout(drawer, relationText);
			}
			for (int i = 0; i < this.Stereotypes.Count; i++)
			{
				string stereotype = this.Stereotypes[i];
				drawer.DrawString("«" + stereotype + "»", this.Style.TextFont, this.Style.TextBrush, this.stereotypesBounds[i], new StringFormat { Alignment = StringAlignment.Center });
			}
		}

		protected virtual void CalculateLayout(DiagramDrawer drawer, string relationText)
		{
			// The linked items adjust the ends first, so NamePosition is computed on the final
			// line.
			if (this.FromItem != null)
			{
				this.FromItem.AdjustStartPointOf(this);
			}

			if (this.ToItem != null)
			{
				this.ToItem.AdjustEndPointOf(this);
			}

			float stereotypeHeight = drawer.Graphics.MeasureString("A", this.Style.StereotypeFont).Height;
			int minWidth = 50;
			int minHeight = 20;

			SizeF textSize = drawer.Graphics.MeasureString(this.Name + relationText, this.Style.NameFont);
			// Width is the text width plus 10, with a minimum of 50. For example, text 30 wide
			// gives 50, and text 80 wide gives 90. Height has a minimum of 20.
			float width = Math.Max(textSize.Width + 10, minWidth);
			float height = Math.Max(textSize.Height, minHeight);

			this.nameBounds = new RectangleF(
				this.NamePosition.X - width / 2,
				this.NamePosition.Y - height / 2,
				width,
				height);

			// Stereotype boxes stack upward above the name box, each offset by the previous
			// heights plus 1. With no name text, currentY starts at minus the name height, so the
			// first box takes the name box's place.
			float currentY = 0;
			if (this.Name + relationText == "")
			{
				currentY = -this.nameBounds.Height;
			}

			this.stereotypesBounds.Clear();
			foreach (string stereotype in this.Stereotypes)
			{
				string currentStereotype = "«" + stereotype + "»";
				SizeF sizeCurrentStereotype = drawer.Graphics.MeasureString(currentStereotype, this.Style.StereotypeFont);
				stereotypesBounds.Add(new RectangleF(
					this.NamePosition.X - sizeCurrentStereotype.Width / 2,
					this.nameBounds.Y - sizeCurrentStereotype.Height - 1 - currentY,
					Math.Max(sizeCurrentStereotype.Width + 10, minWidth),
					Math.Max(sizeCurrentStereotype.Height, minHeight)));
				currentY += sizeCurrentStereotype.Height + 1;
			}
			// Clearing the flag lets the hash check alone decide the next relayout.
			this.LayoutInvalidated = false;
		}

		#region Protected methods for reference and get relative position of points.

		protected PointF GetAbsolutePointFromStart(PointF relative)
		{
			// relative.X is the distance along the first segment from the start. relative.Y is the
			// offset perpendicular to it, applied by rotating -90 degrees.
			Line line = new Line(this.startPoint, this.linePoints[1]);
			PointF onLine = line.GetPointOfLineAbs(relative.X);

			return DrawingUtils.MoveWithRotationFromPoint(line, onLine, -90, relative.Y);
		}

		protected PointF GetAbsolutePointFromEnd(PointF relative)
		{
			Line line = new Line(this.endPoint, this.linePoints[this.linePoints.Count - 2]);
			PointF onLine = line.GetPointOfLineAbs(relative.X);

			return DrawingUtils.MoveWithRotationFromPoint(line, onLine, -90, relative.Y);
		}

		protected PointF GetRelativePointFromStart(PointF absolute)
		{
			Line line = new Line(this.startPoint, this.linePoints[1]);
			// Perpendicular distance from the first segment's infinite line. NaN or infinite
			// results from a degenerate segment are treated as 0.
			double xDifference = line.GetDistanceBetweenPointAndInfiniteLine(absolute);
			if (double.IsNaN(xDifference) || xDifference == double.PositiveInfinity || xDifference == double.NegativeInfinity)
			{
				xDifference = 0;
			}

			double pointDistance = this.startPoint.GetPointDistance(absolute);
			if (double.IsNaN(pointDistance) || pointDistance == double.PositiveInfinity || pointDistance == double.NegativeInfinity)
			{
				pointDistance = 0;
			}

			// The distance along the line comes from Pythagoras, using the full distance and the
			// perpendicular distance.
			double yDifference = Math.Sqrt(pointDistance * pointDistance - xDifference * xDifference);

			// Angle of the point relative to the segment, shifted by 90. A point straight ahead
			// gives 90, and a point behind the start gives 270.
			double angle = (new Line(this.startPoint, absolute)).GetAngle() - line.GetAngle() + 90;
			if (angle > 360)
			{
				angle -= 360;
			}
			if (angle < 0)
			{
				angle = 360 + angle;
			}

			if (angle > 90 && angle <= 180)
			{
				xDifference = -xDifference;
			}
			if (angle < 270 && angle > 180)
			{
				xDifference = -xDifference;
			}
			// Angles above 180 place the point behind the start, so the along distance becomes
			// negative.
			if (angle < 360 && angle > 180)
			{
				yDifference = -yDifference;
			}

			// Returned as (along, perpendicular), the same order GetAbsolutePointFromStart reads.
			return new PointF((float)yDifference, (float)xDifference);
		}

		protected PointF GetRelativePointFromEnd(PointF absolute)
		{
			// Same method measured from the end, along the last segment back toward the previous
			// point.
			Line line = new Line(this.endPoint, this.linePoints[this.linePoints.Count - 2]);
			double xDifference = line.GetDistanceBetweenPointAndInfiniteLine(absolute);
			if (double.IsNaN(xDifference) || xDifference == double.PositiveInfinity || xDifference == double.NegativeInfinity)
			{
				xDifference = 0;
			}
			double pointDistance = this.endPoint.GetPointDistance(absolute);
			if (double.IsNaN(pointDistance) || pointDistance == double.PositiveInfinity || pointDistance == double.NegativeInfinity)
			{
				pointDistance = 0;
			}
			double yDifference = Math.Sqrt(pointDistance * pointDistance - xDifference * xDifference);

			// Shifted by -90, so a point straight ahead gives 270 and a point behind the end gives
			// 90.
			double angle = (new Line(this.endPoint, absolute)).GetAngle() - line.GetAngle() - 90;
			if (angle > 360)
			{
				angle -= 360;
			}
			if (angle < 0)
			{
				angle = 360 + angle;
			}

			if (angle > 270 || angle < 90)
			{
				xDifference = -xDifference;
			}

			// Angles between 0 and 180 place the point behind the end, so the along distance
			// becomes negative.
			if (angle > 0 && angle < 180)
			{
				yDifference = -yDifference;
			}

			return new PointF((float)yDifference, (float)xDifference);
		}

		#endregion Protected methods for reference and get relative position of points.
    }
}
