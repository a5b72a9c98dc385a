using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands.FieldProcessing
{
    /// <summary>
    /// Removes an attribute from its ERD entity; undo inserts it again at its former index.
    /// </summary>
    public class RemoveErdAttributeCommand : ChangeTrackedCommand
    {
        private readonly ErdEntityAttribute attribute;
        // Read once here: the removed attribute no longer points to its entity.
        private readonly IErdEntity owner;
        private int attributeIndex;

        public ErdEntityAttribute Attribute => attribute;

        public IErdEntity Owner => owner;

        public RemoveErdAttributeCommand(ErdEntityAttribute attribute) : base(attribute.Owner)
        {
            this.attribute = attribute;
            this.owner = attribute.Owner;
        }

        protected override void SpecificExecute()
        {
            attributeIndex = owner.GetIndexOf(attribute);
            owner.RemoveAttribute(attribute);
            owner.InvalidateLayoutOfAllInstances();
        }

        protected override void SpecificUndo()
        {
            if (attributeIndex < 0)
                return;
            owner.InsertAttribute(attributeIndex, attribute);
            owner.InvalidateLayoutOfAllInstances();
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }
    }
}
