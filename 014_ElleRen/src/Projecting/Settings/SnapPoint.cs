using System.Drawing;

namespace ElleRen.Core.Projecting.Settings
{
    /// <summary>
    /// A point on an element's border that a connector's end snaps to: its place, its number
    /// among the element's points and its position along the perimeter (0 to 1).
    /// </summary>
    public class SnapPoint
    {
        public SnapPoint(PointF location, int index, double perimeterPosition)
        {
            this.Location = location;
            this.Index = index;
            this.PerimeterPosition = perimeterPosition;
        }

        public PointF Location { get; }
        public int Index { get; }
        public double PerimeterPosition { get; }
    }
}
