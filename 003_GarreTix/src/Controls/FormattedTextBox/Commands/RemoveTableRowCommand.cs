/*
 * Removes a set of table rows and can undo the removal. Execute records the table size and each
 * row's RelativeBottom, removes valid indexes from highest to lowest, and keeps the removed rows
 * in ascending order. Undo puts the rows back and then restores the sizes and layout.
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
	/// Command to remove a table row.
	/// </summary>
	public class RemoveTableRowCommand : Command, ITextEditorCommand, INonProjectCommand
	{
		#region Fields

		private SizeF			oldTableSize;
		private List<double>	oldRowSizes;
		private TableObject		table;
		private List<int>		indexes;
		private List<TableRow>	removedRows = new List<TableRow>();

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
		public RemoveTableRowCommand(FormattedText target, TableObject table, List<int> indexes)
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
			// Records one RelativeBottom value per row, in row order, before any row is removed.
			oldRowSizes = table.Rows.Select(x => x.RelativeBottom).ToList();

			// Removing from the highest index first keeps the lower indexes valid: for rows 0 and
			// 2, row 2 goes first.
			foreach (var index in indexes.OrderByDescending(x => x))
			{
				if (index >= 0 && index < table.RowCount)
				{
					var removedRow = table.Rows[index];
					removedRows.Add(removedRow);
					table.RemoveRow(index);
				}
			}

			// Reversing the list makes its order match the ascending index walk in Undo.
			removedRows.Reverse();

			return this;
		}

		public override void Undo()
		{
			var removedRowEnumerator = removedRows.GetEnumerator();
			foreach (var index in indexes.OrderBy(x => x))
			{
				if (removedRowEnumerator.MoveNext())
				{
					var row = removedRowEnumerator.Current;
					table.InsertRow(index, row);
					table.SetRow(index, row);
				}
			}

			table.SizeInMM = oldTableSize;
			// This runs after every row is back, so the row count again matches the recorded list.
			for (int i = 0; i < oldRowSizes.Count; i++)
			{
				table.Rows[i].RelativeBottom = oldRowSizes[i];
			}
			table.CalculateCellsLayout();
		}

		public override void Redo()
		{
			// Removes the same indexes again from highest to lowest and leaves the recorded rows
			// for the next Undo.
			foreach (var index in indexes.OrderByDescending(x => x))
			{
				table.RemoveRow(index);
			}
		}

		#endregion
	}
}
