/*
 * Moves one ERD attribute a single place up or down in its entity's attribute list as an undoable
 * step. The abstract command holds the step, which is -1 for the up subclass and +1 for the down
 * subclass. Execute records the entity and the attribute's index before moving, and undo reinserts
 * at that index. Redo runs execute again, so the move is worked out afresh from the current list.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands.FieldProcessing
{
    /// <summary>
    /// Moves an ERD attribute by a step within its entity's attribute list; undo puts it back at
    /// the index it had before.
    /// </summary>
    public abstract class MoveErdAttributeCommand : ChangeTrackedCommand
    {
        private readonly ErdEntityAttribute attribute;
        private readonly int step;
        /// <summary>
        /// Set on each execute; it is null when the attribute has no entity, and then undo does
        /// nothing.
        /// </summary>
        private IErdEntity owner;
        private int savedIndex;

        public ErdEntityAttribute Attribute => attribute;

        protected MoveErdAttributeCommand(ErdEntityAttribute attribute, int step) : base(attribute)
        {
            this.attribute = attribute;
            this.step = step;
        }

        protected override void SpecificExecute()
        {
            owner = attribute.Owner;
            if (owner == null)
                return;

            savedIndex = owner.GetIndexOf(attribute);
            // Example: an attribute at index 2 of 4 moving down gives 3; after the removal the
            // list has 3 items, so inserting at 3 puts it last.
            int newIndex = savedIndex + step;
            // The first attribute does not move up, nor the last one down.
            if (savedIndex < 0 || newIndex < 0 || newIndex >= owner.Attributes.Count)
                return;

            owner.RemoveAttribute(attribute);
            owner.InsertAttribute(newIndex, attribute);
            owner.InvalidateLayoutOfAllInstances();
        }

        protected override void SpecificUndo()
        {
            if (owner == null || savedIndex < 0)
                return;

            owner.RemoveAttribute(attribute);
            owner.InsertAttribute(savedIndex, attribute);
            owner.InvalidateLayoutOfAllInstances();
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }
    }

    public class MoveErdAttributeUpCommand : MoveErdAttributeCommand
    {
        public MoveErdAttributeUpCommand(ErdEntityAttribute attribute) : base(attribute, -1)
        {
        }
    }

    public class MoveErdAttributeDownCommand : MoveErdAttributeCommand
    {
        public MoveErdAttributeDownCommand(ErdEntityAttribute attribute) : base(attribute, 1)
        {
        }
    }
}
