/*
 * Inserts one new row into a table object next to a given row, and undoes it by removing that row
 * and restoring the earlier row bottoms. Execute records every row's RelativeBottom before
 * inserting. Undo removes the row at the same position, writes the saved values back by row index
 * and recalculates the cell layout.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.TextRendering;
using ElleRen.Core.TextRendering.Objects;
using ElleRen.Core.InformationMarking;
using ElleRen.Controls.FormattedTextBox;
using ElleRen.Core.Commands.CommandCategories.ContextCommand;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Controls.FormattedTextBox.Commands {
	public class AddTableRowCommand : Command, INonProjectCommand {
		private FormattedText Target {
			get { return (FormattedText)this.Parameter; }
		}

		private TableObject table;

		int index;

		bool above;

		private List<double> oldRowSizes;

		public AddTableRowCommand( FormattedText target, TableObject table, int index, bool above )
			: base( target ) {
			this.table = table;
			this.index = index;
			this.above = above;
		}

		public override Command Execute() {
			// The snapshot is taken before the insert, so it has one entry per original row and
			// lines up with the rows again once the new row is removed.
			oldRowSizes = table.Rows.Select( x => x.RelativeBottom ).ToList();
			if (above) {
				table.InsertNewRow( index );
			}
			else {
				// A row below goes after the given row. For example, index 2 with above false
				// inserts at 3, and Undo then removes row 3.
				table.InsertNewRow( index + 1 );
			}
			return this;
		}

		public override void Undo() {
			if ( above ) {
				table.RemoveRow( index );
			}
			else {
				table.RemoveRow( index + 1 );
			}
			for ( int i = 0; i < oldRowSizes.Count; i++ ) {
				table.Rows[ i ].RelativeBottom = oldRowSizes[ i ];
			}
			table.CalculateCellsLayout();
		}

		public override void Redo() {
			if ( above ) {
				table.InsertNewRow( index );
			}
			else {
				table.InsertNewRow( index + 1 );
			}
		}


		public ILocalContextEditor GetContextEditor( ApplicationCommandProcessor applicationContext ) {
			return applicationContext.ContextTextEditor;
		}
	}
}
