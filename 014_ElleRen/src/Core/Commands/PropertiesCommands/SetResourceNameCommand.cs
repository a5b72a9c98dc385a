/*
 * Makes one rename of a ResourceItem undoable and marks the command as an IRenamingCommand;
 * execute saves the old Name first, undo restores it, and redo applies newName again.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.CommandCategories;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetResourceNameCommand : ChangeTrackedCommand, IRenamingCommand
{
	/// <summary>
	/// Public, so code holding the command can read which item was renamed.
	/// </summary>
	public ResourceItem Item => item;

	private ResourceItem item;

	private string newName;

	private string oldName;

	public SetResourceNameCommand(ResourceItem item, string newName)
		: base(item)
	{
		this.item = item;
		this.newName = newName;
	}

	protected override void SpecificExecute()
	{
		oldName = Item.Name;
		Item.Name = newName;
	}

	protected override void SpecificUndo()
	{
		Item.Name = oldName;
	}

	protected override void SpecificRedo()
	{
		Item.Name = newName;
	}
}
