using System.Collections.Generic;
using System.Drawing;
using ElleRen.DiagramItems.Concrete;

namespace ElleRen.Commands.Mementos
{
	/// <summary>
	/// Stores size and location.
	/// </summary>
	public class LocationSizeMemento : Memento
	{
		#region Fields
		RectangleF bounds;
		PointF startPoint;
		PointF endPoint;
		List<PointF> points;
		/// <summary>
		/// Built empty by every constructor, so it is never null unless replaced through the
		/// setter.
		/// </summary>
		Dictionary<SpecialPosition, PointF> specialPositions = new Dictionary<SpecialPosition, PointF>();
		float position;
		/// <summary>
		/// Only the two-float constructor sets these; other constructors leave them 0.
		/// </summary>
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
		#endregion

		#region Construction
		public LocationSizeMemento(RectangleF bounds)
		{
			this.bounds = bounds;
		}
		public LocationSizeMemento(float position, float position2)
		{
			this.position = position;
			this.position2 = position2;
		}
		/// <summary>
		/// Used by line items, where bounds alone cannot give the end points.
		/// </summary>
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
		#endregion
	}
}
