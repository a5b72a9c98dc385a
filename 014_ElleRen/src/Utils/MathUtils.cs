/*
 * Geometry helpers for angle conversion and for the distance from a point to another point, to a
 * line segment or to an infinite line. The Point and Line overloads convert to PointF and call the
 * PointF versions, which do the work.
 */
using GarreTix.Common.Geometry;
using System;
using System.Drawing;

namespace ElleRen.Utils
{
	public static class MathUtils
	{
		public static double DegreeToRad(double degree)
		{
			// 180 degrees gives Math.PI.
			return (degree / 180 * Math.PI);
		}
		
		/// <summary>
		/// The argument is taken as radians: Math.PI gives 180.
		/// </summary>
		public static double RadToDegrees(double degree)
		{
			return (degree / Math.PI * 180);
		}
		
		#region distance
		public static double GetDistanceBetweenPointAndInfiniteLine(Line line, PointF point)
		{
			return GetDistanceBetweenPointAndInfiniteLine(new PointF((float)line.X1, (float)line.Y1), new PointF((float)line.X2, (float)line.Y2), point);
		}
		
		public static double GetDistanceBetweenPointAndInfiniteLine(Point linePoint1, Point linePoint2, Point point)
		{
			return GetDistanceBetweenPointAndInfiniteLine(new PointF(linePoint1.X, linePoint1.Y), new PointF(linePoint2.X, linePoint2.Y), new PointF(point.X, point.Y));
		}
		
		public static double GetDistanceBetweenPointAndLine(Line line, PointF point)
		{
			return GetDistanceBetweenPointAndLine(new PointF((float)line.X1, (float)line.Y1), new PointF((float)line.X2, (float)line.Y2), point);			
		}
		
		public static double GetDistanceBetweenPointAndLine(Point linePoint1, Point linePoint2, Point point)
		{
			return GetDistanceBetweenPointAndLine(new PointF(linePoint1.X, linePoint1.Y), new PointF(linePoint2.X, linePoint2.Y), new PointF(point.X, point.Y));
		}
		
		/// <summary>
		/// Projects the point onto the segment with t = dot / lenSq and clamps t to the range 0 to
		/// 1. For the segment (0,0)-(10,0), the point (5,3) gives t 0.5, foot (5,0) and distance 3.
		/// The point (15,5) gives t 1.5, so the end (10,0) is used and the distance is about 7.07.
		/// If both line points coincide, t is 0/0, which is NaN, both comparisons fail, and the
		/// result is NaN.
		/// </summary>
		public static double GetDistanceBetweenPointAndLine(PointF linePoint1, PointF linePoint2, PointF point)
		{
			float dx = point.X - linePoint1.X;
			float dy = point.Y - linePoint1.Y;
			float lineX = linePoint2.X - linePoint1.X;
			float lineY = linePoint2.Y - linePoint1.Y;
			float dot = dx * lineX + dy * lineY;
			float lenSq = lineX * lineX + lineY * lineY;
			float param = dot / lenSq;
			float endPointX;
			float endPointY;

			if (param < 0)
			{
				endPointX = linePoint1.X;
				endPointY = linePoint1.Y;
			}
			else if (param > 1)
			{
				endPointX = linePoint2.X;
				endPointY = linePoint2.Y;
			}
			else
			{
				endPointX = linePoint1.X + param * lineX;
				endPointY = linePoint1.Y + param * lineY;
			}

			return GetPointDistance(point, new PointF(endPointX, endPointY));
		}
		
		/// <summary>
		/// Uses the same projection without clamping, so (15,5) is 5 away from the line through
		/// (0,0) and (10,0). Coincident line points give NaN here too.
		/// </summary>
		public static double GetDistanceBetweenPointAndInfiniteLine(PointF linePoint1, PointF linePoint2, PointF point)
		{
			float dx = point.X - linePoint1.X;
			float dy = point.Y - linePoint1.Y;
			float lineX = linePoint2.X - linePoint1.X;
			float lineY = linePoint2.Y - linePoint1.Y;
			float dot = dx * lineX + dy * lineY;
			float lenSq = lineX * lineX + lineY * lineY;
			float param = dot / lenSq;

			float endPointX = linePoint1.X + param * lineX;
			float endPointY = linePoint1.Y + param * lineY;

			return GetPointDistance(point, new PointF(endPointX, endPointY));
		}
		
		public static double GetPointDistance(Point p1, Point p2)
		{
			return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
		}
		
		public static double GetPointDistance(PointF p1, PointF p2)
		{
			return Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
		}
		#endregion
	}
}
