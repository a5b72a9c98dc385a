/*
 * List entry that shows a print table column by its caption.
 */
using GarreTix.Controls.EnhancedList;

namespace ElleRen.Printing.Tables
{
    public class ColumnListItem : EnhancedListItem
    {
        public PrintDataTableColumn Column { get; set; }

        public ColumnListItem(PrintDataTableColumn column)
        {
            Column = column;
        }

        /// <summary>
        /// Always reads Column.Caption. The setter ignores its value, so the caption can only
        /// change through the column.
        /// </summary>
        public override string Text
        {
            get
            {
                return Column.Caption;
            }
            set { }
        }
    }
}
