/*
 * Writes an ellipse from its bounding box; fill and stroke become two separate elements, fill
 * first, so the outline paints above it.
 */
using System.Drawing;

namespace RenneTo.Commands
{
	public class EllipseCommand : ShapeCommand
	{
		// Fields
		
		RectangleF bounds;
		
		// Properties
		
		public RectangleF Bounds
		{
			get{ return bounds; }
			set{ bounds = value; }
		}
		
		// Methods

		public override void Execute (SvgWriter writer)
		{
			if (FillStyle != null)
				writer.WriteEllipse (FillStyle, this.bounds);

			if (Pen != null)
				writer.WriteEllipse (Pen, this.bounds);
		}
	}
}
