using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.Commands.FieldProcessing
{
    /// <summary>
    /// Removes a field chosen in the project tree or the field browser, through the remove command
    /// of the field's own kind (which may delete it from the project too); a field that cannot be
    /// removed stays.
    /// </summary>
    public class RemoveFieldCommand : Command
    {
        private GarreTix.Common.Commands.Command removeCommand;

        public IEditableField Field
        {
            get { return (IEditableField)Parameter; }
        }

        public RemoveFieldCommand(IEditableField field)
            : base(field)
        {
        }

        public override Command Execute()
        {
            removeCommand = (Field as IRemovableField)?.GetRemoveCommand(true);
            removeCommand?.Execute();
            return this;
        }

        public override void Undo()
        {
            removeCommand?.Undo();
        }

        public override void Redo()
        {
            removeCommand?.Redo();
        }
    }
}
