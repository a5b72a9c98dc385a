/*
 * A list entry that carries a database table reference in Table and adds no behaviour.
 */
using ElleRen.Controls.EnhancedList;
using ElleRen.Core.Importing.Database;

namespace ElleRen.Dialogs.Importing.Database
{
    public class TableItem : EnhancedListItem 
    {
        public TableReference Table { get; set; }

        public TableItem()
            : base()
        {
        }
    }
}
