using GarreTix.Common.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Aliases;

namespace ElleRen.Core.Commands;

/// <summary>
/// Makes an alias group (a translation, say) the one the project shows; undo shows the group it
/// showed before.
/// </summary>
public class SetCurrentAliasGroupCommand : Command
{
	private Project Project { get { return (Project)Parameter; } }
	private readonly AliasGroup aliasGroup;
	private AliasGroup oldAliasGroup;

	public SetCurrentAliasGroupCommand(Project project, AliasGroup aliasGroup) : base(project)
	{
		this.aliasGroup = aliasGroup;
	}

	public override Command Execute()
	{
		oldAliasGroup = Project.CurrentAliasGroup;
		Project.CurrentAliasGroup = aliasGroup;
		return this;
	}

	public override void Undo()
	{
		Project.CurrentAliasGroup = oldAliasGroup;
	}

	public override void Redo()
	{
		Project.CurrentAliasGroup = aliasGroup;
	}
}
