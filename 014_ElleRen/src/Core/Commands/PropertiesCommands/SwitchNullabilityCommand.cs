/*
 * Command for an ERD attribute's IsNullable flag that also invalidates the layouts of the
 * attribute's owner.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SwitchNullabilityCommand : SimpleChangeTrackedSwitchCommand<ErdEntityAttribute>
{
	public SwitchNullabilityCommand(ErdEntityAttribute attribute) : base(attribute, x => x.IsNullable) { }

	protected override void DoCommonActionAfterAnyUse()
	{
		// Null-conditional calls make this a no-op when Target or Owner is missing.
		Target?.Owner?.InvalidateLayoutOfAllInstances();
	}
}
