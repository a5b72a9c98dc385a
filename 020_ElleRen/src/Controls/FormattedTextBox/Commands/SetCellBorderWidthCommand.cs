/*
 * Sets one border width on a list of table cells, with undo and redo done by swapping style
 * references. Execute stores each cell's style as it was, replaces it with a new CellStyle made
 * from it or a fresh one, and ensures a border set exists. It then rebuilds every present side
 * with the new width and stores the resulting style. Undo and Redo just assign one dictionary's
 * styles back.
 */
using System.Collections.Generic;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.TextRendering;
using ElleRen.Core.TextRendering.Objects;
using System.Drawing;

namespace ElleRen.Controls.FormattedTextBox.Commands {
	public class SetCellBorderWidthCommand : Command, INonProjectCommand {
		private List<TableCell> cells = new List<TableCell>();

		private Dictionary<TableCell, CellStyle> oldCellStyle = new Dictionary<TableCell, CellStyle>();

		private Dictionary<TableCell, CellStyle> newCellStyle = new Dictionary<TableCell, CellStyle>();

		private float newWidth;

		public SetCellBorderWidthCommand( List<TableCell> cells, float borderWidth )
			: base( null ) {

			this.cells = cells;
			this.newWidth = borderWidth;
		}

		public override Command Execute() {
			foreach ( TableCell cell in cells ) {
				// This may store null for a cell without a style, and Undo then sets that null
				// back. A duplicate cell in the list makes Add throw.
				oldCellStyle.Add( cell, cell.Style );
				if ( cell.Style == null ) {
					cell.Style = new CellStyle();
				}
				else {
					// The edits below go to this new object, leaving the saved style untouched for
					// Undo.
					cell.Style = new CellStyle( cell.Style );
				}
				if ( cell.Style.Borders == null ) {
					// Cells without borders get a default set built from 1 and Color.Black, which
					// SetWidth then resizes.
					cell.Style.Borders = new BordersDefinition( new BorderDefinition( 1, Color.Black ) );
				}
				SetWidth( cell.Style.Borders, newWidth );
				newCellStyle.Add( cell, cell.Style );
			}
			return this;
		}

		/// <summary>
		/// Only non-null sides get a new definition from CreateNew(newWidth), so missing sides are
		/// not added by a width change.
		/// </summary>
		private void SetWidth( BordersDefinition borders, float newWidth ) {
			if ( borders.LeftBorder != null ) {
				borders.LeftBorder = borders.LeftBorder.CreateNew( newWidth );
			}
			if ( borders.RightBorder != null ) {
				borders.RightBorder = borders.RightBorder.CreateNew( newWidth );
			}
			if ( borders.TopBorder != null ) {
				borders.TopBorder = borders.TopBorder.CreateNew( newWidth );
			}
			if ( borders.BottomBorder != null ) {
				borders.BottomBorder = borders.BottomBorder.CreateNew( newWidth );
			}
			if ( borders.Border != null ) {
				borders.Border = borders.Border.CreateNew( newWidth );
			}
		}

		public override void Undo() {
			foreach ( KeyValuePair<TableCell, CellStyle> pair in oldCellStyle ) {
				pair.Key.Style = pair.Value;
			}
		}

		public override void Redo() {
			foreach ( KeyValuePair<TableCell, CellStyle> pair in newCellStyle ) {
				pair.Key.Style = pair.Value;
			}
		}

		public ILocalContextEditor GetContextEditor( ApplicationCommandProcessor applicationContext ) {
			return applicationContext.ContextTextEditor;
		}
	}
}
