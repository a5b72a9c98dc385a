/*
 * Adds an alias group to a project's alias manager as an undoable command; Undo removes the same
 * group instance and Redo adds it again.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Aliases;

namespace ElleRen.Core.Commands;

public class AddAliasGroupCommand : Command
{
	private Project Project { get { return (Project)Parameter; } }
	private AliasGroup aliasGroup;

	public AddAliasGroupCommand(Project project, AliasGroup aliasGroup) : base(project)
	{
		this.aliasGroup = aliasGroup;
	}

	public override Command Execute()
	{
		Project.AliasManager.AddGroup(aliasGroup);
		return this;
	}

	public override void Undo()
	{
		Project.AliasManager.RemoveGroup(aliasGroup);
	}

	public override void Redo()
	{
		Project.AliasManager.AddGroup(aliasGroup);
	}
}
