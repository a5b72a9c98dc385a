/*
 * Shows a print table column in an enhanced list. The item's text is always the column's caption,
 * and assigning Text does nothing.
 */
using GarreTix;
using GarreTix.Controls.EnhancedList;

namespace ElleRen.Printing.Tables
{
    public class ColumnListItem : EnhancedListItem
    {
        public PrintDataTableColumn Column { get; set; }

        public override string Text
        {
            get
            {
                return Column.Caption;
            }
            set { }
        }
        public ColumnListItem(PrintDataTableColumn column)
        {
            Column = column;
        }
    }
}
