/*
 * Stores a string with its font, layout rectangle and fill style, and replays them as one text
 * write against the writer. It implements the drawing interface directly instead of deriving from
 * ShapeCommand, so it inherits no pen.
 */
using System.Drawing;

namespace RenneTo.Commands
{
    public class TextCommand : ISvgDrawingCommand
    {
        private string text;
        private Font font;
        private RectangleF rect;
        private string fillStyle;

        public string Text
        {
            get { return text; }
            set { this.text = value; }
        }

        public Font Font
        {
            get { return font; }
            set { this.font = value; }
        }

        public RectangleF Rect
        {
            get { return rect; }
            set { this.rect = value; }
        }

        public string FillStyle
        {
            get { return fillStyle; }
            set { this.fillStyle = value; }
        }

        public void Execute(SvgWriter writer)
        {
            writer.WriteText(text, rect, font, fillStyle);
        }
    }
}
