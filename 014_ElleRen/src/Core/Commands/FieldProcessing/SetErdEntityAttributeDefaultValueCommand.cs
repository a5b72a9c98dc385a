/*
 * Undoable change of an ERD attribute's default value, built on the generic property command.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Erd;

namespace ElleRen.Core.Commands.FieldProcessing
{
    /// <summary>
    /// Sets the default value of an ERD attribute.
    /// </summary>
    public class SetErdEntityAttributeDefaultValueCommand : SetPropertyCommand<ErdEntityAttribute, string>
    {
        public SetErdEntityAttributeDefaultValueCommand(ErdEntityAttribute attribute, string newDefaultValue)
            : base(attribute, newDefaultValue)
        {
        }

        /// <summary>
        /// Routes the base command's generic value to the attribute's DefaultValue.
        /// </summary>
        protected override string Value
        {
            get { return Item.DefaultValue; }
            set { Item.DefaultValue = value; }
        }
    }
}
