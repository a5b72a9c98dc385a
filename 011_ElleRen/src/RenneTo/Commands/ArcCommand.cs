/*
 * Records one elliptical arc and, on Execute, turns it into a path that is passed to the writer
 * with the inherited pen. Bounds and angles are plain settable values that are read only when
 * Execute runs.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RenneTo.Commands
{
    internal class ArcCommand : ShapeCommand
    {
        private RectangleF bounds;
        private float startAngle;
        private float sweepAngle;

        public RectangleF Bounds
        {
            get { return bounds; }
            set { this.bounds = value; }
        }

        public float StartAngle
        {
            get { return startAngle; }
            set { this.startAngle = value; }
        }

        public float SweepAngle
        {
            get { return sweepAngle; }
            set { this.sweepAngle = value; }
        }

        public override void Execute(SvgWriter writer)
        {
            // AddArc reads both angles in degrees, clockwise from the positive x-axis, so a start
            // of 0 with a sweep of 90 traces the quarter from the right edge down to the bottom.
            GraphicsPath path = new GraphicsPath();
            path.AddArc(bounds, startAngle, sweepAngle);
            writer.WritePath(this.Pen, path);
        }
    }
}
