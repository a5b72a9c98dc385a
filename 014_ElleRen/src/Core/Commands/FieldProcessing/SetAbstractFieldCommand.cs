using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands.FieldProcessing
{
    /// <summary>
    /// This command executes the "abstract" intention based on user input.
    /// </summary>
    public class SetAbstractFieldCommand : ChangeTrackedCommand
    {
        /// <summary>
        /// Instance variables to preserve the old and new abstract
        /// values of the fields to change.
        /// </summary>
        private bool oldAbstract;
        /// <summary>
        /// The new value is fixed when the command is built, so every redo applies this same value
        /// rather than whatever the field holds at redo time.
        /// </summary>
        private bool newAbstract;

        /// <summary>
        /// The field we are changing the abstract value of.
        /// </summary>
        protected IBasicModifiable modifiableField;

        /// <summary>
        /// Parameterized constructor stores the underlying chnage data to 
        /// build an undo/redo pair.
        /// </summary>
        /// <param name="field">The field involved in the change.</param>
        /// <param name="_abstract">The new abstract value for the field.</param>
        public SetAbstractFieldCommand(IBasicModifiable field, bool _abstract)
            : base(field)
        {
            this.modifiableField = field;
            newAbstract = _abstract;
        }

        /// <summary>
        /// The field we are changing the abstract value of.
        /// </summary>
        public IBasicModifiable ModifiableField
        {
            get { return modifiableField; }
        }

        /// <summary>
        /// Executes the command when it is run.
        /// </summary>
        protected override void SpecificExecute()
        {
            // The old value is captured at execute time, not in the constructor, so undo restores
            // the state just before this command ran, even if earlier commands changed the field
            // after construction.
            oldAbstract = ModifiableField.IsAbstract;
            ModifiableField.IsAbstract = newAbstract;
        }

        /// <summary>
        /// Sets the abstract value back to the original value when undoing the command.
        /// </summary>
        protected override void SpecificUndo()
        {
            // Undo relies on SpecificExecute having run first; before that, oldAbstract is still
            // false.
            ModifiableField.IsAbstract = oldAbstract;
        }

        /// <summary>
        /// Executes the command when it is redone.
        /// </summary>
        protected override void SpecificRedo()
        {
            ModifiableField.IsAbstract = newAbstract;
        }
    }
}
