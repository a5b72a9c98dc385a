/*
 * Describes a table column: its caption, an optional requested width and the layout values X and
 * CalculatedWidth, from which Right is derived.
 */
namespace ElleRen.Printing.Tables
{
    public class PrintDataTableColumn
    {
        /// <summary>
        /// Null means no width was requested. The calculated width is kept separately, so the
        /// request survives layout.
        /// </summary>
        private float? width;
        private string caption;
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
        /// Right edge of the column, for example X 10 plus CalculatedWidth 50 gives 60.
        /// </summary>
        public float Right
        {
            get { return x + calculatedWidth; }
        }

        /// <summary>
        /// Only stored here; no code in this class reads it.
        /// </summary>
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
}
