/*
 * Command for an ERD attribute's IsForeignKey flag that also invalidates the layouts of the
 * attribute's owner.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SwitchForeignKeyCommand : SimpleChangeTrackedSwitchCommand<ErdEntityAttribute>
{
	public SwitchForeignKeyCommand(ErdEntityAttribute attribute) : base(attribute, x => x.IsForeignKey) { }

	protected override void DoCommonActionAfterAnyUse()
	{
		// Does nothing when Target or its Owner is null.
		Target?.Owner?.InvalidateLayoutOfAllInstances();
	}
}
