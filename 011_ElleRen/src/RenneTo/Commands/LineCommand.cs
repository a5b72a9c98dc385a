/*
 * Holds the two endpoints of a straight segment and, on Execute, passes their four coordinates and
 * the inherited pen to the writer.
 */
using System.Drawing;

namespace RenneTo.Commands
{
    public class LineCommand : ShapeCommand
    {
        private PointF startPoint;
        private PointF endPoint;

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

        public override void Execute(SvgWriter writer)
        {
            // Coordinates are passed in the order start X, start Y, end X, end Y.
            writer.WriteLine(this.Pen,
                startPoint.X,
                startPoint.Y,
                endPoint.X,
                endPoint.Y);
        }
    }
}
