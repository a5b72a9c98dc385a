/*
 * Asks the text editor to insert a table column, passing along the left flag fixed at
 * construction.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format;

public class InsertTableColumnAction : ApplicationAction
{
	private bool left;

	public InsertTableColumnAction(CommandContext context, bool left)
		: base(context)
	{
		this.left = left;
	}

	protected override void PerformAction()
	{
		base.Context.TextEditor.InsertTableColumn(left);
	}
}
