/*
 * Changes an ERD attribute's type as an undoable step. SpecificExecute saves the current type
 * before writing the new one, SpecificUndo writes the saved type back, and SpecificRedo reapplies
 * the new type. The attribute is also passed to the base command.
 */
using System;
using ElleRen.Core.DiagramItems.ErdChen;
namespace ElleRen.Core.Commands.ErdChen
{
    public class SetErdChenAttributeTypeCommand : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        ErdChenAttributeType oldType;
        ErdChenAttributeType newType;
        ErdChenAttribute attribute;
        public ErdChenAttribute Attribute { get { return attribute; } }

        public SetErdChenAttributeTypeCommand(ErdChenAttribute attribute, ErdChenAttributeType type)
            : base(attribute)
        {
            this.attribute = attribute;
            this.newType = type;
        }

        protected override void SpecificExecute()
        {
            // The type is saved here rather than in the constructor, so undo restores the type the
            // attribute had when the command actually ran.
            oldType = Attribute.AttributeType;
            Attribute.AttributeType = newType;
        }

        protected override void SpecificUndo()
        {
            Attribute.AttributeType = oldType;
        }
        protected override void SpecificRedo()
        {
            Attribute.AttributeType = newType;
        }

    }
}
