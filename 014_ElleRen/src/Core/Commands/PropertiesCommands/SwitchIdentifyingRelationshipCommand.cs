/*
 * Command for an IDEF1X relationship's IsIdentifying flag; the base class receives the
 * relationship and a lambda that selects that flag.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.ErdIDEF1X;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SwitchIdentifyingRelationshipCommand : SimpleChangeTrackedSwitchCommand<Idef1xRelationship>
{
	public SwitchIdentifyingRelationshipCommand(Idef1xRelationship relationship)
		: base(relationship, x => x.IsIdentifying) { }
}
