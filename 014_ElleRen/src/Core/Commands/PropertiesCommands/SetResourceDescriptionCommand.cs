/*
 * Makes one edit of a ResourceItem's Description undoable: execute keeps the old text before
 * writing the new text, undo writes the old text back, and redo writes the new text again.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands;

public class SetResourceDescriptionCommand : ChangeTrackedCommand
{
	private ResourceItem Item => item;

	private ResourceItem item;

	private string newDescription;

	private string oldDescription;

	public SetResourceDescriptionCommand(ResourceItem item, string newDescription)
		: base(item)
	{
		this.item = item;
		this.newDescription = newDescription;
	}

	protected override void SpecificExecute()
	{
		oldDescription = Item.Description;
		Item.Description = newDescription;
	}

	protected override void SpecificUndo()
	{
		Item.Description = oldDescription;
	}

	protected override void SpecificRedo()
	{
		// oldDescription is left as execute saved it, so later undos reuse that value.
		Item.Description = newDescription;
	}
}
