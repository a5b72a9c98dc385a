using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands.FieldProcessing
{
    /// <summary>
    /// Removes an index from its ERD entity; undo inserts it again at its former position.
    /// </summary>
    public class RemoveErdIndexCommand : ChangeTrackedCommand
    {
        private readonly ErdEntityIndex entityIndex;
        // Read once here: the removed index no longer points to its entity.
        private readonly ErdEntity owner;
        private int position;

        public ErdEntityIndex EntityIndex => entityIndex;

        public RemoveErdIndexCommand(ErdEntityIndex entityIndex) : base(entityIndex.Owner)
        {
            this.entityIndex = entityIndex;
            this.owner = entityIndex.Owner;
        }

        protected override void SpecificExecute()
        {
            position = owner.Indexes.IndexOf(entityIndex);
            if (position < 0)
                return;
            owner.Indexes.RemoveAt(position);
            entityIndex.ClearOwner();
            owner.InvalidateLayoutOfAllInstances();
        }

        protected override void SpecificUndo()
        {
            if (position < 0)
                return;
            entityIndex.Owner = owner;
            owner.Indexes.Insert(position, entityIndex);
            owner.InvalidateLayoutOfAllInstances();
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }
    }
}
