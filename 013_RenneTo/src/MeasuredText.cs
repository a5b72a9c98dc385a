/*
 * Pairs a string with a bounds rectangle in a simple mutable holder that carries no drawing logic
 * of its own.
 */
using System.Drawing;

namespace RenneTo
{
	internal class MeasuredText
	{
		string text;
		public string Text
		{
			get{ return text; }
			set{ text = value; }
		}
		
		RectangleF bounds;
		public RectangleF Bounds
		{
			get{ return bounds; }
			set{ bounds = value; }
		}
		
		public MeasuredText (string text, RectangleF bounds)
		{
			this.text = text;
			this.bounds = bounds;
		}
	}
}
