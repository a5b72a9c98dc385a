/*
 * Asks the text editor to insert a table row, passing along the above flag fixed at construction.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format;

public class InsertTableRowAction : ApplicationAction
{
	private bool above;

	public InsertTableRowAction(CommandContext context, bool above)
		: base(context)
	{
		this.above = above;
	}

	protected override void PerformAction()
	{
		base.Context.TextEditor.InsertTableRow(above);
	}
}
