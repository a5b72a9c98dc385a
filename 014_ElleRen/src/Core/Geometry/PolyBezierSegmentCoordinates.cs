/*
 * Holds a read-only pair of a segment's start offset and its length, both fixed by the
 * constructor.
 */
namespace ElleRen.Core.Geometry
{
	internal class PolyBezierSegmentCoordinates
	{
		private float startOffset;
		public float StartOffset
		{
			get
			{
				return startOffset;
			}
		}

		private float length;
		public float Length
		{
			get
			{
				return length;
			}
		}

		public PolyBezierSegmentCoordinates(float startOffset, float length)
		{
			this.startOffset = startOffset;
			this.length = length;
		}
	}
}
