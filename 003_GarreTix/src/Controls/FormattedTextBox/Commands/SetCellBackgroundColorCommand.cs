/*
 * Sets the background colour of a list of table cells, which is passed as the command parameter.
 * Execute gives a new CellStyle to each cell that had none and records the old colour of each
 * styled cell. Undo clears the created styles and restores the recorded colours, and Redo runs
 * Execute again.
 */
using System.Collections.Generic;
using GarreTix.Common.Commands;
using System.Drawing;
using GarreTix.Common.TextRendering;
using GarreTix.Common.TextRendering.Objects;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
	/// <summary>
	/// Command to set cell background color.
	/// </summary>
	public class SetCellBackgroundColorCommand : Command, ITextEditorCommand, INonProjectCommand
	{
		/// <summary>
		/// These cells had no style before Execute, so Undo sets their style back to null.
		/// </summary>
		private HashSet<TableCell> cellsWithoutStyle = new HashSet<TableCell>();
		private Dictionary<TableCell, Color> oldColors = new Dictionary<TableCell, Color>();

		public List<TableCell> Cells
		{
			get { return (List<TableCell>)Parameter; }
		}

		private Color color;

		public SetCellBackgroundColorCommand(List<TableCell> cells, Color color)
			: base(cells)
		{
			this.color = color;
		}

		public override void Undo()
		{
			foreach (var item in cellsWithoutStyle)
			{
				item.Style = null;
			}

			foreach (var item in oldColors)
			{
				item.Key.Style.BackgroundColor = item.Value;
			}
		}

		public override void Redo()
		{
			Execute();
		}

		public override Command Execute()
		{
			foreach (TableCell cell in Cells)
			{
				if (cell.Style == null)
				{
					cell.Style = new CellStyle();
					cellsWithoutStyle.Add(cell);
				}
				else
				{
					// The indexer overwrites an earlier entry, so a Redo that runs Execute again
					// does not throw.
					oldColors[cell] = cell.Style.BackgroundColor;
				}
				cell.Style.BackgroundColor = color;
				// The owning table is invalidated after each changed cell.
				cell.Table.Invalidate();
			}

			return this;
		}
	}
}
