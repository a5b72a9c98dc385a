/*
 * Removes ownedItem from target with role None, and undoes that by adding it back with role None.
 * Redo runs Execute again, and Execute returns the command itself.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems
{
	public class RemoveOwnedItemCommand : Command
	{
		IModelElement target;
		IModelElement ownedItem;

		public RemoveOwnedItemCommand(IModelElement target, IModelElement ownedItem) : base(ownedItem)
		{
			this.target = target;
			this.ownedItem = ownedItem;
		}

		public override Command Execute()
		{
			target.RemoveOwnedItem(ownedItem, ModelElementRole.None);

			return this;
		}

		public override void Redo()
		{
			Execute();
		}

		public override void Undo()
		{
			target.AddOwnedItem(ownedItem, ModelElementRole.None, true);
		}
	}
}
