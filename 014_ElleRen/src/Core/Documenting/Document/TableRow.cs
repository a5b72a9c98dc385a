/*
 * A table row with its cells, height and owning table.
 */
using System;
using System.Collections.Generic;

namespace ElleRen.Core.Documenting.Document
{
	public class TableRow
	{
		private UniversalTable table;

		private List<TableCell> cells = new List<TableCell>();
		private UnitValue height;

		public UniversalTable Table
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
		/// Gives the row one empty cell per table column. Nothing happens without a table or when
		/// the counts already match; otherwise all existing cells are replaced, so a row with 2
		/// cells added to a 3-column table ends with 3 new empty cells.
		/// </summary>
		public void Initialize()
		{
			if (this.table == null)
				return;

			if (this.cells.Count == this.table.Columns.Count)
				return;

			this.cells = new List<TableCell>(this.table.Columns.Count);
			for (int i = 0; i < this.table.Columns.Count; i++)
			{
				this.cells.Add(new TableCell());
			}
		}
	}
}
