/*
 * Writes a rectangle; fill and stroke become two separate elements, fill first, so the outline
 * paints above the fill.
 */
using System.Drawing;

namespace RenneTo.Commands
{
	public class RectangleCommand : ShapeCommand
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
				writer.WriteRectangle (FillStyle, this.bounds);

			if (Pen != null)
				writer.WriteRectangle (Pen, this.bounds);
		}
	}
}
