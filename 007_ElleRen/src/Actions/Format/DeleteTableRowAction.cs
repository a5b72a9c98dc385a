/*
 * Asks the current text editor to delete a table row when this application action runs.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format;

public class DeleteTableRowAction : ApplicationAction
{
	public DeleteTableRowAction(CommandContext context)
		: base(context)
	{
	}

	protected override void PerformAction()
	{
		base.Context.TextEditor.DeleteTableRow();
	}
}
