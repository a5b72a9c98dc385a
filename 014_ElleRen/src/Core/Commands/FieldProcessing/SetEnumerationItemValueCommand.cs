/*
 * Undoable change of an enumeration item's Value string, built on the generic property command.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands.FieldProcessing
{
    /// <summary>
    /// Sets the value of an enumeration literal.
    /// </summary>
    public class SetEnumerationItemValueCommand : SetPropertyCommand<EnumerationItemField, string>
    {
        public SetEnumerationItemValueCommand(EnumerationItemField enumerationItem, string newValue)
            : base(enumerationItem, newValue)
        {
        }

        /// <summary>
        /// Routes the base command's generic value to the item's Value.
        /// </summary>
        protected override string Value
        {
            get { return Item.Value; }
            set { Item.Value = value; }
        }
    }
}
