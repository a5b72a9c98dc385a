/*
 * Asks the text editor to make the selection a bullet list, using the bullet type given at
 * construction.
 */
using GarreTix.Common.TextRendering;
using ElleRen.Core.CommandProcessing;

namespace ElleRen.Actions.Format;

public class SetBulletsAction : ApplicationAction
{
	private readonly BulletType bulletType;

	public SetBulletsAction(CommandContext context, BulletType bulletType)
		: base(context)
	{
		this.bulletType = bulletType;
	}

	protected override void PerformAction()
	{
		base.Context.TextEditor.SetBulletList(bulletType);
	}
}
