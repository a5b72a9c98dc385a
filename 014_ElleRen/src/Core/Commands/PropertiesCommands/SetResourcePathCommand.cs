/*
 * Makes one change of a ResourceItem's ResourcePath undoable: execute records the current path and
 * sets newPath, undo puts the recorded path back, and redo sets newPath again.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetResourcePathCommand : ChangeTrackedCommand
{
	public ResourceItem Item => item;

	private ResourceItem item;

	private string newPath;

	private string oldPath;

	public SetResourcePathCommand(ResourceItem item, string newPath)
		: base(item)
	{
		this.item = item;
		this.newPath = newPath;
	}

	protected override void SpecificExecute()
	{
		// Saved when the command executes, not when it is built.
		oldPath = Item.ResourcePath;
		Item.ResourcePath = newPath;
	}

	protected override void SpecificUndo()
	{
		Item.ResourcePath = oldPath;
	}

	protected override void SpecificRedo()
	{
		Item.ResourcePath = newPath;
	}
}
