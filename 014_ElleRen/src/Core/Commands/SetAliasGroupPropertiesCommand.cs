/*
 * Execute saves the group's current name and description before Redo writes the new pair, so Undo
 * can put both back together; the group lives in the base Command's Parameter and is cast back on
 * each access.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Projecting.Aliases;

namespace ElleRen.Core.Commands;

/// <summary>
/// Gives an alias group a new name and description; undo gives back the ones it had.
/// </summary>
public class SetAliasGroupPropertiesCommand : Command
{
	private AliasGroup AliasGroup { get { return (AliasGroup)Parameter; } }
	private readonly string name;
	private readonly string description;
	private string oldName;
	private string oldDescription;

	public SetAliasGroupPropertiesCommand(AliasGroup aliasGroup, string name, string description) : base(aliasGroup)
	{
		this.name = name;
		this.description = description;
	}

	public override Command Execute()
	{
		// Reading here, not in the constructor, makes Undo restore the values the group had when
		// the command ran.
		oldName = AliasGroup.Name;
		oldDescription = AliasGroup.Description;
		Redo();
		return this;
	}

	public override void Undo()
	{
		AliasGroup.Name = oldName;
		AliasGroup.Description = oldDescription;
	}

	public override void Redo()
	{
		AliasGroup.Name = name;
		AliasGroup.Description = description;
	}
}
