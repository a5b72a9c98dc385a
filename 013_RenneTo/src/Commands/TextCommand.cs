/*
 * Holds a string with its font, placement rectangle and fill, and on Execute writes one SVG text
 * element.
 */
using System.Drawing;

namespace RenneTo.Commands
{
	public class TextCommand: ISvgDrawingCommand
	{
		// Fields
			
		string text;
		Font font;
		RectangleF rect;
		string fillStyle;

		// Properties
			
		public string Text
		{
			get{ return text; }
			set{ text = value; }
		}
		
		public Font Font
		{
			get{ return font; }
			set{ font = value; }
		}
		
		public RectangleF Rect
		{
			get{ return rect; }
			set{ rect = value; }
		}
		
		public string FillStyle
		{
			get{ return fillStyle; }
			set{ fillStyle = value; }
		}

		// Methods
			
		public void Execute (SvgWriter writer)
		{
			// WriteText takes only the rectangle's X and Y, as the text position.
			writer.WriteText (text, this.rect, this.font, this.fillStyle);
		}
	}
}
