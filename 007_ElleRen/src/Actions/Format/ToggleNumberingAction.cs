/*
 * Toggles numbering on the selected paragraph. An ordered list paragraph has its list cancelled. A
 * heading gets multi-level heading numbering that continues from the last. Any other paragraph
 * gets multi-level list numbering with continueFromLast false. The numbering type stored at
 * construction is not used here.
 */
using GarreTix.Common.TextRendering;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format;

public class ToggleNumberingAction : ApplicationAction
{
	private readonly NumberingType numberingType;

	public ToggleNumberingAction(CommandContext context, NumberingType numberingType)
		: base(context)
	{
		this.numberingType = numberingType;
	}

	protected override void PerformAction()
	{
		FormattedParagraph selectedParagraph = base.Context.TextEditor.GetSelectedParagraph();
		if (selectedParagraph != null)
		{
			if (selectedParagraph.Definition.ParagraphType == ParagraphType.OrderedList)
			{
				base.Context.TextEditor.CancelNumberedList();
			}
			else if (selectedParagraph.Definition.IsHeading())
			{
				base.Context.TextEditor.SetNumbering(NumberingSet.MultiLevelHeadingNumbering, continueFromLast: true);
			}
			else
			{
				base.Context.TextEditor.SetNumbering(NumberingSet.MultiLevelListNumbering, continueFromLast: false);
			}
		}
	}
}
