/*
 * A table element placed in a paragraph, with column widths, rows, overall size, starting row and
 * column indexes and a linked TableObject. Rows are exposed read-only, so the row list changes
 * only through the methods here.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GarreTix.Common.TextRendering.Objects;

namespace ElleRen.Core.Documenting.Document
{
	public class UniversalTable : IParagraphElement
	{
		private TableObject associatedTableObject;
		private UnitValue width;
		private UnitValue height;
		private List<UnitValue> columns = new List<UnitValue>();
		private List<TableRow> rows = new List<TableRow>();
		private int firstRowIndex = 0;
		private int firstColumnIndex = 0;

		public TableObject AssociatedTableObject
		{
			get { return associatedTableObject; }
			set { associatedTableObject = value; }
		}

		public UnitValue Width
		{
			get { return width; }
			set { width = value; }
		}
		public UnitValue Height
		{
			get { return height; }
			set { height = value; }
		}
		public int FirstRowIndex
		{
			get { return firstRowIndex; }
			set { firstRowIndex = value; }
		}
		public int FirstColumnIndex
		{
			get { return firstColumnIndex; }
			set { firstColumnIndex = value; }
		}
		public List<UnitValue> Columns
		{
			get { return columns; }
			set { columns = value; }
		}
		public ReadOnlyCollection<TableRow> Rows
		{
			get { return this.rows.AsReadOnly(); }
		}

		/// <summary>
		/// Table must be set before Initialize, which reads Columns.Count to size the cells; set
		/// Columns first, since rows added earlier are not resized when columns change.
		/// </summary>
		public void AddRow(TableRow row)
		{
			row.Table = this;
			row.Initialize();
			this.rows.Add(row);
		}
		/// <summary>
		/// Clears the row's Table reference before removing it, even if the row is not in this
		/// table.
		/// </summary>
		public void RemoveRow(TableRow row)
		{
			row.Table = null;
			this.rows.Remove(row);
		}
		public void ClearRows(TableRow row)
		{
			this.rows.Clear();
		}
	}
}
