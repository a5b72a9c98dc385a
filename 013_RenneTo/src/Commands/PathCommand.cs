/*
 * Draws a GraphicsPath through the SvgWriter, once with the fill style and once with the pen, each
 * only when set.
 */
using System.Drawing.Drawing2D;

namespace RenneTo.Commands
{
	public class PathCommand : ShapeCommand
	{
		GraphicsPath path;
		public GraphicsPath Path 
		{	
			get { return path; }
			set { path = value; }
		}
		
		public override void Execute (SvgWriter writer)
		{
			// Fill is written before the pen, so the outline follows the filled shape.
			if (FillStyle != null)
				writer.WritePath (FillStyle, path);
			
			if (Pen != null)
				writer.WritePath (Pen, path);
		}
		
		public PathCommand ()
		{
		}
	}
}
