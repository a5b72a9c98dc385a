using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands.FieldProcessing
{
    /// <summary>
    /// This command executes the "modify default value" intention based on user input.
    /// </summary>
    public class SetAttributeDefaultValueCommand : ChangeTrackedCommand
    {
        /// <summary>
        /// Instance variables to preserve the old and new default values
        /// of the attribute.
        /// </summary>
        private string oldDefaultValue;
        /// <summary>
        /// The new value is fixed at construction, so redo always reapplies this exact string.
        /// </summary>
        private string newDefaultValue;

        /// <summary>
        /// The attribute involved in the changeCommand.
        /// </summary>
        AttributeField attribute;

        /// <summary>
        /// Parameterized constructor stores the underlying change data to 
        /// build an undo/redo pair.
        /// </summary>
        /// <param name="attribute">The attribute involved in the changeCommand.</param>
        /// <param name="defaultValue">The new default value for the attribute.</param>
        public SetAttributeDefaultValueCommand(AttributeField attribute, string defaultValue)
            : base(attribute)
        {
            this.attribute = attribute;
            newDefaultValue = defaultValue;
        }

        /// <summary>
        /// The attribute involved in the changeCommand.
        /// </summary>
        public AttributeField Attribute
        {
            get
            {
                return attribute;
            }
        }

        /// <summary>
        /// Executes the command when it is run.
        /// </summary>
        protected override void SpecificExecute()
        {
            // The previous value is read at execute time, so undo restores what the attribute held
            // just before this command, which may be null if no default was set.
            oldDefaultValue = Attribute.DefaultValue;
            Attribute.DefaultValue = newDefaultValue;
        }

        /// <summary>
        /// Undoes the command.
        /// </summary>
        protected override void SpecificUndo()
        {
            // Undo is only meaningful after SpecificExecute; before that oldDefaultValue is null
            // and this would clear the default.
            Attribute.DefaultValue = oldDefaultValue;
        }

        /// <summary>
        /// Redoes the command.
        /// </summary>
        protected override void SpecificRedo()
        {
            // Redo writes the stored new value directly and does not re-read the current one, so
            // oldDefaultValue from the first execute stays the undo target.
            Attribute.DefaultValue = newDefaultValue;
        }
    }
}
