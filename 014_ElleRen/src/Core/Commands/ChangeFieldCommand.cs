using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Puts the values of an edited copy of a field into the field itself, so the field keeps its
    /// identity; undo puts back the values it had when the command ran. A subclass makes the copy
    /// that keeps those values.
    /// </summary>
    public abstract class ChangeFieldCommand<TField> : ChangeTrackedCommand where TField : BaseField
    {
        private readonly TField field;
        private readonly TField editedField;
        private TField savedField;

        public TField Field
        {
            get { return this.field; }
        }

        protected ChangeFieldCommand(IChangeTrackable owner, TField field, TField editedField)
            : base(owner)
        {
            this.field = field;
            this.editedField = editedField;
        }

        protected abstract TField Copy(TField field);

        protected override void SpecificExecute()
        {
            savedField = Copy(field);
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            field.CopyFrom(savedField, false);
        }

        protected override void SpecificRedo()
        {
            field.CopyFrom(editedField, false);
        }
    }
}
