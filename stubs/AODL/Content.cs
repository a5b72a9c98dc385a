// Stand-in for AODL (not served): paragraphs, text runs, headers, tables and picture frames.
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using AODL.Document.TextDocuments;

namespace AODL.Document.Content.Text
{
    public interface IText : IContent
    {
    }

    public interface ITextCollection
    {
        void Add(IText text);
    }

    internal class TextCollection : ITextCollection
    {
        private readonly XmlNode owner;

        internal TextCollection(XmlNode owner)
        {
            this.owner = owner;
        }

        public void Add(IText text)
        {
            owner.AppendChild(text.Node);
        }
    }

    /// <summary>
    /// A run of text in a text style.
    /// </summary>
    public class FormatedText : IText
    {
        public FormatedText(TextDocument document, string styleName, string text)
        {
            XmlElement span = document.CreateElement("text", "span");
            document.SetAttribute(span, "text", "style-name", styleName);
            span.AppendChild(document.XmlDoc.CreateTextNode(text ?? ""));
            Node = span;
        }

        public XmlNode Node { get; }
    }

    public class Paragraph : IContent
    {
        public Paragraph(TextDocument document)
        {
            Node = document.CreateElement("text", "p");
            Content = new ContentCollection(Node);
        }

        public XmlNode Node { get; }
        public ContentCollection Content { get; }
    }

    public enum Headings
    {
        Heading,
        Heading_20_1,
        Heading_20_2,
        Heading_20_3
    }

    public class Header : IContent
    {
        public Header(TextDocument document, Headings heading)
        {
            XmlElement element = document.CreateElement("text", "h");
            document.SetAttribute(element, "text", "outline-level", heading == Headings.Heading ? "1" : ((int)heading).ToString(CultureInfo.InvariantCulture));
            Node = element;
            TextContent = new TextCollection(Node);
        }

        public XmlNode Node { get; }
        public ITextCollection TextContent { get; }
    }
}

namespace AODL.Document.Content.Draw
{
    /// <summary>
    /// A picture frame; the picture file is copied into the package when the document is saved,
    /// sized from its pixels at 96 dpi.
    /// </summary>
    public class Frame : IContent
    {
        public Frame(TextDocument document, string styleName, string name, string graphicFile)
        {
            string packageName = "Pictures/" + (document.Pictures.Count + 1).ToString(CultureInfo.InvariantCulture) + Path.GetExtension(graphicFile);
            document.Pictures[packageName] = graphicFile;
            XmlElement frame = document.CreateElement("draw", "frame");
            document.SetAttribute(frame, "draw", "style-name", styleName);
            document.SetAttribute(frame, "draw", "name", name);
            using (Image image = Image.FromFile(graphicFile))
            {
                document.SetAttribute(frame, "svg", "width", (image.Width * 2.54 / 96).ToString("0.###", CultureInfo.InvariantCulture) + "cm");
                document.SetAttribute(frame, "svg", "height", (image.Height * 2.54 / 96).ToString("0.###", CultureInfo.InvariantCulture) + "cm");
            }
            XmlElement picture = document.CreateElement("draw", "image");
            document.SetAttribute(picture, "xlink", "href", packageName);
            document.SetAttribute(picture, "xlink", "type", "simple");
            frame.AppendChild(picture);
            Node = frame;
        }

        public XmlNode Node { get; }
    }
}

namespace AODL.Document.Content.Tables
{
    public class Table : IContent
    {
        private readonly TextDocument document;
        private readonly List<List<Cell>> rows = new List<List<Cell>>();
        private readonly XmlElement element;

        public Table(TextDocument document, string name, string styleName)
        {
            this.document = document;
            Document = document;
            element = document.CreateElement("table", "table");
            document.SetAttribute(element, "table", "name", name);
            document.SetAttribute(element, "table", "style-name", styleName);
            ColumnCollection = new List<Column>();
        }

        public List<Column> ColumnCollection { get; }

        internal TextDocument Document { get; }

        /// <summary>
        /// Puts the cell at the row and column, adding empty rows and cells up to there.
        /// </summary>
        public void InsertCellAt(int row, int column, Cell cell)
        {
            while (rows.Count <= row) rows.Add(new List<Cell>());
            while (rows[row].Count <= column) rows[row].Add(new Cell(document));
            rows[row][column] = cell;
        }

        /// <summary>
        /// Columns first, then the rows, as the table stands now.
        /// </summary>
        public XmlNode Node
        {
            get
            {
                while (element.HasChildNodes) element.RemoveChild(element.FirstChild);
                foreach (Column column in ColumnCollection) element.AppendChild(column.Node);
                foreach (List<Cell> cells in rows)
                {
                    XmlElement row = document.CreateElement("table", "table-row");
                    foreach (Cell cell in cells) row.AppendChild(cell.Node);
                    element.AppendChild(row);
                }
                return element;
            }
        }
    }

    public class Column
    {
        public Column(Table table, string styleName)
        {
            StyleName = styleName;
            XmlElement element = table.Document.CreateElement("table", "table-column");
            table.Document.SetAttribute(element, "table", "style-name", styleName);
            Node = element;
        }

        public string StyleName { get; }

        internal XmlNode Node { get; }
    }

    public class Cell : IContent
    {
        public Cell(TextDocument document)
        {
            XmlElement element = document.CreateElement("table", "table-cell");
            document.SetAttribute(element, "office", "value-type", "string");
            Node = element;
            Content = new ContentCollection(Node);
        }

        public XmlNode Node { get; }
        public ContentCollection Content { get; }
    }
}
