/*
 * Changes an attribute field's type as an undoable command: Execute saves the current type and
 * assigns the new one, Undo writes the saved type back, and Redo simply calls Execute again.
 */
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class ChangeAttributeTypeCommand : Command
    {
        UmlType newType;

        UmlType oldType;

        public AttributeField Attribute
        {
            get
            {
                return ((AttributeField)(Parameter));
            }
        }

        public ChangeAttributeTypeCommand(AttributeField attribute, UmlType type)
            :
                base(attribute)
        {
            newType = type;
        }

        public override Command Execute()
        {
            // Read at execution time, so Undo restores what the attribute held just before this
            // command ran.
            oldType = Attribute.Type;
            Attribute.Type = newType;
            return this;
        }

        public override void Undo()
        {
            Attribute.Type = oldType;
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
