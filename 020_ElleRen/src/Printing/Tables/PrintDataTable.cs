/*
 * Holds a printable table: its columns, its rows (the header row included), colors and fonts for
 * styling, and a size. AddHeaderRow turns the current column captions into a header row, and
 * CopyStyleFrom moves the look of one table onto another without touching its content.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ElleRen.Printing.Tables
{
    public class PrintDataTable
    {
        /// <summary>
        /// The colors have defaults, but both fonts start null and have to be assigned before they
        /// are used.
        /// </summary>
        private Color headerBackgroundColor = Color.Gray;
        private Color headerForeColor = Color.Black;
        private Color backgroundColor = Color.Transparent;
        private Color foreColor = Color.Black;
        private Color borderColor = Color.Black;
        private Color evenRowColor = Color.LightGray;

        private Font headerFont;
        private Font font;
        private List<PrintDataTableColumn> columns = new List<PrintDataTableColumn>();
        private List<PrintDataTableRow> rows = new List<PrintDataTableRow>();

        /// <summary>
        /// Nothing in this class computes the size; it only stores what is assigned.
        /// </summary>
        private SizeF size;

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
        public Color EvenRowColor
        {
            get { return evenRowColor; }
            set { evenRowColor = value; }
        }
        public List<PrintDataTableColumn> Columns
        {
            get { return columns; }
            set { columns = value; }
        }
        /// <summary>
        /// The rows are internal, so outside code adds columns and calls AddHeaderRow but does not
        /// reach the rows list directly.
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
        /// The row is added to the end of Rows, so it comes first only when Rows is still empty.
        /// Each call adds another header row. Captions are copied as strings, so later caption
        /// edits are not reflected.
        /// </summary>
        public void AddHeaderRow()
        {
            PrintDataTableRow headerRow = new PrintDataTableRow();

            headerRow.IsHeader = true;
            rows.Add(headerRow);

            foreach (var column in columns)
            {
                headerRow.Cells.Add(new PrintDataTableCell(column.Caption));
            }
        }

        /// <summary>
        /// Copies only the colors and the two fonts. The Font objects are shared, not cloned.
        /// Columns, rows and Size stay unchanged.
        /// </summary>
        public void CopyStyleFrom(PrintDataTable table)
        {
            BackgroundColor = table.BackgroundColor;
            BorderColor = table.BorderColor;
            EvenRowColor = table.EvenRowColor;
            Font = table.Font;
            ForeColor = table.ForeColor;
            HeaderBackgroundColor = table.HeaderBackgroundColor;
            HeaderFont = table.HeaderFont;
            HeaderForeColor = table.HeaderForeColor;            
        }
    }
}
