using System;
using System.Drawing;

namespace GarreTix.Common.Geometry
{
    /// <summary>
    /// A straight segment from (X1, Y1) to (X2, Y2). Angles are in degrees, measured from the +X axis
    /// towards +Y (clockwise on the screen); relative positions run from 0 at the start to 1 at the end.
    /// </summary>
    public class Line
    {
        public float X1 { get; set; }
        public float Y1 { get; set; }
        public float X2 { get; set; }
        public float Y2 { get; set; }

        public Line(float x1, float y1, float x2, float y2)
        {
            X1 = x1;
            Y1 = y1;
            X2 = x2;
            Y2 = y2;
        }

        public Line(PointF startPoint, PointF endPoint)
            : this(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y)
        {
        }

        /// <summary>
        /// The segment of the given length that leaves the start point at the given angle in radians.
        /// </summary>
        public Line(PointF startPoint, double angleRad, double length)
            : this(startPoint, new PointF((float)(startPoint.X + Math.Cos(angleRad) * length), (float)(startPoint.Y + Math.Sin(angleRad) * length)))
        {
        }

        public PointF StartPoint
        {
            get { return new PointF(X1, Y1); }
            set { X1 = value.X; Y1 = value.Y; }
        }

        public PointF EndPoint
        {
            get { return new PointF(X2, Y2); }
            set { X2 = value.X; Y2 = value.Y; }
        }

        public double GetLength()
        {
            return Math.Sqrt((X2 - X1) * (X2 - X1) + (Y2 - Y1) * (Y2 - Y1));
        }

        /// <summary>
        /// The direction from start to end in degrees, from -180 to 180.
        /// </summary>
        public double GetAngle()
        {
            return Math.Atan2(Y2 - Y1, X2 - X1) * 180 / Math.PI;
        }

        public double GetAngleInRad()
        {
            return Math.Atan2(Y2 - Y1, X2 - X1);
        }

        /// <summary>
        /// The line cut short by the given distances at its start and at its end.
        /// </summary>
        public Line GetShorterLine(float fromStart, float fromEnd)
        {
            return new Line(GetPointOfLineAbs(fromStart), GetPointOfLineAbs((float)GetLength() - fromEnd));
        }

        /// <summary>
        /// The point at the relative position; values outside 0..1 lie on the extension of the line.
        /// </summary>
        public PointF GetPointOfLine(float relativePosition)
        {
            return new PointF(X1 + (X2 - X1) * relativePosition, Y1 + (Y2 - Y1) * relativePosition);
        }

        /// <summary>
        /// The point at the given distance from the start towards the end.
        /// </summary>
        public PointF GetPointOfLineAbs(float distance)
        {
            double length = GetLength();
            return length == 0 ? StartPoint : GetPointOfLine((float)(distance / length));
        }

        public PointF GetMiddle()
        {
            return GetPointOfLine(0.5f);
        }

        /// <summary>
        /// The part from the start to the point at the relative position.
        /// </summary>
        public Line GetPartialLine(float relativePosition)
        {
            return new Line(StartPoint, GetPointOfLine(relativePosition));
        }

        public Line Invert()
        {
            return new Line(X2, Y2, X1, Y1);
        }

        public bool IsHorizontal()
        {
            return Y1 == Y2;
        }

        /// <summary>
        /// True when the point lies on the segment, within half a unit.
        /// </summary>
        public bool IsPointOnLine(PointF point)
        {
            double a = Math.Sqrt((point.X - X1) * (point.X - X1) + (point.Y - Y1) * (point.Y - Y1));
            double b = Math.Sqrt((point.X - X2) * (point.X - X2) + (point.Y - Y2) * (point.Y - Y2));
            return a + b - GetLength() < 0.5;
        }

        public static Line GetLeftSideOfRect(RectangleF bounds)
        {
            return new Line(bounds.Left, bounds.Top, bounds.Left, bounds.Bottom);
        }

        public static Line GetTopSideOfRect(RectangleF bounds)
        {
            return new Line(bounds.Left, bounds.Top, bounds.Right, bounds.Top);
        }

        public static Line GetRightSideOfRect(RectangleF bounds)
        {
            return new Line(bounds.Right, bounds.Top, bounds.Right, bounds.Bottom);
        }

        public static Line GetBottomSideOfRect(RectangleF bounds)
        {
            return new Line(bounds.Left, bounds.Bottom, bounds.Right, bounds.Bottom);
        }
    }
}
