using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Makes a model element owned by another (the counterpart of RemoveOwnedItemCommand); undo
    /// takes it out again.
    /// </summary>
    public class AddOwnedItemCommand : Command
    {
        private readonly IModelElement target;
        private readonly IModelElement ownedItem;

        public AddOwnedItemCommand(IModelElement target, IModelElement ownedItem)
            : base(ownedItem)
        {
            this.target = target;
            this.ownedItem = ownedItem;
        }

        public override Command Execute()
        {
            target.AddOwnedItem(ownedItem, ModelElementRole.None, true);
            return this;
        }

        public override void Undo()
        {
            target.RemoveOwnedItem(ownedItem, ModelElementRole.None);
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
