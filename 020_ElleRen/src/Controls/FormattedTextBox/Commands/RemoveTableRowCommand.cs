/*
 * Removes table rows by index and puts them back on undo. Execute records the table size and every
 * row's RelativeBottom, removes in-range rows from the highest index down and keeps the row
 * objects. Undo inserts the rows back in ascending order, restores the size and row bottoms, and
 * recalculates the cell layout.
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
	public class RemoveTableRowCommand : Command, INonProjectCommand {
		private FormattedText Target {
			get { return (FormattedText)this.Parameter; }
		}

		private List<TableRow> removedRows = new List<TableRow>();

		private TableObject table;

		List<int> indexes;

		private SizeF oldTableSize;

		private List<double> oldRowSizes;

		public RemoveTableRowCommand( FormattedText target, TableObject table, List<int> indexes )
			: base( target ) {
			this.table = table;
			this.indexes = new List<int>( indexes );
		}

		public override Command Execute() {
			oldTableSize = table.Size;
			oldRowSizes = table.Rows.Select( x => x.RelativeBottom ).ToList();
			// Removing the highest index first keeps the earlier indexes pointing at the intended
			// rows. For indexes 0 and 2, row 2 is removed before row 0.
			foreach ( int index in indexes.OrderByDescending( x => x ) ) {
				if ( index >= 0 && index < table.RowCount ) {
					TableRow row = table.Rows[ index ];
					removedRows.Add( row );
					table.RemoveRow( index );
				}
			}
			// After reversing, removedRows lines up with the ascending indexes that Undo walks.
			removedRows.Reverse();
			return this;
		}

		public override void Undo() {
			var enumerator = removedRows.GetEnumerator();

			foreach ( int index in indexes.OrderBy( x => x ) ) {
				if ( enumerator.MoveNext() ) {
					TableRow row = enumerator.Current;
					table.InsertRow( index, row );
					table.SetRow( index, row );
				}
			}
			table.Size = oldTableSize;
			// The saved bottoms were taken before removal, so they index the rows correctly again
			// once all are reinserted.
			for ( int i = 0; i < oldRowSizes.Count; i++ ) {
				table.Rows[ i ].RelativeBottom = oldRowSizes[ i ];
			}
			table.CalculateCellsLayout();
		}

		public override void Redo() {
			foreach ( int index in indexes.OrderByDescending( x => x ) ) {
				table.RemoveRow( index );
			}
		}

		public ILocalContextEditor GetContextEditor( ApplicationCommandProcessor applicationContext ) {
			return applicationContext.ContextTextEditor;
		}
	}
}
