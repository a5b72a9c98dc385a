/*
 * Defines the paragraph element types: two data-free markers for a line break and a tab, and a
 * text run. A text run carries a string plus an optional font, foreground colour and background
 * colour. The run's ToString returns its raw text, which UniversalParagraph.ToString joins into
 * plain text.
 */
using System.Drawing;
using GarreTix.Common.TextRendering;

namespace DocumentLibrary.Document
{
    /// <summary>
    /// These markers have no members; the element's type alone tells a consumer what it is.
    /// </summary>
    public class ParagraphNewLine : IParagraphElement { }
    public class ParagraphTab : IParagraphElement { }

    public class ParagraphText : IParagraphElement
    {
        DefinedFont font;
        DefinedColor color;
        DefinedColor backgroundColor;
        string text;

        public DefinedFont Font
        {
            get => font;
            set => font = value;
        }
        public DefinedColor Color
        {
            get => color;
            set => color = value;
        }
        public DefinedColor BackgroundColor
        {
            get => backgroundColor;
            set => backgroundColor = value;
        }

        public string Text
        {
            get => text;
            set => text = value;
        }

        public ParagraphText(string text)
        {
            this.text = text;
        }
        /// <summary>
        /// Neither constructor sets the background colour, so it keeps its default until
        /// BackgroundColor is assigned.
        /// </summary>
        public ParagraphText(string text, DefinedFont font, DefinedColor color)
        {
            this.text = text;
            this.font = font;
            this.color = color;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
