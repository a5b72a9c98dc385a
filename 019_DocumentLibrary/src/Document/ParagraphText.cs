/*
 * A run of text used as a paragraph element, with an optional font, text colour and background
 * colour. Any of the three may stay null, and HtmlWriter and RtfWriter then leave that style out.
 * Of the shown writers, only HtmlWriter reads BackgroundColor. Font and colours are shared
 * DefinedFont and DefinedColor objects, which RtfWriter looks up in the document's lists.
 */
using System;
using System.Drawing;
using HorizontalAlignment = GarreTix.Common.TextRendering.HorizontalAlignment;

namespace DocumentLibrary.Document
{
    public class ParagraphText : IParagraphElement
    {
        private DefinedFont font;
        private DefinedColor color;
        private DefinedColor backgroundColor;
        private string text;

        public DefinedFont Font
        {
            get { return font; }
            set { font = value; }
        }

        public DefinedColor Color
        {
            get { return color; }
            set { color = value; }
        }

        public DefinedColor BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        public String Text
        {
            get { return text; }
            set { text = value; }
        }
    
        public ParagraphText(string text)
	    {
            this.text = text;
        }

        public ParagraphText(string text, DefinedFont font, DefinedColor color)
        {
            this.text = text;
            this.font = font;
            this.color = color;
        }
    }
}
