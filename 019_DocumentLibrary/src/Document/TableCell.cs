/*
 * Holds a table cell's paragraphs and an optional background color; the text writer lays these
 * paragraphs out at the cell's column width, and the ODT writer copies them into the cell content.
 */
using System.Collections.Generic;

namespace DocumentLibrary.Document
{
    public class TableCell
    {
        private List<Paragraph> paragraphs = new List<Paragraph>();
        private DefinedColor backgroundColor;

        public List<Paragraph> Paragraphs
        {
            get { return this.paragraphs; }
            set { this.paragraphs = value; }
        }

        public DefinedColor BackgroundColor
        {
            get { return this.backgroundColor; }
            set { this.backgroundColor = value; }
        }

        public TableCell()
        {
        }

        /// <summary>
        /// Shortcut that makes one paragraph from the string.
        /// </summary>
        public TableCell(string text)
        {
            paragraphs.Add(new Paragraph(text));
        }

        public TableCell(Paragraph paragraph)
        {
            paragraphs.Add(paragraph);
        }
    }
}
