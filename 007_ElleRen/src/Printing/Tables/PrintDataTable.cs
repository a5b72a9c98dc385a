/*
 * Models a table to print: columns, rows of text or image cells, fonts and colors. Callers add the
 * columns first and then call AddHeaderRow, which copies their captions into a header row; data
 * rows follow after it. X, CalculatedWidth, Y, CalculatedHeight and Size hold placement figures
 * that callers set, while Width and Height are optional fixed sizes. CopyStyleFrom lets one table
 * take another's look without taking its content.
 */
using GarreTix;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElleRen.Printing.Tables
{
    public class PrintDataTable
    {
        /// <summary>
        /// Defaults are a gray header, a transparent body, black text and borders, and light gray
        /// for even rows.
        /// </summary>
        private Color headerBackgroundColor = Color.Gray;
        private Color headerForeColor = Color.Black;
        private Color backgroundColor = Color.Transparent;
        private Color foreColor = Color.Black;
        private Color borderColor = Color.Black;
        private Color evenRowBackgroundColor = Color.LightGray;
        private Color evenRowTextColor = Color.Black;

        private List<PrintDataTableColumn> columns = new List<PrintDataTableColumn>();
        private List<PrintDataTableRow> rows = new List<PrintDataTableRow>();

        private Font headerFont;
        private Font font;
        /// <summary>
        /// Stored as set; nothing in this class computes it.
        /// </summary>
        private SizeF size;

        /// <summary>
        /// Starts true, and CopyStyleFrom carries it along with the colors and fonts.
        /// </summary>
        public bool FitToPageWidth { get; set; } = true;

        public Font HeaderFont
        {
            get { return headerFont; }
            set { headerFont = value; }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        public Color HeaderBackgroundColor
        {
            get { return headerBackgroundColor; }
            set { headerBackgroundColor = value; }
        }

        public Color HeaderForeColor
        {
            get { return headerForeColor; }
            set { headerForeColor = value; }
        }

        public Color BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        public Color EvenRowBackgroundColor
        {
            get { return evenRowBackgroundColor; }
            set { evenRowBackgroundColor = value; }
        }

        public Color EvenRowForeColor
        {
            get { return evenRowTextColor; }
            set { evenRowTextColor = value; }
        }

        public List<PrintDataTableColumn> Columns
        {
            get { return columns; }
            set { columns = value; }
        }

        /// <summary>
        /// Internal, so only this assembly can add rows; the converter adds them directly to this
        /// list.
        /// </summary>
        internal List<PrintDataTableRow> Rows
        {
            get { return rows; }
            set { rows = value; }
        }

        public SizeF Size
        {
            get { return size; }
            set { size = value; }
        }

        /// <summary>
        /// Adds the row to the table before filling it, then gives it one text cell per column
        /// caption, in column order. Columns added later get no header cell, so call this once the
        /// columns are in place. Calling it twice adds a second header row.
        /// </summary>
        public void AddHeaderRow()
        {
            var row = new PrintDataTableRow();
            row.IsHeader = true;
            rows.Add(row);

            foreach (var column in columns)
            {
                row.Cells.Add(new PrintDataTableCell(column.Caption));
            }
        }

        /// <summary>
        /// Copies the colors, both fonts and FitToPageWidth, but not the columns, rows or Size. The
        /// fonts are shared references, not new Font objects.
        /// </summary>
        public void CopyStyleFrom(PrintDataTable table)
        {
            BackgroundColor = table.BackgroundColor;
            BorderColor = table.BorderColor;
            EvenRowBackgroundColor = table.EvenRowBackgroundColor;
            EvenRowForeColor = table.EvenRowForeColor;
            Font = table.Font;
            ForeColor = table.ForeColor;
            HeaderBackgroundColor = table.HeaderBackgroundColor;
            HeaderFont = table.HeaderFont;
            HeaderForeColor = table.HeaderForeColor;
            FitToPageWidth = table.FitToPageWidth;
        }
    }

    /// <summary>
    /// Holds either text or an image: each constructor sets one field and leaves the other null.
    /// </summary>
    public class PrintDataTableCell
    {
        private string data;
        private Image image;

        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        public PrintDataTableCell(string data)
        {
            this.data = data;
        }

        public PrintDataTableCell(Image image)
        {
            this.image = image;
        }
    }

    /// <summary>
    /// Width is an optional requested width; X and CalculatedWidth are the column's placed position
    /// and size.
    /// </summary>
    public class PrintDataTableColumn
    {
        private string caption;
        private float? width;
        private float x;
        private float calculatedWidth;
        private bool pageBreakAfter;

        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        public float? Width
        {
            get { return width; }
            set { width = value; }
        }

        public float X
        {
            get { return x; }
            set { x = value; }
        }

        public float CalculatedWidth
        {
            get { return calculatedWidth; }
            set { calculatedWidth = value; }
        }

        /// <summary>
        /// The edge of the column after X. With X of 100 and CalculatedWidth of 50, Right is 150.
        /// </summary>
        public float Right
        {
            get { return x + calculatedWidth; }
        }

        public bool PageBreakAfter
        {
            get { return pageBreakAfter; }
            set { pageBreakAfter = value; }
        }

        public PrintDataTableColumn()
        {

        }

        public PrintDataTableColumn(string caption)
        {
            this.caption = caption;
        }
    }

    /// <summary>
    /// A header row is marked by IsHeader. Height, Y and CalculatedHeight mirror the column's size
    /// fields for the vertical direction.
    /// </summary>
    public class PrintDataTableRow
    {
        private List<PrintDataTableCell> cells = new List<PrintDataTableCell>();
        private bool isHeader = false;
        private float? height;
        private float y;
        private float calculatedHeight;
        private bool pageBreakAfter;

        internal List<PrintDataTableCell> Cells
        {
            get { return cells; }
            set { cells = value; }
        }

        public bool IsHeader
        {
            get { return isHeader; }
            set { isHeader = value; }
        }

        public float? Height
        {
            get { return height; }
            set { height = value; }
        }

        public float Y
        {
            get { return y; }
            set { y = value; }
        }

        public float CalculatedHeight
        {
            get { return calculatedHeight; }
            set { calculatedHeight = value; }
        }

        public bool PageBreakAfter
        {
            get { return pageBreakAfter; }
            set { pageBreakAfter = value; }
        }

        public PrintDataTableRow()
        {

        }

        /// <summary>
        /// Wraps each string in a text cell. With no arguments, the parameterless constructor is
        /// chosen instead.
        /// </summary>
        public PrintDataTableRow(params string[] cellData)
        {
            foreach (var item in cellData)
            {
                cells.Add(new PrintDataTableCell(item));
            }
        }

        /// <summary>
        /// Adds the given cells as they are, in order; the converter passes its built list through
        /// ToArray to this constructor.
        /// </summary>
        public PrintDataTableRow(params PrintDataTableCell[] cells)
        {
            this.cells.AddRange(cells);
        }
    }
}
