/*
 * Sets the border colour of a list of table cells. The cells are kept in a field, and the base
 * command receives a null parameter. For each cell, Execute stores the current style reference,
 * swaps in a new CellStyle built from it, adds default borders when none exist, and recolours each
 * border side that is present. The old and new style references are kept per cell, so Undo and
 * Redo only reassign references.
 */
using System.Collections.Generic;
using System.Drawing;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Command to set cell border color.
	/// </summary>
	public class SetCellBorderColorCommand : Command, ITextEditorCommand, INonProjectCommand
	{
		#region Fields
		private List<TableCell> cells = new List<TableCell>();
		private Color newColor;
		/// <summary>
		/// The value is null for a cell that had no style, and Undo puts that null back.
		/// </summary>
		private Dictionary<TableCell, CellStyle> oldCellStyle = new Dictionary<TableCell, CellStyle>();
		private Dictionary<TableCell, CellStyle> newCellStyle = new Dictionary<TableCell, CellStyle>();

		#endregion
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
#pragma warning disable CS8625 // Cannot convert null literal to non-nullable reference type.
        public SetCellBorderColorCommand(List<TableCell> cells, Color color)
            : base(null)
		{
			this.cells = cells;
			this.newColor = color;
		}
#pragma warning restore CS8625 // Cannot convert null literal to non-nullable reference type.

        #endregion
        #region Overriden members

        /// <inheritdoc/>
        public override Command Execute()
		{
			foreach (var cell in cells)
			{
				// Add throws if the same cell appears twice in the list or if Execute runs again.
				oldCellStyle.Add(cell, cell.Style);

				if (cell.Style == null)
				{
					cell.Style = new CellStyle();
				}
				else
				{
					// The cell gets a new style object, so the stored old reference is not the
					// object edited below.
					cell.Style = new CellStyle(cell.Style);
				}

				if (cell.Style.Borders == null)
				{
					// A cell without borders gets a 1-wide black border that SetColor then
					// recolours.
					cell.Style.Borders = new BordersDefinition(new BorderDefinition(1f, Color.Black));
				}

				SetColor(cell.Style.Borders, newColor);

				// Redo reassigns this same object and does not rebuild it.
				newCellStyle.Add(cell, cell.Style);
			}
			return this;
		}

		private void SetColor(BordersDefinition borders, Color newColor)
		{
			// Each present side is replaced by CreateNew with the new colour, and a null side
			// stays null.
			if (borders.LeftBorder != null) borders.LeftBorder = borders.LeftBorder.CreateNew(newColor);
			if (borders.RightBorder != null) borders.RightBorder = borders.RightBorder.CreateNew(newColor);
			if (borders.TopBorder != null) borders.TopBorder = borders.TopBorder.CreateNew(newColor);
			if (borders.BottomBorder != null) borders.BottomBorder = borders.BottomBorder.CreateNew(newColor);
            if (borders.Border != null) borders.Border = borders.Border.CreateNew(newColor);
        }

		/// <inheritdoc/>
		public override void Undo()
		{
			foreach (var item in oldCellStyle)
			{
				item.Key.Style = item.Value;
			}
		}

		/// <inheritdoc/>
		public override void Redo()
		{
			foreach (var item in newCellStyle)
			{
				item.Key.Style = item.Value;
			}
		}

		#endregion
	}
}
