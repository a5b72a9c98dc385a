/*
 * Command for an ERD attribute's IsPrimaryKey flag; its DoCommonActionAfterAnyUse has the
 * attribute's Owner invalidate the layout of all its instances.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SwitchPrimaryKeyCommand : SimpleChangeTrackedSwitchCommand<ErdEntityAttribute>
{
	public SwitchPrimaryKeyCommand(ErdEntityAttribute attribute) : base(attribute, x => x.IsPrimaryKey) { }

	protected override void DoCommonActionAfterAnyUse()
	{
		// Does nothing if Target or Owner is null.
		Target?.Owner?.InvalidateLayoutOfAllInstances();
	}
}
