/*
 * A table row owns a list of cells and a position in its parent table, stored as relativeBottom:
 * the row's lower edge as a fraction of the table's total height. A row's height is derived from
 * this. It is the gap between its own bottom and the previous row's bottom, times the table's
 * height in millimetres. Resize rewrites every row's bottom and the table height together, so the
 * fractions stay consistent. Cells added through the row's methods get their Row back-reference
 * set to this row.
 */
using System;
using System.Collections.Generic;
using GarreTix.Common.Geometry;
using System.Drawing;

namespace GarreTix.Common.TextRendering.Objects
{
    [Serializable]
    public class TableRow
    {
        /// <summary>
        /// Not serialized, so after deserialization this is null until Table is assigned; Resize
        /// and GetHeightInMM then return early.
        /// </summary>
        [NonSerialized]
        private TableObject table;
        private List<TableCell> cells = new List<TableCell>();
        /// <summary>
        /// The default 1 puts the row's bottom at the table's lower edge.
        /// </summary>
        private double relativeBottom = 1;

        public TableObject Table
        {
            get { return table; }
            set { table = value; }
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<TableCell> Cells
        {
            get { return cells.AsReadOnly(); }
        }
        public double RelativeBottom
        {
            get { return relativeBottom; }
            set { relativeBottom = value; }
        }

        protected TableRow(){}

        public TableRow(TableObject table)
        {
            this.table = table;
            this.cells = new List<TableCell>(table.ColumnCount);
            for (int i = 0; i < table.ColumnCount; i++)
            {
                cells.Add(new TableCell(this));
            }
        }

        public TableRow(TableRow tableRow)
        {
            this.table = tableRow.table;
            this.relativeBottom = tableRow.relativeBottom;
            foreach (TableCell cell in tableRow.cells)
            {
                TableCell newCell = new TableCell(cell);
                newCell.Row = this;
                cells.Add(newCell);
            }
        }
        public void AddCell(TableCell tableCell)
        {
            tableCell.Row = this;
            cells.Add(tableCell);
        }

        public void ReplaceCell(int index, TableCell tableCell)
        {
            tableCell.Row = this;
            // Pads with nulls so an index past the end works: with 2 cells and index 4, slots 2
            // and 3 become null and slot 4 gets the cell.
            while (cells.Count <= index)
            {
                cells.Add(null);
            }
            cells[index] = tableCell;
        }

        public void RemoveLastCells(int count)
        {
            cells.RemoveRange(cells.Count - count, count);
        }

        public void RemoveCell(int index)
        {
            cells.RemoveAt(index);
        }

        public void InsertCell(int index, TableCell cell)
        {
            cell.Row = this;
            cells.Insert(index, cell);
        }

        public void Resize(float heightMM)
        {
            if (table == null || table.Rows.Count == 0) return;
            double totalHeight = 0;
            double prev = 0;
            // First pass: the new total height, using heightMM for this row and the current
            // millimetre height for every other row.
            foreach (TableRow row in table.Rows)
            {
                if (row == this) totalHeight += heightMM;
                else totalHeight += ((row.relativeBottom - prev) * table.SizeInMM.Height);
                prev = row.relativeBottom;
            }
            double oldPrev = 0;
            prev = 0;
            // Second pass rebuilds each bottom from the running sum over the new total. oldPrev
            // keeps the previous row's old bottom so old heights can still be recovered. Example:
            // height 100, bottoms 0.5 and 1, first row resized to 30. The total is 80, and the new
            // bottoms are 30/80 = 0.375 and (30 + 50)/80 = 1.
            foreach (TableRow row in table.Rows)
            {
                double oldBottom = row.relativeBottom;
                if (row == this)
                {
                    row.relativeBottom = (prev * totalHeight + heightMM) / totalHeight;
                }
                else
                {
                    row.relativeBottom = (prev * totalHeight + ((row.relativeBottom - oldPrev) * table.SizeInMM.Height)) / totalHeight;
                }
                prev = row.relativeBottom;
                oldPrev = oldBottom;
            }
            // Must come after both loops, because they read the old table height to recover the
            // other rows' heights.
            table.SizeInMM = new SizeF(table.SizeInMM.Width, (float)totalHeight);
        }

        public float GetHeightInMM()
        {
            if (table == null || table.Rows.Count == 0) return 0;
            if (table.Rows.Count == 1) return table.SizeInMM.Height;
            int thisIndex = table.Rows.IndexOf(this);
            if (thisIndex > 0) return (float)(relativeBottom - table.Rows[thisIndex - 1].relativeBottom) * table.SizeInMM.Height;
            else return (float)relativeBottom * table.SizeInMM.Height;
        }

        /// <summary>
        /// Returns the tallest content height among the first ColumnCount cells whose Text is
        /// non-null, or 0 when none has text.
        /// </summary>
        public float GetMinimumHeightInMM()
        {
            float max = 0;
            for(int i = 0; i < Table.ColumnCount; i++)
            {
                TableCell c = this.Cells[i];
                if (c.Text != null) max = Math.Max(max, c.GetHeightInMM());
            }
            return max;
        }

        public float GetMinimumHeightInPx(int dpi)
        {
            return LengthUnit.Milimeter.ConvertTo(LengthUnit.Pixel, GetMinimumHeightInMM(), dpi);
        }
    }
}
