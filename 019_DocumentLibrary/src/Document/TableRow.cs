/*
 * One table row, holding its owning table, an optional height and its list of cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DocumentLibrary.Document
{
    public class TableRow
    {
        private Table table;
        private UnitValue height;
        private List<TableCell> cells = new List<TableCell>();

        public Table Table
        {
            get { return table; }
            set { table = value; }
        }

        public UnitValue Height
        {
            get { return height; }
            set { height = value; }
        }

        public List<TableCell> Cells
        {
            get { return cells; }
            set { cells = value; }
        }

        /// <summary>
        /// Replaces Cells with a new list holding one empty TableCell per column of Table; e.g.
        /// three columns give three cells. Any cells the row already had are dropped. With no Table
        /// set, it returns and leaves Cells unchanged.
        /// </summary>
        public void Initialize()
        {
            if (table == null)
            {
                return;
            }

            //Initialize a cell for each column
            cells = new List<TableCell>(table.Columns.Count);
            for (int i = 0; i < table.Columns.Count; i++)
            {
                cells.Add(new TableCell());
            }
        }
    }
}
