/*
 * Asks the current text editor to delete a table column when this application action runs.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format;

public class DeleteTableColumnAction : ApplicationAction
{
	public DeleteTableColumnAction(CommandContext context)
		: base(context)
	{
	}

	protected override void PerformAction()
	{
		base.Context.TextEditor.DeleteTableColumn();
	}
}
