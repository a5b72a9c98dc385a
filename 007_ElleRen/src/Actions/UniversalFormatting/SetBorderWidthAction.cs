/*
 * Builds a border-width command for a table in the current text editor. Selected cells take
 * priority, and the width goes to the whole active table only when no cells are selected. If there
 * are neither cells nor a table, null is returned.
 */
using System.Collections.Generic;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Controls.FormattedTextBox.Commands;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.UniversalFormatting
{
	public class SetBorderWidthAction : CommandBuilderAction
	{
		private float width;

		public SetBorderWidthAction(CommandContext context, float width)
						: base(context)
		{
			this.width = width;
		}

		public override Command BuildCommand()
		{
			List<TableCell> selectedTableCells = Context.TextEditor.GetSelectedCells(false);
			// A null list and an empty list both fall through to the table case.
			if (selectedTableCells != null && selectedTableCells.Count > 0)
			{
				return new SetCellBorderWidthCommand(selectedTableCells, width);
			}

            TableObject table = Context.TextEditor.GetActiveTable();
			if (table != null)
			{
				return new SetTableBorderWidthCommand(Context.FormattedText, table, width);
			}

			return null;
		}
	}
}
