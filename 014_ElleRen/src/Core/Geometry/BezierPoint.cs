using System.Drawing;

namespace ElleRen.Core.Geometry
{
	/// <summary>
	/// Represents point of bezier path
	/// </summary>
	public class BezierPoint
	{
		private PointF location;
		public PointF Location
		{
			get
			{
				return location;
			}
			set
			{
				location = value;
			}
		}

		private float relativePosition;
		/// <summary>
		/// Gets a position of point relative to cumulative length of all path segments. This value
		/// can be converted to position of this point on path created by concatenation
		/// of various polylines by simple multiplication.
		/// </summary>
		public float RelativePosition
		{
			get
			{
				return relativePosition;
			}
			set
			{
				relativePosition = value;
			}
		}

		/// <summary>
		/// The parameterless constructor leaves the point at the origin with relative position
		/// zero.
		/// </summary>
		public BezierPoint()
		{
		}

		/// <summary>
		/// relativePosition is stored as given; no range check is made.
		/// </summary>
		public BezierPoint(PointF location, float relativePosition)
		{
			this.location = location;
			this.relativePosition = relativePosition;
		}

		public BezierPoint(float x, float y, float relativePosition)
			: this(new PointF(x, y), relativePosition)
		{
		}
	}
}
