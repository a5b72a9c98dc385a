using System.Collections.Generic;

using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering.Objects;
using GarreTix.Controls.FormattedTextBox.Commands;

using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.UniversalFormatting
{
	/// <summary>
	/// Represents an action that changes the application state.
	/// </summary>
	public class ToggleBorderAction : CommandBuilderAction
	{
		private BorderType borderType;

		/// <summary>
		/// Initializes a new instance of the action.
		/// </summary>
		/// <param name="context">The command context.</param>
		public ToggleBorderAction(CommandContext context, BorderType borderType) : base(context)
		{
			this.borderType = borderType;
		}

		/// <summary>
		/// Builds the command.
		/// </summary>
		public override Command BuildCommand()
		{
			// Assumes an open text editor. Selected table cells take priority; with none, the
			// border is applied to the selected paragraphs.
			List<TableCell> cells = Context.TextEditor.GetSelectedCells(true);

			if ((cells != null) && (cells.Count > 0))
			{
				return new ToggleCellBorderCommand(cells, borderType);
			}
			else
			{
				Context.TextEditor.GetActiveTable();
				// The paragraph range comes from the processor's stored selection, not from the
				// editor's own selection.
				return new ToggleParagraphBorderCommand(Context.FormattedText, Context.Processor.ContextFormattedTextSelectionStart, Context.Processor.ContextFormattedTextSelectionLength, borderType);
			}
		}
	}
}
