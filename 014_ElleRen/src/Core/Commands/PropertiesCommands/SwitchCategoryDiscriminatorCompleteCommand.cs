/*
 * Command for an IDEF1X category discriminator's IsComplete flag; the constructor only gives the
 * base class the discriminator and a lambda that selects that flag.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.ErdIDEF1X;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SwitchCategoryDiscriminatorCompleteCommand : SimpleChangeTrackedSwitchCommand<Idef1xCategoryDiscriminator>
{
	public SwitchCategoryDiscriminatorCompleteCommand(Idef1xCategoryDiscriminator categoryDiscriminator)
		: base(categoryDiscriminator, x => x.IsComplete) { }
}
