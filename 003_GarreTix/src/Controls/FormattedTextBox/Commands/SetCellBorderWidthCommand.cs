/*
 * Sets the border width of a list of table cells. The cells are kept in a field, and the base
 * command receives a null parameter. For each cell, Execute stores the current style reference,
 * swaps in a new CellStyle built from it, adds default borders when none exist, and resizes each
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
	/// Command to set cell border width.
	/// </summary>
	public class SetCellBorderWidthCommand : Command, ITextEditorCommand, INonProjectCommand
	{
		#region Fields
		private List<TableCell> cells = new List<TableCell>();
		private float newWidth;
		/// <summary>
		/// The value is null for a cell that had no style, and Undo restores that null.
		/// </summary>
		private Dictionary<TableCell, CellStyle> oldCellStyle = new Dictionary<TableCell, CellStyle>();
		private Dictionary<TableCell, CellStyle> newCellStyle = new Dictionary<TableCell, CellStyle>();

		#endregion
		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
#pragma warning disable CS8625 // Cannot convert null literal to non-nullable reference type.
        public SetCellBorderWidthCommand(List<TableCell> cells, float borderWidth)
			: base (null)
		{
			this.cells = cells;
			this.newWidth = borderWidth;
		}
#pragma warning restore CS8625 // Cannot convert null literal to non-nullable reference type.

        #endregion
        #region Overriden members

        /// <inheritdoc/>
        public override Command Execute()
		{
			foreach (var cell in cells)
			{
				// Add throws on a cell that is listed twice or if Execute is repeated.
				oldCellStyle.Add(cell, cell.Style);

				if (cell.Style == null)
				{
					cell.Style = new CellStyle();
				}
				else
				{
					// Building a new style here leaves the stored old reference apart from the
					// edits below.
					cell.Style = new CellStyle(cell.Style);
				}
				
				if (cell.Style.Borders == null)
				{
					// The default 1-wide black border only gives SetWidth a side to work on, and
					// its width is replaced right away.
					cell.Style.Borders = new BordersDefinition(new BorderDefinition(1f, Color.Black));
				}

				SetWidth(cell.Style.Borders, newWidth);

				// Redo puts back this same object without recomputing it.
				newCellStyle.Add(cell, cell.Style);
			}
			return this;
		}

		private void SetWidth(BordersDefinition borders, float newWidth)
		{
			// CreateNew builds each present side with the new width; a null side stays null.
			if (borders.LeftBorder != null) borders.LeftBorder = borders.LeftBorder.CreateNew(newWidth);
			if (borders.RightBorder != null) borders.RightBorder = borders.RightBorder.CreateNew(newWidth);
			if (borders.TopBorder != null) borders.TopBorder = borders.TopBorder.CreateNew(newWidth);
			if (borders.BottomBorder != null) borders.BottomBorder = borders.BottomBorder.CreateNew(newWidth);
            if (borders.Border != null) borders.Border = borders.Border.CreateNew(newWidth);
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
