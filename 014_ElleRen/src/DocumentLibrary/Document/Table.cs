/*
 * A table that can sit in a paragraph, holding column widths, overall width and height, and rows
 * that point back to it. Rows go through AddRow and RemoveRow so that back-reference is kept, and
 * Rows hands out only a read-only view.
 */
namespace DocumentLibrary.Document
{
    using ElleRen.Core.TextRendering.Objects;

    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public class Table : IParagraphElement
    {
        private TableObject associatedTableObject;

        private List<UnitValue> columns = new List<UnitValue>();
        private UnitValue height;

        private List<TableRow> rows = new List<TableRow>();
        private UnitValue width;

        public TableObject AssociatedTableObject
        {
            get { return this.associatedTableObject; }
            set { this.associatedTableObject = value; }
        }

        public UnitValue Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        public UnitValue Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        public List<UnitValue> Columns
        {
            get { return this.columns; }
            set { this.columns = value; }
        }

        public ReadOnlyCollection<TableRow> Rows
        {
            // AsReadOnly wraps the live list instead of copying it, so the view shows rows added
            // or removed later.
            get { return this.rows.AsReadOnly(); }
        }

        public void AddRow(TableRow row)
        {
            // The owner is set before Initialize runs, so the row can already reach its table
            // while initializing.
            row.Table = this;
            row.Initialize();

            this.rows.Add(row);
        }

        public void RemoveRow(TableRow row)
        {
            row.Table = null;
            // List.Remove returns false for a row that is not in the table, but the row's Table is
            // cleared either way.
            this.rows.Remove(row);
        }

        public void ClearRows(TableRow row)
        {
            this.rows.Clear();
        }
    }
}
