/*
 * Renames a sub-element undoably: Execute records the current name, then applies the new one; Undo
 * restores it and Redo reapplies the new name.
 */
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands
{
	public class RenameSubElementCommand : Command
	{
		ISubElement Item {
			get { return (ISubElement)Parameter; }
		}
		string savedName;
		string newName;
		public RenameSubElementCommand(ISubElement subElement, string newName)
			: base(subElement)
		{
			savedName = subElement.Name;
			this.newName = newName;
		}

		public override Command Execute()
		{
			// Replaces the name saved at construction with the name current at execution.
			savedName = Item.Name;
			Item.Name = newName;
			return this;
		}

		public override void Undo()
		{
			Item.Name = savedName;
		}

		public override void Redo()
		{
			Item.Name = newName;
		}
	}
}
