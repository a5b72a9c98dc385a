/*
 * Pairs a geometry Line with a bounding rectangle, either taken from the line's GetBounds or
 * supplied by the caller. Both values can be set only in the constructors, so they stay fixed
 * afterwards.
 */
using GarreTix.Common.Geometry;
using System.Drawing;

namespace ElleRen.Core.Utils
{
    public class BoundedLine
    {
        #region Properties

        private Line line;
        private RectangleF bounds;

        public Line Line
        {
            get { return line; }
            private set { line = value; }
        }

        public RectangleF Bounds
        {
            get { return bounds; }
            private set { bounds = value; }
        }

        #endregion

        public BoundedLine(Line line)
        {
            this.line = line;
            this.bounds = line.GetBounds();
        }

        public BoundedLine(Line line, RectangleF bounds)
        {
            this.line = line;
            // The rectangle is stored as given and is not checked against the line.
            this.bounds = bounds;
        }
    }
}
