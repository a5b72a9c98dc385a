/*
 * Abstract base for shape commands, holding an optional fill style string and pen that PathCommand
 * checks for null before writing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RenneTo.Commands
{
	public abstract class ShapeCommand : ISvgDrawingCommand
	{
		String fillStyle;
		public String FillStyle {
			get { return fillStyle; }
			set { fillStyle = value; }
		}
		
		Pen pen;
		public Pen Pen
		{
			get { return pen; }
			// Keeps a clone, so later changes to the caller's Pen don't reach this command;
			// assigning null throws here.
			set { pen = (Pen) value.Clone (); }
		}
		
		protected ShapeCommand ()
		{
		}

		public abstract void Execute (SvgWriter writer);
	}
}
