/*
 * Removes a set of table columns by index and restores them on undo. Execute saves the table size
 * and column sizes, removes in-range columns from the highest index down and keeps their cells.
 * Undo reinserts the columns in ascending index order, then restores the size, the column sizes
 * and the cell layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.TextRendering;
using ElleRen.Core.TextRendering.Objects;

namespace ElleRen.Controls.FormattedTextBox.Commands {
	public class RemoveTableColumnCommand : Command, INonProjectCommand {
		private FormattedText Target {
			get { return (FormattedText)this.Parameter; }
		}

		private List<TableCell[]> removedColumns = new List<TableCell[]>();

		private TableObject table;

		List<int> indexes;

		private List<double> oldColumnSizes;

		private SizeF oldTableSize;

		public RemoveTableColumnCommand( FormattedText target, TableObject table, List<int> indexes )
			: base(target) {
			this.table = table;
			// The list is copied so later changes to the caller's list do not alter what Undo and
			// Redo use.
			this.indexes = new List<int>( indexes );
		}

		public override Command Execute() {
			oldTableSize = table.Size;
			oldColumnSizes = new List<double>( table.ColumnSizes );
			// Descending order keeps lower indexes valid while columns are removed. For indexes 1
			// and 3, column 3 goes first, then column 1.
			foreach ( int index in indexes.OrderByDescending( x => x ) ) {
				if ( index >= 0 && index < table.ColumnCount ) {
					TableCell[] column = table.GetColumn( index );
					removedColumns.Add( column );
					table.RemoveColumn( index );
				}
			}
			// Reversing gives ascending order, [column 1, column 3], to match the OrderBy walk in
			// Undo.
			removedColumns.Reverse();
			return this;
		}

		public override void Undo() {
			var enumerator = removedColumns.GetEnumerator();

			foreach ( int index in indexes.OrderBy( x => x ) ) {
				if ( enumerator.MoveNext() ) {
					TableCell[] column = enumerator.Current;
					// Inserting in ascending order puts column 1 back before column 3 is placed,
					// so each column lands at its original index.
					table.InsertColumn( index, column );
					table.SetColumn( index, column );
				}
			}
			table.Size = oldTableSize;
			table.ColumnSizes = oldColumnSizes;
			table.CalculateCellsLayout();
		}

		public override void Redo() {
			foreach ( int index in indexes.OrderByDescending( x => x ) ) {
				table.RemoveColumn( index );
			}
		}

		public ILocalContextEditor GetContextEditor( ApplicationCommandProcessor applicationContext ) {
			return applicationContext.ContextTextEditor;
		}
	}
}
