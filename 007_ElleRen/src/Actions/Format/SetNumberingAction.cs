/*
 * Applies the numbering given at construction through the text editor. The continueFromLast flag
 * defaults to false and is passed through unchanged.
 */
using GarreTix.Common.TextRendering;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format;

public class SetNumberingAction : ApplicationAction
{
	private readonly Numbering numbering;

	private readonly bool continueFromLast;

	public SetNumberingAction(CommandContext context, Numbering numbering, bool continueFromLast = false)
		: base(context)
	{
		this.numbering = numbering;
		this.continueFromLast = continueFromLast;
	}

	protected override void PerformAction()
	{
		base.Context.TextEditor.SetNumbering(numbering, continueFromLast);
	}
}
