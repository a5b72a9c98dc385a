using GarreTix.Common.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Aliases;

namespace ElleRen.Core.Commands;

/// <summary>
/// Removes an alias group from the project; when the project showed it, it shows no alias group
/// any more. Undo brings the group back, shown again if it was.
/// </summary>
public class RemoveAliasGroupCommand : Command
{
	private Project Project { get { return (Project)Parameter; } }
	private readonly AliasGroup aliasGroup;
	private bool wasCurrent;

	public RemoveAliasGroupCommand(Project project, AliasGroup aliasGroup) : base(project)
	{
		this.aliasGroup = aliasGroup;
	}

	public override Command Execute()
	{
		wasCurrent = Project.CurrentAliasGroup == aliasGroup;
		Redo();
		return this;
	}

	public override void Undo()
	{
		Project.AliasManager.AddGroup(aliasGroup);
		if (wasCurrent)
			Project.CurrentAliasGroup = aliasGroup;
	}

	public override void Redo()
	{
		Project.AliasManager.RemoveGroup(aliasGroup);
		if (wasCurrent)
			Project.CurrentAliasGroup = null;
	}
}
