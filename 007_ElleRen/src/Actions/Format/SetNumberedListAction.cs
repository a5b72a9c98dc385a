/*
 * Asks the text editor to make the selection a numbered list, using the numbering type given at
 * construction.
 */
using GarreTix.Common.TextRendering;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format;

public class SetNumberedListAction : ApplicationAction
{
	private readonly NumberingType numberingType;

	public SetNumberedListAction(CommandContext context, NumberingType numberingType)
		: base(context)
	{
		this.numberingType = numberingType;
	}

	protected override void PerformAction()
	{
		base.Context.TextEditor.SetNumberedList(numberingType);
	}
}
