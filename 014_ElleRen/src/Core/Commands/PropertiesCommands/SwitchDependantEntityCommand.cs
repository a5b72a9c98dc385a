/*
 * Command for an IDEF1X entity's IsDependant flag: the base class receives the entity and a lambda
 * that selects the flag.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.ErdIDEF1X;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SwitchDependantEntityCommand : SimpleChangeTrackedSwitchCommand<Idef1xEntity>
{
	public SwitchDependantEntityCommand(Idef1xEntity entity) : base(entity, x => x.IsDependant) { }
}
