/*
 * Holds the start distance and the length of one Bezier segment along its chain, taken from the
 * chain's running totals; totals [10, 30] give segment 1 a start of 10 and a length of 20.
 */
namespace GarreTix.Common.Geometry
{
    class PolyBezierSegmentCoordinates
    {
        private float startOffset;
        private float length;

        public float StartOffset
        {
            get
            {
                return startOffset;
            }
        }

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
