/*
 * Holds a table's column widths, overall width and height, and its rows, plus an attached
 * TableObject. Rows go in and out through AddRow and RemoveRow, which set or clear each row's
 * Table back-reference.
 */
using GarreTix.Common.TextRendering.Objects;
using System.Collections.Generic;
using System.Collections.ObjectModel;
namespace DocumentLibrary.Document
{
    /// <summary>
    /// Represents a Table
    /// </summary>
    public class Table : IParagraphElement
    {
        private List<TableRow> rows = new List<TableRow>();
        private List<UnitValue> columns = new List<UnitValue>();

        public TableObject AssociatedTableObject
        {
            get { return associatedTableObject; }
            set { associatedTableObject = value; }
        }

        private TableObject associatedTableObject;


        /// <summary>
        /// The width of the table
        /// </summary>
        public UnitValue Width
        {
            get { return width; }
            set { width = value; }
        }
        private UnitValue width;

        /// <summary>
        /// The height of the table
        /// </summary>
        public UnitValue Height
        {
            get { return height; }
            set { height = value; }
        }
        private UnitValue height;

        /// <summary>
        /// Unlike Rows, this list is handed out as-is and can be replaced or edited directly.
        /// </summary>
        public List<UnitValue> Columns
        {
            get { return columns; }
            set { columns = value; }
        }

        public ReadOnlyCollection<TableRow> Rows
        {
            // AsReadOnly wraps the live list, so callers see later additions but cannot add or
            // remove rows themselves.
            get { return rows.AsReadOnly(); }
        }

        public void AddRow(TableRow row)
        {
            // The owner is set before Initialize runs on the row.
            row.Table = this;
            row.Initialize();
            rows.Add(row);
        }

        public void RemoveRow(TableRow row)
        {
            // The back-reference is cleared even when the row was not in the list.
            row.Table = null;
            rows.Remove(row);
        }

        public void ClearRows(TableRow row)
        {
            rows.Clear();
        }
    }
}
