/*
 * Toggles bullets on the selected paragraph. A paragraph that is already an unordered list has its
 * list cancelled. Any other paragraph gets the bullet type given at construction. Nothing happens
 * without a selected paragraph.
 */
using GarreTix.Common.TextRendering;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format;

public class ToggleBulletsAction : ApplicationAction
{
	private readonly BulletType bulletType;

	public ToggleBulletsAction(CommandContext context, BulletType bulletType)
		: base(context)
	{
		this.bulletType = bulletType;
	}

	protected override void PerformAction()
	{
		FormattedParagraph selectedParagraph = base.Context.TextEditor.GetSelectedParagraph();
		if (selectedParagraph != null)
		{
			if (selectedParagraph.Definition.ParagraphType == ParagraphType.UnorderedList)
			{
				base.Context.TextEditor.CancelNumberedList();
			}
			else
			{
				base.Context.TextEditor.SetBulletList(bulletType);
			}
		}
	}
}
