/*
 * Replaces an ERD entity's index list as a whole. Execute snapshots the current list. Each apply
 * detaches the entity's current indexes, adds the chosen ones in order, and refreshes the layout
 * of all instances. Undo and redo reuse the same index objects.
 */
using System.Collections.Generic;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Replaces the whole index list of an ERD entity (its order included); undo gives back the
    /// list it had before.
    /// </summary>
    public class SetErdEntityIndexesCommand : ChangeTrackedCommand
    {
        private readonly ErdEntity entity;
        private readonly List<ErdEntityIndex> newIndexes;
        private List<ErdEntityIndex> oldIndexes;

        public ErdEntity Entity => entity;

        public SetErdEntityIndexesCommand(ErdEntity entity, List<ErdEntityIndex> indexes) : base(entity)
        {
            this.entity = entity;
            // The copy keeps later changes to the caller's list from altering what redo applies.
            this.newIndexes = new List<ErdEntityIndex>(indexes);
        }

        protected override void SpecificExecute()
        {
            oldIndexes = new List<ErdEntityIndex>(entity.Indexes);
            SetIndexes(newIndexes);
        }

        protected override void SpecificUndo()
        {
            SetIndexes(oldIndexes);
        }

        protected override void SpecificRedo()
        {
            SetIndexes(newIndexes);
        }

        private void SetIndexes(List<ErdEntityIndex> indexes)
        {
            // The owners are cleared before the list is emptied, while the indexes can still be
            // reached through entity.Indexes.
            foreach (ErdEntityIndex index in entity.Indexes)
                index.ClearOwner();
            entity.Indexes.Clear();
            foreach (ErdEntityIndex index in indexes)
                entity.AddIndex(index);
            entity.InvalidateLayoutOfAllInstances();
        }
    }
}
