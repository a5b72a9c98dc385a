/*
 * Holds a snapshot of an element's layout so it can be put back later: bounds, line ends, where
 * relationship ends sit on borders, point lists, special positions by kind and two free floats.
 * Each constructor or factory fills only the fields its kind of element needs and leaves the rest
 * at their defaults, so a reader must know which form produced a memento. LineItem, for instance,
 * uses the bounds-plus-two-ends form both for drag state and for undo state.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ElleRen.Core.Commands.Mementos
{
	/// <summary>
	/// Stores size and location.
	/// </summary>
	public class LocationSizeMemento : Memento
	{
		#region Fields
		RectangleF bounds;
		RectangleF preferredBounds;
		RectangleF coreBounds;
		double startPerimeterPosition;
		double endPerimeterPosition;
		List<PointF> allPoints;
		object data;
		PointF startPoint;
		PointF endPoint;
		List<PointF> points;
		/// <summary>
		/// Starts as an empty dictionary, and every constructor keeps it non-null, so
		/// AddSpecialPosition and GetSpecialPosition work on a memento built any way.
		/// </summary>
		Dictionary<SpecialPosition, PointF> specialPositions = new Dictionary<SpecialPosition, PointF>();
		float position;
		float position2;
		#endregion

		#region Properties
		public RectangleF Bounds
		{
			get { return bounds; }
			set { bounds = value; }
		}
		public PointF StartPoint
		{
			get { return startPoint; }
			set { startPoint = value; }
		}
		public PointF EndPoint
		{
			get { return endPoint; }
			set { endPoint = value; }
		}
		public List<PointF> Points
		{
			get { return points; }
			set { points = value; }
		}
		public Dictionary<SpecialPosition, PointF> SpecialPositions
		{
			get { return specialPositions; }
			set { specialPositions = value; }
		}
		public float Position
		{
			get { return position; }
			set { position = value; }
		}
		public float Position2
		{
			get { return position2; }
			set { position2 = value; }
		}
		public RectangleF PreferredBounds
		{
			get { return preferredBounds; }
			set { preferredBounds = value; }
		}
		public RectangleF CoreBounds
		{
			get { return coreBounds; }
			set { coreBounds = value; }
		}
		public double StartPerimeterPosition
		{
			get { return startPerimeterPosition; }
			set { startPerimeterPosition = value; }
		}
		public double EndPerimeterPosition
		{
			get { return endPerimeterPosition; }
			set { endPerimeterPosition = value; }
		}
		public List<PointF> AllPoints
		{
			get { return allPoints; }
			set { allPoints = value; }
		}
		/// <summary>
		/// What else the element needs to restore the state, such as the grabbed label or the index
		/// of the moved point.
		/// </summary>
		public object Data
		{
			get { return data; }
			set { data = value; }
		}
		#endregion

		#region Construction
		public LocationSizeMemento(RectangleF bounds)
		{
			this.bounds = bounds;
		}
		/// <summary>
		/// Only the two floats are set here; bounds stay an empty rectangle.
		/// </summary>
		public LocationSizeMemento(float position, float position2)
		{
			this.position = position;
			this.position2 = position2;
		}
		public LocationSizeMemento(RectangleF bounds, PointF startPoint, PointF endPoint)
		{
			this.bounds = bounds;
			this.startPoint = startPoint;
			this.endPoint = endPoint;
		}
		public LocationSizeMemento(RectangleF bounds, SpecialPosition specialPositionType, PointF position)
		{
			this.bounds = bounds;
			this.specialPositions.Add(specialPositionType, position);
		}
		/// <summary>
		/// The list is kept by reference, not copied, so later changes to the caller's list also
		/// show in the memento.
		/// </summary>
		public LocationSizeMemento(RectangleF bounds, List<PointF> points)
		{
			this.bounds = bounds;
			this.points = points;
		}
		public LocationSizeMemento(RectangleF bounds, RectangleF preferredBounds, Dictionary<SpecialPosition, PointF> specialPositions)
		{
			this.bounds = bounds;
			this.preferredBounds = preferredBounds;
			// A null dictionary is replaced with an empty one, which keeps GetSpecialPosition
			// usable.
			this.specialPositions = specialPositions ?? new Dictionary<SpecialPosition, PointF>();
		}
		#endregion

		/// <summary>The state of a relationship: its ends, where they sit on the elements' borders, its points and label places.</summary>
		public static LocationSizeMemento ForRelation(RectangleF bounds, PointF startPoint, PointF endPoint, double startPerimeterPosition, double endPerimeterPosition,
			List<PointF> controlPoints, Dictionary<SpecialPosition, PointF> specialPositions)
		{
			// Passes null for the full point list, so only the control points are kept.
			return ForRelation(bounds, startPoint, endPoint, startPerimeterPosition, endPerimeterPosition, controlPoints, null, specialPositions);
		}

		public static LocationSizeMemento ForRelation(RectangleF bounds, PointF startPoint, PointF endPoint, double startPerimeterPosition, double endPerimeterPosition,
			List<PointF> controlPoints, List<PointF> allPoints, Dictionary<SpecialPosition, PointF> specialPositions)
		{
			LocationSizeMemento memento = new LocationSizeMemento(bounds, startPoint, endPoint);
			memento.startPerimeterPosition = startPerimeterPosition;
			memento.endPerimeterPosition = endPerimeterPosition;
			memento.points = controlPoints;
			memento.allPoints = allPoints;
			// When no dictionary is given, the empty one from the field initializer stays.
			if (specialPositions != null) memento.specialPositions = specialPositions;
			return memento;
		}

		/// <summary>The state of one moved point: the point, and its index as the data.</summary>
		public static LocationSizeMemento ForSinglePoint(RectangleF bounds, PointF point, int pointIndex)
		{
			// The index is stored boxed in Data, so a reader must cast it back; for the fourth
			// point, (int)memento.Data gives 3.
			return new LocationSizeMemento(bounds, new List<PointF> { point }) { data = pointIndex };
		}

		public void AddSpecialPosition(SpecialPosition type, PointF position)
		{
			// The indexer overwrites an existing entry of the same kind, where Add would throw.
			specialPositions[type] = position;
		}

		/// <summary>The saved position of the kind, or an empty point when none was saved.</summary>
		public PointF GetSpecialPosition(SpecialPosition type)
		{
			PointF position;
			// To the caller, a saved position of (0,0) looks the same as a missing one.
			return specialPositions.TryGetValue(type, out position) ? position : PointF.Empty;
		}
	}
}
