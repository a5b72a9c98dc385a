/*
 * Asks the current text editor to cancel numbered list formatting when this application action
 * runs.
 */
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format;

public class CancelNumberedListAction : ApplicationAction
{
	public CancelNumberedListAction(CommandContext context)
		: base(context)
	{
	}

	protected override void PerformAction()
	{
		base.Context.TextEditor.CancelNumberedList();
	}
}
