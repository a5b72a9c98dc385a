using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands.FieldProcessing
{
    /// <summary>
    /// This command executes the "static" intention based on user input.
    /// </summary>
    public class SetStaticFieldCommand : ChangeTrackedCommand
    {
        /// <summary>
        /// Instance variables to preserve the old and new static
        /// values of the fields to change.
        /// </summary>
        private bool oldStatic;
        /// <summary>
        /// The new value is fixed at construction, so redo always reapplies this exact flag.
        /// </summary>
        private bool newStatic;

        /// <summary>
        /// The field we are changing the static value of.
        /// </summary>
        protected IBasicModifiable modifiableField;

        /// <summary>
        /// Parameterized constructor stores the underlying chnage data to 
        /// build an undo/redo pair.
        /// </summary>
        /// <param name="field">The field involved in the change.</param>
        /// <param name="_static">The new static value for the field.</param>
        public SetStaticFieldCommand(IBasicModifiable field, bool _static)
            : base(field)
        {
            this.modifiableField = field;
            newStatic = _static;
        }

        /// <summary>
        /// The field we are changing the static value of.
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
            // The old flag is captured at execute time rather than construction, so undo restores
            // the state just before this command ran.
            oldStatic = ModifiableField.IsStatic;
            ModifiableField.IsStatic = newStatic;
        }

        /// <summary>
        /// Sets the static value back to the original value when undoing the command.
        /// </summary>
        protected override void SpecificUndo()
        {
            // Undo depends on SpecificExecute having run first; before that, oldStatic is still
            // false.
            ModifiableField.IsStatic = oldStatic;
        }

        /// <summary>
        /// Executes the command when it is redone.
        /// </summary>
        protected override void SpecificRedo()
        {
            // Redo does not re-read the field, so the oldStatic captured by the first execute
            // remains the undo target.
            ModifiableField.IsStatic = newStatic;
        }
    }
}
