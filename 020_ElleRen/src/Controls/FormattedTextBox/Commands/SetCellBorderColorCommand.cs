/*
 * Sets the border color of a list of table cells, handling undo and redo by swapping whole style
 * objects. Execute keeps each cell's current style and gives the cell a new CellStyle built from
 * it, or a fresh one. Where no borders exist it adds a default set built from 1 and Color.Black,
 * then recolors each present side and stores the resulting style. Undo and Redo only reassign the
 * stored styles.
 */
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.TextRendering;
using ElleRen.Core.TextRendering.Objects;

namespace ElleRen.Controls.FormattedTextBox.Commands {
	public class SetCellBorderColorCommand : Command, INonProjectCommand {
		private Color newColor;

		private List<TableCell> cells = new List<TableCell>();

		private Dictionary<TableCell, CellStyle> oldCellStyle = new Dictionary<TableCell, CellStyle>();

		private Dictionary<TableCell, CellStyle> newCellStyle = new Dictionary<TableCell, CellStyle>();

		public SetCellBorderColorCommand( List<TableCell> cells, Color color )
			: base( null ) {

			this.cells = cells;
			this.newColor = color;
		}

		public override Command Execute() {
			foreach ( TableCell cell in cells ) {
				// A cell listed twice makes Dictionary.Add throw ArgumentException.
				oldCellStyle.Add( cell, cell.Style );
				if ( cell.Style == null ) {
					cell.Style = new CellStyle();
				}
				else {
					// A new style object is assigned, so the reference saved above stays the one
					// Undo reinstates, not the one edited below.
					cell.Style = new CellStyle( cell.Style );
				}
				if ( cell.Style.Borders == null ) {
					cell.Style.Borders = new BordersDefinition( new BorderDefinition( 1, Color.Black ) );
				}
				SetColor( cell.Style.Borders, newColor );
				newCellStyle.Add( cell, cell.Style );
			}
			return this;
		}

		/// <summary>
		/// Each non-null border is replaced with CreateNew(newColor). Sides that are null stay null
		/// and are not created.
		/// </summary>
		private void SetColor( BordersDefinition borders, Color newColor ) {
			if ( borders.LeftBorder != null ) {
				borders.LeftBorder = borders.LeftBorder.CreateNew( newColor );
			}
			if ( borders.RightBorder != null ) {
				borders.RightBorder = borders.RightBorder.CreateNew( newColor );
			}
			if ( borders.TopBorder != null ) {
				borders.TopBorder = borders.TopBorder.CreateNew( newColor );
			}
			if ( borders.BottomBorder != null ) {
				borders.BottomBorder = borders.BottomBorder.CreateNew( newColor );
			}
			if ( borders.Border != null ) {
				borders.Border = borders.Border.CreateNew( newColor );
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
