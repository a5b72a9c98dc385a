/*
 * Moves one index of an ERD entity a single place up or down as an undoable step, editing the
 * entity's Indexes list directly. Execute records the owning entity and the position before
 * moving, and undo puts the index back at that position. Redo runs execute again, so the move is
 * worked out afresh from the current list. The up and down subclasses only fix the step at -1 or
 * +1.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands.FieldProcessing
{
    /// <summary>
    /// Moves an index by a step within its ERD entity's index list; undo puts it back at the
    /// index it had before.
    /// </summary>
    public abstract class MoveErdIndexCommand : ChangeTrackedCommand
    {
        private readonly ErdEntityIndex entityIndex;
        private readonly int step;
        private ErdEntity owner;
        private int savedIndex;

        public ErdEntityIndex EntityIndex => entityIndex;

        protected MoveErdIndexCommand(ErdEntityIndex entityIndex, int step) : base(entityIndex)
        {
            this.entityIndex = entityIndex;
            this.step = step;
        }

        protected override void SpecificExecute()
        {
            owner = entityIndex.Owner;
            if (owner == null)
                return;

            savedIndex = owner.Indexes.IndexOf(entityIndex);
            int newIndex = savedIndex + step;
            // The first index does not move up, nor the last one down.
            if (savedIndex < 0 || newIndex < 0 || newIndex >= owner.Indexes.Count)
                return;

            // Removing by position before inserting keeps newIndex right: with [A, B, C], moving A
            // down removes it to give [B, C], and inserting at 1 gives [B, A, C].
            owner.Indexes.RemoveAt(savedIndex);
            owner.Indexes.Insert(newIndex, entityIndex);
            // The entity is marked changed after each edit of its list, in execute and in undo
            // alike.
            owner.MarkAsChanged();
            owner.InvalidateLayoutOfAllInstances();
        }

        protected override void SpecificUndo()
        {
            if (owner == null || savedIndex < 0)
                return;

            owner.Indexes.Remove(entityIndex);
            owner.Indexes.Insert(savedIndex, entityIndex);
            owner.MarkAsChanged();
            owner.InvalidateLayoutOfAllInstances();
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }
    }

    public class MoveErdIndexUpCommand : MoveErdIndexCommand
    {
        public MoveErdIndexUpCommand(ErdEntityIndex entityIndex) : base(entityIndex, -1)
        {
        }
    }

    public class MoveErdIndexDownCommand : MoveErdIndexCommand
    {
        public MoveErdIndexDownCommand(ErdEntityIndex entityIndex) : base(entityIndex, 1)
        {
        }
    }
}
