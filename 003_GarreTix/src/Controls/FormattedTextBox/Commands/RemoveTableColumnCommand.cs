/*
 * Removes a set of table columns and can undo the removal. Execute records the table size and
 * column widths, removes valid indexes from highest to lowest, and keeps the removed cells in
 * ascending index order. Undo inserts the columns back and then restores the recorded sizes and
 * layout.
 */
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Commands;
using System.Drawing;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Command to remove a table column.
	/// </summary>
	public class RemoveTableColumnCommand : Command, ITextEditorCommand, INonProjectCommand
	{
		#region Fields

		private List<double> oldColumnSizes;
		private SizeF	oldTableSize;
		private TableObject table;
		private List<int> indexes;
		private List<TableCell[]> removedColumns = new List<TableCell[]>();

		#endregion
		#region Properties

		private FormattedText Target
		{
			get { return (FormattedText)Parameter; }
		}
		#endregion
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public RemoveTableColumnCommand(FormattedText target, TableObject table, List<int> indexes)
			: base(target)
		{
			this.table = table;
			this.indexes = new List<int>(indexes);
		}

		#endregion
		#region Overriden members

		/// <inheritdoc/>
		public override Command Execute()
		{
			oldTableSize = table.SizeInMM;
			oldColumnSizes = new List<double>(table.ColumnSizes);

			// Removing from the highest index first keeps the lower indexes valid: for indexes 1
			// and 3, column 3 goes first, then column 1.
			foreach (var index in indexes.OrderByDescending(x => x))
			{
				// Indexes outside the table are skipped.
				if (index >= 0 && index < table.ColumnCount)
				{
					var removedColumn = table.GetColumn(index);
					removedColumns.Add(removedColumn);
					table.RemoveColumn(index);
				}
			}

			// The columns were collected from highest to lowest, so this reversal puts them in the
			// same ascending order that Undo walks.
			removedColumns.Reverse();

			return this;
		}

		public override void Undo()
		{
			var removedColumnEnumerator = removedColumns.GetEnumerator();
			// Inserting in ascending order rebuilds each column at its first position: column 1
			// first, then column 3.
			foreach (var index in indexes.OrderBy(x => x))
			{
				if (removedColumnEnumerator.MoveNext())
				{
					var column = removedColumnEnumerator.Current;
					table.InsertColumn(index, column);
					table.SetColumn(index, column);
				}
			}

			table.SizeInMM = oldTableSize;
			table.ColumnSizes = oldColumnSizes;
			// Restoring the sizes changes the geometry, so the cell layout is recomputed
			// afterwards.
			table.CalculateCellsLayout();
		}

		public override void Redo()
		{
			// The removed cells and sizes stay as Execute recorded them, so the next Undo can
			// reuse them.
			foreach (var index in indexes.OrderByDescending(x => x))
			{
				table.RemoveColumn(index);
			}
		}

		#endregion
	}
}
