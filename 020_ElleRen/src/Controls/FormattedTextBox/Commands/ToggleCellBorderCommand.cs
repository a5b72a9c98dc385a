/*
 * Turns one border side on or off for a list of table cells, with the first cell choosing the
 * direction for all of them. Execute saves each cell's Borders, using null where the cell had no
 * style, gives each cell a new BordersDefinition and toggles the chosen side. Undo writes the
 * saved Borders back, and Redo runs Execute again.
 */
using System.Collections.Generic;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;
using System.Linq;

namespace GarreTix.Controls.FormattedTextBox.Commands {
	public class ToggleCellBorderCommand : Command, ITextEditorCommand, INonProjectCommand {
		private List<TableCell> cells = new List<TableCell>();

		private BorderType borderType;

		private Dictionary<TableCell, BordersDefinition> savedBorders = new Dictionary<TableCell, BordersDefinition>();

		private bool turnOnBorder;

		public ToggleCellBorderCommand( List<TableCell> cells, BorderType borderType )
			: base( null ) {

			this.cells = cells;
			this.borderType = borderType;
		}

		public override Command Execute() {
			savedBorders.Clear();
			// If the first cell lacks the border, every cell gets it turned on. An empty list
			// gives a null cell, and so a null border is passed to HasBorder.
			turnOnBorder = !BorderUtils.HasBorder( GetBorder( cells.FirstOrDefault() ) );
			foreach ( TableCell cell in cells ) {
				if ( cell.Style == null ) {
					savedBorders.Add( cell, null );
					cell.Style = new CellStyle();
				}
				else {
					savedBorders.Add( cell, cell.Style.Borders );
				}
				if ( cell.Style.Borders == null ) {
					// Cells with no borders start from four null sides before the toggle.
					cell.Style.Borders = new BordersDefinition( null, null, null, null );
				}
				else {
					cell.Style.Borders = new BordersDefinition( cell.Style.Borders );
				}
				BorderUtils.ToggleBorder( cell.Style.Borders, borderType, turnOnBorder );
			}
			return this;
		}

		BorderDefinition GetBorder( TableCell cell ) {
			if ( cell == null || cell.Style == null ) {
				return null;
			}
			return BorderUtils.GetBorderDefinition( cell.Style.Borders, borderType );
		}

		public override void Undo() {
			foreach ( KeyValuePair<TableCell, BordersDefinition> pair in savedBorders ) {
				// Cells whose style was created in Execute keep that style, with Borders set back
				// to null.
				pair.Key.Style.Borders = pair.Value;
			}
		}

		public override void Redo() {
			// Execute clears savedBorders and recomputes turnOnBorder from the cells' current
			// borders.
			Execute();
		}
	}
}
