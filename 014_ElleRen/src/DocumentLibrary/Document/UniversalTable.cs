/*
 * A table is a paragraph element with column widths, an overall size and rows of cells. Each cell
 * holds its own paragraphs. AddRow links a row to the table and then calls Initialize, which
 * replaces the row's cells with one empty cell per column. Columns must therefore be filled before
 * rows are added, and any cells a row already had are discarded. Rows can only be read as a
 * collection, so changes go through AddRow and RemoveRow, which keep each row's Table reference in
 * step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.TextRendering.Objects;

namespace DocumentLibrary.Document
{
    public class UniversalTable : IParagraphElement
    {
        TableObject associatedTableObject;
        List<UnitValue> columns = new List<UnitValue>();
        UnitValue width;
        UnitValue height;
        List<TableRow> rows = new List<TableRow>();

        public TableObject AssociatedTableObject
        {
            get => associatedTableObject;
            set => associatedTableObject = value;
        }
        public UnitValue Width
        {
            get => width;
            set => width = value;
        }
        public UnitValue Height
        {
            get => height;
            set => height = value;
        }

        public List<UnitValue> Columns
        {
            get => columns;
            set => columns = value;
        }
        /// <summary>
        /// AsReadOnly wraps the live list, so the returned view reflects later AddRow and RemoveRow
        /// calls.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<TableRow> Rows
        {
            get => rows.AsReadOnly();
        }

        #region Methods
        public void AddRow(TableRow row)
        {
            row.Table = this;
            // Initialize reads the table's column count through row.Table. Called before the
            // assignment above, it would return early and keep the old cells.
            row.Initialize();
            rows.Add(row);
        }
        /// <summary>
        /// The back-reference is cleared even if the row is not in this table. List.Remove drops
        /// only the first occurrence.
        /// </summary>
        public void RemoveRow(TableRow row)
        {
            row.Table = null;
            rows.Remove(row);
        }
        /// <summary>
        /// Rows removed here keep their Table back-reference.
        /// </summary>
        public void ClearRows(TableRow row)
        {
            rows.Clear();
        }
        #endregion
    }

    /// <summary>
    /// A cell holds its own list of paragraphs and an optional style. The text and paragraph
    /// constructors seed that list with one entry.
    /// </summary>
    public class TableCell
    {
        List<UniversalParagraph> paragraphs = new List<UniversalParagraph>();
        CellStyle style;

        public CellStyle Style
        {
            get => style;
            set => style = value;
        }

        public List<UniversalParagraph> Paragraphs
        {
            get => paragraphs;
            set => paragraphs = value;
        }

        public TableCell() { }
        public TableCell(string text)
        {
            paragraphs.Add(new UniversalParagraph(text));
        }
        public TableCell(UniversalParagraph paragraph)
        {
            paragraphs.Add(paragraph);
        }
    }
    public class TableRow
    {
        List<TableCell> cells = new List<TableCell>();
        UniversalTable table;
        UnitValue height;

        public UniversalTable Table
        {
            get => table;
            set => table = value;
        }
        public UnitValue Height
        {
            get => height;
            set => height = value;
        }

        public List<TableCell> Cells
        {
            get => cells;
            set => cells = value;
        }

        /// <summary>
        /// Builds one empty cell per column. With 3 columns the row ends up with 3 new TableCell
        /// objects. With no table the existing cells stay untouched.
        /// </summary>
        public void Initialize()
        {
            if (table == null) return;

            cells = new List<TableCell>(table.Columns.Count);
            for (int i = 0; i < table.Columns.Count; i++)
            {
                cells.Add(new TableCell());
            }
        }
    }
}
