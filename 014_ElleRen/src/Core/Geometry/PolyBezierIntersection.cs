using System.Drawing;

namespace ElleRen.Core.Geometry
{
	public class PolyBezierIntersection
	{
		/// <summary>
		/// Intersection point together with where it lies on the path, both within its segment and
		/// across the whole path.
		/// </summary>
		private PointF location;
		public PointF Location
		{
			get
			{
				return location;
			}
		}

		/// <summary>
		/// Position within the segment that starts at SegmentStartPointIndex.
		/// </summary>
		private float segmentPosition;
		public float SegmentPosition
		{
			get
			{
				return segmentPosition;
			}
		}

		/// <summary>
		/// Index of the path point where the segment containing this intersection begins.
		/// </summary>
		private int segmentStartPointIndex;
		public int SegmentStartPointIndex
		{
			get
			{
				return segmentStartPointIndex;
			}
		}

		/// <summary>
		/// Gets position [0-1] relative to cumulative length of all path segments. This value
		/// can be converted to position of this intersection on path created by concatenation
		/// of various polylines by simple multiplication.
		/// </summary>
		private float globalPosition;
		public float GlobalPosition
		{
			get
			{
				return globalPosition;
			}
		}

		/// <summary>
		/// Leaves every field at its default: origin location, zero positions and index.
		/// </summary>
		public PolyBezierIntersection()
		{
		}

		/// <summary>
		/// The constructor takes globalPosition before segmentPosition, so the two floats are easy
		/// to swap by mistake.
		/// </summary>
		public PolyBezierIntersection(PointF location, float globalPosition, float segmentPosition, int segmentStartPointIndex)
		{
			this.location = location;
			this.globalPosition = globalPosition;
			this.segmentPosition = segmentPosition;
			this.segmentStartPointIndex = segmentStartPointIndex;
		}

		public PolyBezierIntersection(float x, float y, float globalPosition, float segmentPosition, int segmentStartPointIndex)
			: this(new PointF(x, y), globalPosition, segmentPosition, segmentStartPointIndex)
		{
		}
	}
}
