/*
 * Holds points for a cardinal spline, builds it in a GraphicsPath on Execute, and writes it as a
 * stroked SVG path only when a Pen is set.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RenneTo.Commands
{
	internal class CurveCommand: ShapeCommand
	{
		PointF[] points;

		public PointF[] Points
		{
			get{ return points; }
			set{ points = value; }
		}

		float tension = -1;

		public float Tension
		{
			get{ return tension; }
			set{ tension = value; }
		}

		public override void Execute (SvgWriter writer)
		{
			GraphicsPath path = new GraphicsPath ();

			// A tension of -1 marks it as unset, so the overload without a tension argument is
			// used.
			if (tension == -1)
				path.AddCurve(points);
			else
				path.AddCurve(points, tension);

			if (Pen != null)
				writer.WritePath (Pen, path);
		}
	}
}
