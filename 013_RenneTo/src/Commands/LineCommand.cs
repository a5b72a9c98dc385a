/*
 * Holds a segment's two end points and writes them as a single SVG line element.
 */
using System.Drawing;

namespace RenneTo.Commands
{
	public class LineCommand: ShapeCommand
	{
		// Fields
			
		PointF startPoint;
		PointF endPoint;

		// Properties
			
		public PointF StartPoint
		{
			get{ return startPoint; }
			set{ startPoint = value; }
		}
		
		public PointF EndPoint
		{
			get{ return endPoint; }
			set{ endPoint = value; }
		}
		
		// Methods
			
		public override void Execute (SvgWriter writer)
		{
			// The inherited Pen supplies the stroke attributes.
			writer.WriteLine (this.Pen, this.startPoint.X, this.startPoint.Y, this.endPoint.X, this.endPoint.Y);
		}
	}
}
