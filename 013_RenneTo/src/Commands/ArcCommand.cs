/*
 * Holds an arc's bounding rectangle and angles, and on Execute approximates the arc as a
 * GraphicsPath written as a stroked SVG path.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RenneTo.Commands
{
	internal class ArcCommand: ShapeCommand
	{
		// Fields
		
		RectangleF bounds;
		float startAngle;
		float sweepAngle;
		
		// Properties
			
		public RectangleF Bounds
		{
			get{ return bounds; }
			set{ bounds = value; }
		}
		
		public float StartAngle
		{
			get{ return startAngle; }
			set{ startAngle = value; }
		}
		
		public float SweepAngle
		{
			get{ return sweepAngle; }
			set{ sweepAngle = value; }
		}
		
		// Methods
			
		public override void Execute (SvgWriter writer)
		{
			GraphicsPath path = new GraphicsPath ();
			// GDI+ takes both angles in degrees, with the sweep counted from startAngle.
			path.AddArc (this.bounds, this.startAngle, this.sweepAngle);
			writer.WritePath (Pen, path);
		}
	}
}
