/*
 * One table row: its cells, a header flag, an optional requested height, a position Y, a
 * calculated height and a page-break flag.
 */
using System.Collections.Generic;

namespace ElleRen.Printing.Tables
{
    public class PrintDataTableRow
    {
        private List<PrintDataTableCell> cells = new List<PrintDataTableCell>();
        private bool isHeader = false;
        /// <summary>
        /// Null means no fixed height; CalculatedHeight holds the value worked out for layout.
        /// </summary>
        private float? height;
        private float y;
        private float calculatedHeight;
        private bool pageBreakAfter;

        /// <summary>
        /// The cells are internal, so callers outside the assembly build rows through the
        /// constructors.
        /// </summary>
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
        
        /// <summary>
        /// Leaves Cells empty; AddHeaderRow fills it afterwards.
        /// </summary>
        public PrintDataTableRow()
        {
        }
        
        /// <summary>
        /// Wraps each string in a text cell, in the order given, so ("a", "b") gives two cells.
        /// </summary>
        public PrintDataTableRow(params string[] cellData)
        {
            foreach (string cellValue in cellData)
            {
                cells.Add(new PrintDataTableCell(cellValue));
            }
        }
        
        /// <summary>
        /// Adds the given cell objects themselves, not copies, so changes to a cell show in every
        /// row that holds it.
        /// </summary>
        public PrintDataTableRow(params PrintDataTableCell[] cells)
        {
            this.cells.AddRange(cells);
        }
    }
}
