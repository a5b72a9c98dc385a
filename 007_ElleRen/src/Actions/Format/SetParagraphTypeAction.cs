/*
 * Asks the text editor to set the paragraph type given at construction on the current selection.
 */
using GarreTix.Common.TextRendering;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format;

public class SetParagraphTypeAction : ApplicationAction
{
	private readonly ParagraphType paragraphType;

	public SetParagraphTypeAction(CommandContext context, ParagraphType paragraphType)
		: base(context)
	{
		this.paragraphType = paragraphType;
	}

	protected override void PerformAction()
	{
		base.Context.TextEditor.SetParagraphType(paragraphType);
	}
}
