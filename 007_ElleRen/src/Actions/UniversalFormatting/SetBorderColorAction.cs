/*
 * Builds a border-color command for a table in the current text editor. Selected cells take
 * priority, and the whole active table is recolored only when no cells are selected. If there are
 * neither cells nor a table, null is returned.
 */
using System.Collections.Generic;
using System.Drawing;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Controls.FormattedTextBox.Commands;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.UniversalFormatting
{
	public class SetBorderColorAction : CommandBuilderAction
	{
		private Color color;

		public SetBorderColorAction(CommandContext context, Color color)
			:base(context)
		{
			this.color = color;
		}

		public override Command BuildCommand()
		{
			List<TableCell> selectedTableCells = Context.TextEditor.GetSelectedCells(false);
			// A null list and an empty list both fall through to the table case.
			if (selectedTableCells != null && selectedTableCells.Count > 0)
			{
				return new SetCellBorderColorCommand(selectedTableCells, color);
			}

            TableObject table = Context.TextEditor.GetActiveTable();
			if (table != null)
			{
				return new SetTableBorderColorCommand(Context.FormattedText, table, color);
			}

			return null;
		}
	}
}
